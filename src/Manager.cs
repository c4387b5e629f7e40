using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// One scheduled playback item, either a chord or a metronome click; a list of these is sorted by
/// timeToPlay.
/// </summary>
public class playEvent:System.IComparable<playEvent>
{
	public bool chordOrBeat;// false means beat
	public float timeToPlay;
	public int chordIndex;
	public int beatNo;
	public playEvent(){

	}
	/// <summary>
	/// A null event sorts before any real one. List.Sort is not stable, so a chord and a beat with
	/// the same time may come out in either order.
	/// </summary>
	public int CompareTo(playEvent compareEvent){//used for sorting lists
		if (compareEvent == null) {
			return 1;
		} else {
			return timeToPlay.CompareTo(compareEvent.timeToPlay);
		}
	}
}
public class Manager : MonoBehaviour {
	public static Manager theManager;
	public List<GameObject> dragDropObjectPrefabs;
	public GameObject modeBar;
	public List<DragDrop> allDragObjects;
	public List<Vector3> allDragObjectPositions;
	public List<AudioClip> allNoteClips;
	public List<Slot> allSlots;
	public int bpm;
	public Text bpmText;
	public Slider bpmSlider;
	public int beatsInBar;
	public AudioSource beat1;
	public AudioSource otherBeats;
	public List<Slider> audioSliders;
	public List<GameObject> deleteObjects;
	public Animator binAnimator;
	public GameObject deleteOffClickPanel;
	public Animator notePickLength;
	public GameObject pickBar;
	public List<NoteLength> allNoteLengths;
	public List<Image> allNoteValues;
	public int noteValueIndexClicked;
    public noteLength timeSigDenominator;//denominator of the timesignature
	public TimeSigSelecter timeSigScript;
	public TimeSigSelecter keyScript;
	public GameObject playObjectPrefab;
	public GameObject slotsParent;
	public List<Image> noteImages;
	public List<noteLength> noteEnum;
	public key currentKey;
	int startingIndex;
	public List<Image> keyImages;//for UI representation of starting index
	public List<Image> timeSigImages;//for UI representation of timesignature
	public GameObject playObject;
	public GameObject stopObject;
	private List<List<int>> modeIntervals;//This contains the information about the intervals that make up the different modes
	public GameObject playPanel;
	additionalNotes liveAdditionalNotes;
	void Start () {
		if(!theManager)//SET SINGLETON
			theManager=this;
		for (int i = 0; i < allDragObjects.Count; i++) {
			allDragObjects [i].setNonMaskParentTransform (this.transform);
			allDragObjects [i].setIndexNumber (i);
			allDragObjects [i].setManagerRef (this);
		}
		modeIntervals = new List<List<int>> ();
		addNewSlot();
		addNewSlot();
		addNewSlot();
		fillIntervals ();//This fills the modeIntervals list with the correct information
	}//CHORD BUILDER MODE FUNCTIONS==================================================
	/// <summary>
	/// The dragged object stays in the slot and a fresh copy takes its place on the mode bar.
	/// </summary>
	public void cloneAndPlaceObject(DragDrop input, int index){
		input.transform.SetParent (allSlots[index].transform);//set it to be a child of one of the slot transforms
		cloneObject (input);//then call clone function
	}
	public void cloneObject(DragDrop input){
		// Index numbers run mode * 7 + degree: index / 7 picks the mode's prefab and bar child,
		// and index % 7 picks the position. Example: 16 is mode 2, degree 2.
		GameObject clone=Instantiate(dragDropObjectPrefabs[input.getIndexNumber()/7],allDragObjectPositions[input.getIndexNumber()%7],new Quaternion(0,0,0,0));
		clone.transform.SetParent (modeBar.transform.GetChild(input.getIndexNumber()/7));//Set the transform to the mode bar
		clone.transform.localPosition = allDragObjectPositions[input.getIndexNumber()%7];//set to its position
		clone.transform.localScale = new Vector3 (1, 1, 1);//Set the scale to 1,1,1
		clone.GetComponentInChildren<Text> ().text = getCloneText (input.getIndexNumber ());//Change its text
		DragDrop cloneScript = clone.GetComponent<DragDrop> ();
		cloneScript.setIndexNumber (input.getIndexNumber());
		cloneScript.setNonMaskParentTransform (this.transform);
		cloneScript.setManagerRef (this);
		cloneScript.addChord (input.getChord ());//Add chord to the new chord
		// Point the list at the copy left on the bar, so the next updateChordNotes updates the bar
		// object and not the one already placed in a slot.
		allDragObjects[input.getIndexNumber ()] = cloneScript;
	}
	/// <summary>
	/// Roman numeral for the chord's degree within its mode; 16 gives "III".
	/// </summary>
	public string getCloneText(int index){
		index %= 7;
		if (index == 0) {
			return "I";
		} else if (index == 1) {
			return "II";
		} else if (index == 2) {
			return "III";
		} else if (index == 3) {
			return "IV";
		} else if (index == 4) {
			return "V";
		} else if (index == 5) {
			return "VI";
		} else {
			return "VII";
		}
	}
	/// <summary>
	/// Rebuild the notes first so a key change made since the last play is heard. Then stop any
	/// running playback so two schedules never overlap.
	/// </summary>
	public void playButton(){//THIS CAN BE USED TO PLAY THE WHOLE CHORD OR BIT OF IT
		updateChordNotes ();
		resetAllSliders ();
		StopAllCoroutines ();
		beat1.Stop ();
		otherBeats.Stop ();
		stopAllChords ();
		StartCoroutine (playTemp ());
	}
	public void stopAllChords(){
		for (int i = 0; i < allSlots.Count; i++) {
			allSlots [i].stopChord ();
		}
	}
	/// <summary>
	/// Returns the length in beats, where a beat is the time signature's denominator. Example: a
	/// dotted quarter is 1.5 beats over a quarter but 0.75 over a half. At 120 bpm that is 0.75 s
	/// or 0.375 s. noteLength.none gives 0.
	/// </summary>
	public float numberOfBeats(noteLength input){//THIS RETURNS NUMBER OF BEATS
		if (input == noteLength.whole) {
			if (timeSigDenominator == noteLength.half) {
				return 2f;
			} else {
				return 4f;
			}
		} else if (input == noteLength.wholeDotted) {
			if (timeSigDenominator == noteLength.half) {
				return 3f;
			} else {
				return 6f;
			}
		} else if (input == noteLength.half) {
			if (timeSigDenominator == noteLength.half) {
				return 1f;
			} else {
				return 2f;
			}
		} else if (input == noteLength.halfDotted) {
			if (timeSigDenominator == noteLength.half) {
				return 1.5f;
			} else {
				return 3f;
			}
		} else if (input == noteLength.quarter) {
			if (timeSigDenominator == noteLength.half) {
				return .5f;
			} else {
				return 1f;
			}
		} else if (input == noteLength.quarterDotted) {
			if (timeSigDenominator == noteLength.half) {
				return .75f;
			} else {
				return 1.5f;
			}
		} else if (input == noteLength.eighth) {
			if (timeSigDenominator == noteLength.half) {
				return .25f;
			} else {
				return 0.5f;
			}
		} else if (input == noteLength.eighthDotted) {
			if (timeSigDenominator == noteLength.half) {
				return .375f;
			} else {
				return 0.75f;
			}
		} else if (input == noteLength.sixteenth) {
			if (timeSigDenominator == noteLength.half) {
				return .125f;
			} else {
				return 0.25f;
			}
		} else if (input == noteLength.sixteenthDotted) {
			if (timeSigDenominator == noteLength.half) {
				return .1875f;
			} else {
				return 0.375f;
			}
		} else
			return 0f;
	}
	public void exitApp(){
		Application.Quit ();
	}
	public void stopButtonPress(){
		stopAllChords ();
		StopAllCoroutines ();
		resetAllSliders ();
	}
	/// <summary>
	/// All event times are fixed from Time.time when the coroutine starts. Drift is avoided because
	/// each wait targets an absolute time, not a delay after the last event.
	/// </summary>
	public IEnumerator playTemp(){//THIS CAN BE USED FOR SINGLE CHORD OR FULL PROGRESSION
		beat1.Stop ();
		otherBeats.Stop ();
		// Example: 120 bpm gives 0.5 s per beat.
		float timeBetweenBeats = 60f / bpm;//time between beats in seconds
		List<playEvent> eventList = new List<playEvent> ();
		float totalChordTime = 0f;//total duration of chords
		for (int i = 0; i < allSlots.Count; i++) {//get information about all the chords
			// Playback covers only the leading run of slots that have both a chord and a length.
			// Everything after the first gap is ignored.
			if (allSlots [i].getNoteLength () == noteLength.none || !allSlots [i].getAttatchedChord ())//if there are no more chords break out of the loop
				break;
			float chordTime = numberOfBeats (allSlots [i].getNoteLength ()) * timeBetweenBeats;
			playEvent temp = new playEvent ();
			temp.beatNo = -1;//as this is a chord play event no need for beatNo
			temp.chordIndex = i;
			temp.chordOrBeat = true;
			temp.timeToPlay = Time.time + totalChordTime;
			totalChordTime += chordTime;
			eventList.Add (temp);
		}
		float beatTime = 0f;
		int beatNo = 0;
		// Clicks start at time 0 and continue while still inside the chords' total. Example:
		// chords totalling 3.5 beats give clicks at beats 0, 1, 2 and 3.
		while (beatTime < totalChordTime) {//loop to get the time and order that all beats should be played in
			playEvent temp = new playEvent ();
			temp.beatNo = beatNo;
			beatNo++;
			temp.chordIndex = -1;//as this is an actual beat there is no chordIndex as that will not be needed
			temp.chordOrBeat = false;//beat so the bool to determine if its a chord or beats will be called with the bool as false
			temp.timeToPlay = Time.time + beatTime;
			beatTime += timeBetweenBeats;
			eventList.Add (temp);//add the playEvent to the list
		}
		eventList.Sort ();//sort all the playEvents based on the time
		float timeToStop = Time.time + totalChordTime;
		for (int i = 0; i < eventList.Count; i++) {//loop through the whole sorted list
			float timeToPlay = eventList [i].timeToPlay;//get the specific time to play the event
			if (Time.time < timeToPlay) {//if its not time yet wait
				// The end-of-frame wait happens first, so WaitForSeconds gets the time left after
				// it. The extra frame is skipped when under 0.01 s remains, so short gaps are not
				// overshot.
				yield return new WaitForEndOfFrame ();
				yield return new WaitForSeconds (timeToPlay - Time.time);
				if((timeToPlay - Time.time)>.01f)
					yield return new WaitForEndOfFrame ();//If there is less time remaining than 1/100 of a second dont wait for end of frame
			}
			if (eventList [i].chordOrBeat == false) {//if this is a beat play the beat if it should play
				// Beat numbers count from 0 across the whole progression, so every beatsInBar-th
				// click takes the bar-start sound.
				if (eventList [i].beatNo % beatsInBar == 0) {
					beat1.Play ();
				} else {
					otherBeats.Play ();
				}
			} else {//otherwise play the chord
				// Only one slot sounds at a time; each chord cuts off the one before it.
				stopAllChords ();//stop all chords before
				allSlots [eventList [i].chordIndex].playChord ();
				// The slider runs from now to the end of this chord's length, at the same tempo
				// used for scheduling.
				audioSliders[eventList[i].chordIndex].GetComponent<ChordSlider>().moveSlider(Time.time,Time.time+ numberOfBeats (allSlots [eventList [i].chordIndex].getNoteLength ()) * timeBetweenBeats);
			}
		}
		// One extra beat lets the last chord ring before everything stops.
		yield return new WaitForSeconds (timeBetweenBeats);
		stopAllChords ();
		resetPlaySliders ();
		// With nothing to play, the short pause stops the play button flipping back at once.
		if (eventList.Count == 0) {
			yield return new WaitForSeconds (.3f);
		}
		stopObject.SetActive (false);
		playObject.SetActive (true);
	}
	public void resetPlaySliders(){
		for (int i = 0; i < audioSliders.Count; i++) {
			audioSliders [i].GetComponent<ChordSlider> ().resetSliderPosition ();
		}
	}
	public void updateBPM(float input){
		bpm = (int)input;
		bpmText.text = input.ToString ();
	}
	public void enableBin(){
		UIScript.theUIScript.enableBoolAnimator(binAnimator);
	}
	public void disableBin(){
		UIScript.theUIScript.disableBoolAnimator(binAnimator);
	}
	//SLOT AND BIN FUNCTIONS==========================================
	public void addNewSlot(){
		// The prefab must keep its child order: child 2 is the delete object and child 3 holds the
		// NoteLength.
		GameObject slotAndDeleteObject = Instantiate(playObjectPrefab,new Vector3(0,0,0),new Quaternion(0,0,0,0));
		slotAndDeleteObject.transform.SetParent (slotsParent.transform);//set delete's parent to the parent
		slotAndDeleteObject.transform.localScale = new Vector3 (1, 1, 1);//set delete's transform stuff correct
		Slot slot = slotAndDeleteObject.GetComponentInChildren<Slot>();//get reference to the slot script
		// allSlots, audioSliders, deleteObjects, allNoteValues and allNoteLengths are parallel
		// lists. The same index must mean the same slot in every one.
		allSlots.Add (slot);//add it to list ordered correctly
		slot.slotIndex = allSlots.Count-1;//update its slotIndex
		slot.gameManager = this;//change its gameManager reference
		slot.setSiblingIndex (slotAndDeleteObject.transform.GetSiblingIndex ());//updated its child index
		audioSliders.Add (slotAndDeleteObject.GetComponentInChildren<Slider> ());
		deleteObjects.Add (slotAndDeleteObject.transform.GetChild (2).gameObject);//add its delete object to the end of the list
		GameObject noteValue = slotAndDeleteObject.transform.GetChild (3).gameObject;
		allNoteValues.Add (noteValue.GetComponentInChildren<NoteLength>().thisImage);
		noteValue.GetComponentInChildren<NoteLength> ().noteLengthIndex = allNoteValues.Count - 1;
		allNoteLengths.Add (noteValue.GetComponentInChildren<NoteLength>());
	}
	/// <summary>
	/// saveNoteLength indexes both noteEnum and noteImages, so those two lists must stay in the
	/// same order.
	/// </summary>
	public void changeNoteValue(SaveIcon input, int index){//load functions
		allNoteLengths [index].thisNoteLength = noteEnum[input.getNoteValue(index).saveNoteLength];
		allNoteLengths [index].thisImage.sprite = noteImages [input.getNoteValue(index).saveNoteLength].sprite;
		RectTransform thisRect = allNoteLengths[index].thisImage.transform.GetComponent<RectTransform>();
		RectTransform givenRect = noteImages [input.getNoteValue(index).saveNoteLength].transform.GetComponent<RectTransform>();
		thisRect.sizeDelta = new Vector2 (givenRect.sizeDelta.x, givenRect.sizeDelta.y);
		thisRect.localPosition = new Vector2 (givenRect.localPosition.x, givenRect.localPosition.y);
		thisRect.localScale = givenRect.localScale;
		allNoteLengths [index].noteLengthIndex = index;
	}
	public void offDeleteButton(){//for when the off delete button is pressed
		pickNoteAnimationOff ();
		deleteOffClickPanel.SetActive (false);
		for (int i = 0; i < deleteObjects.Count; i++) {
			allSlots[i].GetComponent<Slot>().setDropDownActive(false);
			// Assumes the i-th child of slotsParent is the slot that owns deleteObjects[i].
			deleteObjects [i].transform.SetParent (slotsParent.transform.GetChild (i).transform);
		}
	}
	public int getDeleteIndex(GameObject delete){//gets the deleteIndex of the delete that is specified as an input, needed as updateSlotIndexs() updates the allSlots allNoteLengths deleteObjects array list orders
		for (int i = 0; i < deleteObjects.Count; i++) {
			if (deleteObjects [i].Equals (delete)) {
				return i;
			}
		}
		// -1 when the object is not in deleteObjects.
		return -1;
	}
	public void updateSlotIndexs(){//update all the slot indexes within the program when one index has been deleted
		for (int i = 0; i < allSlots.Count; i++) {
			allSlots [i].slotIndex = i;
			allSlots [i].updateChildIndexs ();
			allNoteLengths [i].noteLengthIndex = i;
		}
	}
	public void resetAllSliders(){
		for (int i = 0; i < audioSliders.Count; i++) {
			audioSliders [i].GetComponent<ChordSlider> ().setSlideTo (false);
			audioSliders [i].value = 0f;
		}
	}
	//OPTION GAMEOBJECT UPDATE / CLICK PANEL FUNCITONS BELOW HERE==================================
	public void pickNoteAnimation(Vector3 clickPosition){
		notePickLength.SetBool ("isDisplayed", true);
	}
	public void pickNoteAnimationOff(){
		notePickLength.SetBool ("isDisplayed", false);
	}
	/// <summary>
	/// Codes are numerator then denominator digit: 44, 22, 32, 34. Any other value leaves the time
	/// signature unchanged.
	/// </summary>
	public void setTimeSig(int input){
		if (input == 44) {
			beatsInBar = 4;
			timeSigDenominator = noteLength.quarter;
		} else if (input == 22) {
			beatsInBar = 2;
			timeSigDenominator = noteLength.half;
		}else if (input == 32) {
			beatsInBar = 3;
			timeSigDenominator = noteLength.half;
		}else if (input == 34) {
			beatsInBar = 3;
			timeSigDenominator = noteLength.quarter;
		}
	}
	/// <summary>
	/// Any combination other than 4/4, 3/4 or 3/2 reports 22.
	/// </summary>
	public int getIntTimeSig(){
		Debug.Log (timeSigDenominator);
		Debug.Log (beatsInBar);
		if (timeSigDenominator == noteLength.quarter && beatsInBar == 4) {//common time
			return 44;
		} else if (timeSigDenominator == noteLength.quarter && beatsInBar == 3) {
			return 34;
		} else if (timeSigDenominator == noteLength.half && beatsInBar == 3) {
			return 32;
		} else {
			return 22;
		}
	}
	public void setTimeSigImage(Image input){
		timeSigScript.setImage (input);
	}
	/// <summary>
	/// timeSigImages order is 44, 34, 32, then everything else.
	/// </summary>
	public void setTimeSigImage(int inputTimeSig){
		if (inputTimeSig == 44) {
			timeSigScript.setImage (timeSigImages [0]);
		} else if (inputTimeSig == 34) {
			timeSigScript.setImage (timeSigImages [1]);
		} else if (inputTimeSig == 32) {
			timeSigScript.setImage (timeSigImages [2]);
		} else {
			timeSigScript.setImage (timeSigImages [3]);
		}
	}
	public void setKeyImage(Image input){
		keyScript.setImage (input);
	}//INFO THAT CAN BE USED TO AID MASS POSITION ACCURACY======================
	public int getKeyIndex(){//NEEDED FOR MASS POSITION ACCURACY
		return startingIndex;
	}
	/// <summary>
	/// input is semitones above C, 0 to 11. It also indexes keyImages, so anything outside that
	/// range fails there.
	/// </summary>
	public void setKey(int input){
		startingIndex = input;
		if (startingIndex == 0) {
			currentKey = key.c;//set to c
		} else if (startingIndex == 1) {
			currentKey = key.cSharp;//set to cSharp/dFlat
		} else if (startingIndex == 2) {
			currentKey = key.d;
		} else if (startingIndex == 3) {
			currentKey = key.dSharp;
		} else if (startingIndex == 4) {
			currentKey = key.e;
		} else if (startingIndex == 5) {
			currentKey = key.f;
		} else if (startingIndex == 6) {
			currentKey = key.fSharp;
		} else if (startingIndex == 7) {
			currentKey = key.g;
		} else if (startingIndex == 8) {
			currentKey = key.gSharp;
		} else if (startingIndex == 9) {
			currentKey = key.a;
		} else if (startingIndex == 10) {
			currentKey = key.aSharp;
		} else if (startingIndex == 11) {
			currentKey = key.b;
		}
		setKeyImage(keyImages[startingIndex]);//CHANGE IMAGE AS WELL
		updateChordNotes ();
	}
	public void updateStartingIndex(){//THIS CONVERTS CURRENT KEY TO STARTINGINDEX
		if (currentKey == key.c) {
			startingIndex = 0;
		} else if (currentKey == key.cSharp) {//set to cSharp/dFlat
			startingIndex = 1;
		} else if (currentKey == key.d) {
			startingIndex = 2;
		} else if (currentKey == key.dSharp) {
			startingIndex = 3;
		} else if (currentKey == key.e) {
			startingIndex = 4;
		} else if (currentKey == key.f) {
			startingIndex = 5;
		} else if (currentKey == key.fSharp) {
			startingIndex = 6;
		} else if (currentKey == key.g) {
			startingIndex = 7;
		} else if (currentKey == key.gSharp) {
			startingIndex = 8;
		} else if (currentKey == key.a) {
			startingIndex = 9;
		} else if (currentKey == key.aSharp) {
			startingIndex = 10;
		} else if (currentKey == key.b) {
			startingIndex = 11;
		}
		updateChordNotes ();
	}
	public void changeCurrentKey(key input){//USE WITH TIMESIGSELECTOR
		currentKey = input;
	}
	//VITAL UPDATE FUNCTIONS FOR MODE AND KEY UPDATE======================================
	public void updateChordNotes(){ 	//THIS FUNCTION IS USED TO SET THE CHORDS IN DIFFERENT MODES FOR THE SAME KEY
		// allDragObjects holds 49 chords as 7 modes of 7 degrees, indexed i * 7 + j.
		for (int i = 0; i < 7; i++) {
			for (int j = 0; j < 7; j++) {
				allDragObjects [i * 7 + j].addNotesToChord (i, j);
			}
		}
		// Slot chords are updated separately, because after cloning they are no longer in
		// allDragObjects.
		updateSlotChords ();
	}
	public void updateSlotChords(){//THIS FUNCTION IS USED TO UPDATE THE CHORDS IN EACH SLOT THAT EXIST
		for (int i = 0; i < allSlots.Count; i++) {
			if (allSlots [i].getAttatchedChord () == null)
				continue;
			allSlots [i].getAttatchedChord ().addNotesToChord (allSlots [i].getAttatchedChord ().getModeIndex (), allSlots [i].getAttatchedChord ().getChordIndex ());
		}
	}
	/// <summary>
	/// allNoteClips must be chromatic from C and long enough for the highest index plus
	/// startingIndex. Example: major (0), chord 4, triadIndex 2 sums 2+2+1+2+2+2 = 11; in key 2
	/// that is clip 13.
	/// </summary>
	public AudioClip getAudioClip(int modej, int chordi, int triadIndex){//this function takes info about a chord and returns the audio clip for the required note of that chord based of the key
		int indexToAdd = getIndexToAdd (modej, chordi, triadIndex) + startingIndex;
		return allNoteClips [indexToAdd];
	}
	public int getIndexToAdd(int modej, int chordi, int triadIndex){//this function adds up the intervals to find out how far away from the C note (in audioclip list) the note should be played
		int totalInterval = 0;
		for (int i = 0; i < (chordi + triadIndex); i++) {
			// Wrapping at 7 repeats the mode's steps, so each full pass adds an octave (12).
			int modeInterval = i % 7;
			totalInterval += modeIntervals [modej] [modeInterval];
		}
		return totalInterval;
	}
	/// <summary>
	/// The list order must match the mode index used for prefabs and the mode bar: major, dorian,
	/// phrygian, lydian, mixolydian, aeolian, locrian. Each set of steps sums to 12.
	/// </summary>
	public void fillIntervals(){//THIS FILLS THE INTERVALS
		List<int> temp;//major mode
		temp = new List<int>();
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		modeIntervals.Add(temp);
		//dorian mode
		temp = new List<int>();
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		modeIntervals.Add(temp);
		//phrygian mode
		temp = new List<int>();
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		modeIntervals.Add(temp);
		//lydian mode
		temp = new List<int>();
		temp.Add(2);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		modeIntervals.Add(temp);
		//myxolydian mode
		temp = new List<int>();
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		modeIntervals.Add(temp);
		//aolean mode
		temp = new List<int>();
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		modeIntervals.Add(temp);
		//locrian mode
		temp = new List<int>();
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(1);
		temp.Add(2);
		temp.Add(2);
		temp.Add(2);
		modeIntervals.Add(temp);
	}//DRAG AND DROP UTILITIES THAT ARE NEEDED=========================================
	public void allDropDownsOff(){//FOR WHEN THE THROW AWAY OR "OFF CLICK" DELETE IS CLICKED
		for (int i = 0; i < allSlots.Count; i++) {
			allSlots [i].dropDownOff ();
		}
	}
	public void makeLastChild(GameObject input){
		input.transform.SetAsLastSibling();
	}
	public void makeLastChildOfCanvas(GameObject input){
		input.transform.SetParent (deleteOffClickPanel.transform.parent);
	}
	public void clearSlots(){
		stopAllChords ();
		// Deleting from the end ends this loop only if each delete() removes its own entry from
		// deleteObjects.
		while (deleteObjects.Count > 0){
			deleteObjects [deleteObjects.Count - 1].GetComponent<Delete> ().delete ();
		}
		addNewSlot ();
		addNewSlot ();
		addNewSlot ();
		addNewSlot ();
	}
	public void resetAdditionalNoteParents(){
		// At most one additionalNotes is tracked; it is cleared once its parent is restored.
		if (liveAdditionalNotes) {
			liveAdditionalNotes.setOriginalParent ();
			liveAdditionalNotes = null;
		}
	}
	public void setLiveAdditionalNotes(additionalNotes input){
		liveAdditionalNotes = input;
	}
}
