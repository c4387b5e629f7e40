using System.Collections.Generic;
using UnityEngine;

public class Delete : MonoBehaviour {

	public void delete()
	{
		// The same index is used for every parallel list, so all lists must stay aligned with slot
		// order.
		int index = Manager.theManager.getDeleteIndex (gameObject);

		// Removes by value, which drops the first equal entry; for the note value and length lists
		// that may be an earlier duplicate rather than this index.
		Manager.theManager.allSlots.Remove (Manager.theManager.allSlots [index]);
		Manager.theManager.updateSlotIndexs ();
		Manager.theManager.deleteObjects.Remove (Manager.theManager.deleteObjects [index]);
		Manager.theManager.audioSliders.Remove (Manager.theManager.audioSliders [index]);
		Manager.theManager.allNoteValues.Remove (Manager.theManager.allNoteValues [index]);
		Manager.theManager.allNoteLengths.Remove (Manager.theManager.allNoteLengths [index]);

		Manager.theManager.deleteOffClickPanel.SetActive (false);


		// The slot child is found by the index read before removal, so this must use the saved
		// index.
		Destroy (Manager.theManager.slotsParent.transform.GetChild(index).gameObject);

		Destroy (gameObject);
		Manager.theManager.updateSlotIndexs ();

	}
}
