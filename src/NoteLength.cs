using UnityEngine;
using UnityEngine.UI;

public class NoteLength : MonoBehaviour {//this has all the behaviour for the notation pick and current note objects
	public noteLength thisNoteLength;
	public Image thisImage;
	public int noteLengthIndex;
	public noteLength getNoteLength(){//returns its noteLength type
		return thisNoteLength;
	}
	public void setImage(Sprite input){//sets its sprite to the one inputted
		thisImage.sprite = input;
	}
	public void click(){
		// Which slot to change is stored here, because NoteLengthPicked only reads
		// noteValueIndexClicked.
		Manager.theManager.pickNoteAnimation (transform.position);//start to bring the options select bar
		Manager.theManager.deleteOffClickPanel.transform.SetAsLastSibling ();//to make sure the off delete function properly
		Manager.theManager.deleteOffClickPanel.SetActive (true);
		// Raised after the off-click panel so the bar sits above it and stays clickable.
		Manager.theManager.pickBar.transform.SetAsLastSibling ();//make the pick bar last chike
		Manager.theManager.noteValueIndexClicked = noteLengthIndex;//<~~ so we know which note length has been clicked for when a new one is pressed
	}
}
