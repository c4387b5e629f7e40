using UnityEngine;
using UnityEngine.UI;
public class NoteLengthPicked : MonoBehaviour {//this class has the behaviour for the options when the note value select is clicked
	public noteLength thisNoteLength;
	public Image thisImage;
	public noteLength getNoteLength(){//returns this notelength type
		return thisNoteLength;
	}
	public void setImage(Sprite input){//sets this sprite for the UI
		thisImage.sprite = input;
	}
	/// <summary>
	/// Applies this option to the slot stored in noteValueIndexClicked. The slot's Image must share
	/// its GameObject with the NoteLength, because GetComponent is called on the image's transform.
	/// </summary>
	public void click(){
		Manager.theManager.allNoteValues [Manager.theManager.noteValueIndexClicked].sprite = thisImage.sprite;//make the main note cycle image
		NoteLength tempNoteLength = Manager.theManager.allNoteValues [Manager.theManager.noteValueIndexClicked].transform.GetComponent<NoteLength> ();//get a reference to the main NoteLength script
		tempNoteLength.thisNoteLength = thisNoteLength;//set this note length to the same as the image being changed in the interface
		// Copying scale, size and position makes each note symbol keep its own framing in the
		// slot.
		Manager.theManager.allNoteValues [Manager.theManager.noteValueIndexClicked].transform.localScale = this.transform.localScale;//set the scale
		RectTransform givenRect = Manager.theManager.allNoteValues [Manager.theManager.noteValueIndexClicked].transform.GetComponent<RectTransform>();
		RectTransform thisRect = transform.GetComponent<RectTransform>();
		givenRect.sizeDelta = new Vector2 (thisRect.sizeDelta.x, thisRect.sizeDelta.y);//set the correct size of the UI element
		givenRect.localPosition = new Vector2 (thisRect.localPosition.x, thisRect.localPosition.y);//set correct position
		Manager.theManager.pickNoteAnimationOff ();
		Manager.theManager.deleteOffClickPanel.SetActive (false);
	}
}
