/*
 * Deletes one slot: the index found for this button is removed from each of the manager's parallel
 * lists, the delete panel is hidden, and the slot's object and this button are destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Delete : MonoBehaviour {

	public void delete()
	{
		int index = Manager.theManager.getDeleteIndex (gameObject);

		Manager.theManager.allSlots.RemoveAt (index);
		Manager.theManager.updateSlotIndexs ();
		Manager.theManager.deleteObjects.RemoveAt (index);
		Manager.theManager.audioSliders.RemoveAt (index);
		Manager.theManager.allNoteValues.RemoveAt (index);
		Manager.theManager.allNoteLengths.RemoveAt (index);

		Manager.theManager.deleteOffClickPanel.SetActive (false);


		Destroy (Manager.theManager.slotsParent.transform.GetChild(index).gameObject);

		Destroy (gameObject);
		Manager.theManager.updateSlotIndexs ();

	}
}
