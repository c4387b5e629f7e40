using UnityEngine;

public class SaveButtonsClick : MonoBehaviour {//This class has the code for all the save files that are drawn and their delete and load functions
	public Transform buttons;
	public bool buttonsShow;
	public Transform menu;
	public GameObject clickOffPanel;//The off click delete panel
	public int childIndex;
	void Update(){
		Vector3 temp = buttons.localScale;
		// Eases the buttons' scale toward 1 when shown and 0 when hidden, at a rate of 6 per
		// second.
		temp.y = Mathf.Lerp (temp.y, buttonsShow ? 1 : 0, Time.deltaTime * 6f);
		temp.x = Mathf.Lerp (temp.x, buttonsShow ? 1 : 0, Time.deltaTime * 6f);
		buttons.localScale = temp;
		// Refreshed every frame, so load always uses the entry's current place in the list, even
		// after other saves are deleted.
		childIndex = transform.parent.GetSiblingIndex ();
	}
	public void setButtonsShow(bool input){
		buttonsShow = input;
		buttons.SetParent (menu);
		clickOffPanel.SetActive (true);
	}
	public void resetButtonsParent(){
		buttons.SetParent (this.transform);
	}
	public void delete(){
		SaveLoad.saveLoadScript.removeSaveObject (this);//First remove the object from the list in the program
		Destroy (buttons.gameObject);//then destroy the GameObject
		Destroy (transform.parent.gameObject);//destroy its parent because the button is delete and the parent holds the actual image and text value
		clickOffPanel.SetActive (false);//turn off the off click panel
		// Write the saves again after removal so the deletion persists, then renumber the
		// remaining entries.
		SaveLoad.saveLoadScript.save ();//save so the removal is kept
		SaveLoad.saveLoadScript.resetSaveIndexs();
	}
	public void load(){
		SaveLoad.saveLoadScript.loadSaveStateByIndex(childIndex);
	}
}
