/*
 * Makes a chord tile draggable and playable. During a drag the tile moves under a non-masked
 * parent, follows the pointer, and lets raycasts pass to targets beneath it. On release it snaps
 * back to its start position and regains its old parent unless a drop reparented it. Dragging out
 * of a Slot shows the manager's bin until release. Its chord is a list of AudioSources that
 * addNotesToChord adds to the object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDrop : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler {

	public static GameObject itemBeingDragged;


	//These should store audioSources for the notes of a given tabSlot
	//3 notes for triad chords
	//4 notes when seventh if enabled
	//5 notes when ninth is enabled
	List <AudioSource> chord;

	CanvasGroup objectCanvasGroup;
	Vector3 startPosition;
	Transform originalParentTransform,nonMaskParentTransform;

	bool seventhOn{ get; set; }
	bool ninthOn { get; set; }

	int indexNumber;
	Manager theManager;
	int modeIndex,chordIndex;



	public void setSeventh()
	{
		seventhOn = !seventhOn;
	}

	public void setSeventh(bool input)
	{
		seventhOn = input;
	}

	public void setNinth()
	{
		ninthOn = !ninthOn;
	}

	public void setNinth(bool input)
	{
		ninthOn = input;
	}


	public bool getSeventh()
	{
		return seventhOn;
	}

	public bool getNinth()
	{
		return ninthOn;
	}


	void Start () {
		
		objectCanvasGroup = GetComponent<CanvasGroup> ();
		chord = new List <AudioSource> ();
	}

	public void addChord(List <AudioSource> input)
	{
		chord = input;
	}

	public List<AudioSource> getChord()
	{
		return chord;
	}

	public void setChord(List<AudioSource> input)
	{
		chord = input;
	}

	/// <summary>
	/// Every source in the list starts in the same call, so the notes sound together as one chord.
	/// </summary>
	public void playChord()
	{

		for (int i = 0; i < chord.Count; i++) {

			chord [i].Play ();
		}
	}

	public void stopChord()
	{
		for (int i = 0; i < chord.Count; i++) {

			chord [i].Stop ();
		}
	}


	public void setManagerRef(Manager inputManager)
	{
		theManager = inputManager;
	}


	/// <summary>
	/// The index packs mode and chord as mode*7 + chord, so 23 gives mode 3 and chord 2.
	/// </summary>
	public void setIndexNumber(int number)
	{
		indexNumber = number;
		modeIndex = number/7;
		chordIndex = number%7;

	}

	public int getIndexNumber()
	{
		return indexNumber;
	}

	public int getModeIndex()
	{
		return modeIndex;
	}

	public int getChordIndex()
	{
		return chordIndex;
	}

	public void setNonMaskParentTransform(Transform inputTransform)
	{
		nonMaskParentTransform = inputTransform;
	}

	public Transform getNonMaskParentTransform()
	{
		return nonMaskParentTransform.transform;
	}



	public void OnBeginDrag(PointerEventData eventData)
	{
		itemBeingDragged = gameObject;
		startPosition = this.transform.position;
		// Stored so OnEndDrag can restore the parent when no drop target claimed the tile.
		originalParentTransform = this.transform.parent.transform;
		this.transform.SetParent (nonMaskParentTransform);

		// With raycasts off, the pointer reaches the Slot or Bin beneath the dragged tile instead
		// of hitting the tile itself.
		objectCanvasGroup.blocksRaycasts = false;

		if (originalParentTransform.GetComponent<Slot> ()) {
			theManager.enableBin ();

		}

	}

	public void OnDrag(PointerEventData eventData)
	{
		this.transform.position = Input.mousePosition;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		itemBeingDragged = null;
		objectCanvasGroup.blocksRaycasts = true;
		this.transform.position = startPosition;


		if (this.transform.parent == nonMaskParentTransform) {
			
			this.transform.SetParent (originalParentTransform);
		}


		if (originalParentTransform.GetComponent<Slot> ()) {
			theManager.disableBin ();

		}

	}


	public void addNotesToChord(int modeJ,int chordI)
	{
		// The previous AudioSource components are destroyed first, so repeated rebuilds do not
		// pile up components on the object.
		int size = chord.Count;
		for (int i = 0; i < size; i++) {

			Destroy (chord [i]);
		}
			

		chord = new List <AudioSource> ();
		AudioSource tempNote; 

		// Offsets 0, 2 and 4 fetch the three triad notes; offset 6 is added for the seventh and
		// offset 8 for the ninth, so a ninth without a seventh gives four notes.
		tempNote = gameObject.AddComponent <AudioSource> ();
		tempNote.playOnAwake = false;
		tempNote.clip = Manager.theManager.getAudioClip (modeJ, chordI, 0);
		chord.Add (tempNote);



		tempNote = gameObject.AddComponent <AudioSource> ();
		tempNote.playOnAwake = false;
		tempNote.clip = Manager.theManager.getAudioClip (modeJ, chordI, 2);
		chord.Add (tempNote);



		tempNote = gameObject.AddComponent <AudioSource> ();
		tempNote.playOnAwake = false;
		tempNote.clip = Manager.theManager.getAudioClip (modeJ, chordI, 4);
		chord.Add (tempNote);


		// The seventh and ninth flags are read only here, so toggling them changes the sound only
		// after this method runs again.
		if (seventhOn) {

			tempNote = gameObject.AddComponent <AudioSource> ();
			tempNote.playOnAwake = false;
			tempNote.clip = Manager.theManager.getAudioClip (modeJ, chordI, 6);
			chord.Add (tempNote);
		}

		if (ninthOn) {

			tempNote = gameObject.AddComponent <AudioSource> ();
			tempNote.playOnAwake = false;
			tempNote.clip = Manager.theManager.getAudioClip (modeJ, chordI, 8);
			chord.Add (tempNote);
		}
	}

	public void additionalNotesDropDown()
	{
		// Tiles whose parent is not a Slot ignore the dropdown request.
		if (transform.parent.GetComponent<Slot> ()) {

			transform.parent.GetComponent<Slot> ().setAdditionalNotesDropDown ();
			transform.parent.parent.GetComponentInChildren<additionalNotes> ().dropDown ();
			Manager.theManager.makeLastChildOfCanvas (transform.parent.parent.GetComponentInChildren<additionalNotes> ().gameObject);
		}
	}


}
