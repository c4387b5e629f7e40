/*
 * Drop target in the progression that holds at most one chord object as its first child and tracks
 * which DragDrop it treats as attached. OnDrop moves the dragged chord under this slot, asks
 * Manager to clone it, and clears the reference in any other slot that held it. Each frame Update
 * copies this slot's note length from Manager and eases the delete and additional-notes drop-downs
 * open or shut, so slotIndex must be a valid index into Manager's allNoteLengths and
 * deleteObjects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour, IDropHandler {

	public Manager gameManager;
	public GameObject dropDown;

	private DragDrop attatchedChord;
	private bool dropDownActive;

	public int slotIndex;
	private int childIndex;

	private noteLength thisChordLength;

	public GameObject additionalNotesDropDown;

	/// <summary>
	/// The first child, or null when the slot is empty.
	/// </summary>
	public GameObject item {
		get {
			if (transform.childCount > 0) {
				return transform.GetChild (0).gameObject;
			} else {
				return null;
			}
		}
	}

	public bool additionalNotesDropDownOn;

	public void OnDrop (PointerEventData eventData) {
		if (!item) {
			if (!DragDrop.itemBeingDragged) {
				return;
			}
			DragDrop.itemBeingDragged.transform.SetParent (transform);
			gameManager.cloneObject (DragDrop.itemBeingDragged.GetComponent<DragDrop>());
			attatchedChord = DragDrop.itemBeingDragged.GetComponent<DragDrop> ();
		} else {
			if (!DragDrop.itemBeingDragged) {
				return;
			}
			// An occupied slot destroys its current chord object before taking the new one.
			Destroy (attatchedChord.gameObject);
			DragDrop.itemBeingDragged.transform.SetParent (transform);
			gameManager.cloneObject (DragDrop.itemBeingDragged.GetComponent<DragDrop> ());
			attatchedChord = DragDrop.itemBeingDragged.GetComponent<DragDrop> ();
		}
		// A chord moved here from another slot leaves that slot empty.
		for (int i = 0; i < gameManager.allSlots.Count; i++) {
			if (gameManager.allSlots [i] != this && gameManager.allSlots [i].getAttatchedChord () == attatchedChord) {
				// The parameterless overload clears the attached chord.
				gameManager.allSlots [i].setAttatchedChord ();
			}
		}
	}

	public void setAttatchedChord() {
		attatchedChord = null;
	}

	public void setAttatchedChord (DragDrop input) {
		attatchedChord = input;
	}

	public DragDrop getAttatchedChord () {
		return attatchedChord;
	}

	public void playChord () {
		if (attatchedChord) {
			attatchedChord.playChord ();
		}
	}

	public void stopChord () {
		if (attatchedChord) {
			attatchedChord.stopChord ();
		}
	}

	public void deleteClick () {
		// Only an empty slot opens its delete drop-down, moving this slot's delete object under
		// the first chord's non-mask parent.
		if (!attatchedChord && gameManager) {
			dropDownActive = true;
			gameManager.deleteObjects [slotIndex].transform.SetParent(gameManager.allDragObjects[0].getNonMaskParentTransform ());
		}
	}

	void Update() {
		if (thisChordLength != Manager.theManager.allNoteLengths [slotIndex].thisNoteLength) {
			thisChordLength = Manager.theManager.allNoteLengths [slotIndex].thisNoteLength;
		}
		GameObject go = gameManager.deleteObjects [slotIndex];
		Vector3 scale = go.transform.localScale;
		// Moves a fixed share of the gap each frame, e.g. at 60 frames per second 12 / 60 closes
		// about a fifth of the remaining distance.
		scale.y = Mathf.Lerp (scale.y, dropDownActive ? 1 : 0, Time.deltaTime * 12);
		go.transform.localScale = scale;

		scale = additionalNotesDropDown.transform.localScale;
		scale.y = Mathf.Lerp (scale.y, additionalNotesDropDownOn ? 1 : 0, Time.deltaTime * 12);
		additionalNotesDropDown.transform.localScale = scale;

		if (dropDownActive) {
			// Turns the panel on while the drop-down is open; nothing here turns it off.
			gameManager.deleteOffClickPanel.SetActive (true);
		}
	}

	public void setAdditionalNotesDropDown() {
		additionalNotesDropDownOn = !additionalNotesDropDownOn;
	}

	public void dropDownOff () {
		additionalNotesDropDownOn = false;
	}

	void Start () {
		// childIndex is the sibling position, separate from slotIndex, and is refreshed only by
		// updateChildIndexs or setSiblingIndex.
		childIndex = transform.GetSiblingIndex ();
		dropDownActive = false;
	}

	public void updateChildIndexs () {
		childIndex = transform.GetSiblingIndex ();
	}

	public void setDropDownActive (bool input) {
		dropDownActive = input;
	}

	public void setSiblingIndex (int input) {
		childIndex = input;
	}

	public int getSiblingIndex () {
		return childIndex;
	}

	public noteLength getNoteLength () {
		return thisChordLength;
	}
}
