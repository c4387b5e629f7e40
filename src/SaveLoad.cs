/*
 * Keeps the list of saved chord progressions, writes it with BinaryFormatter to savedGames.mi
 * under the persistent data path, and builds one row in the save list UI for each entry. Start
 * reads the file back through a binder that limits which types it may name, then makes a row per
 * stored save. A new save goes through the description box, the on-screen keyboard coroutine and
 * the okay button, which snapshot Manager's slots, note lengths, bpm, key and time signature into
 * a SaveIcon. Every add, remove or renumbering rewrites the whole file, so the file follows
 * listOfSaves after each change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.UI;

public class SaveLoad : MonoBehaviour {

	/// <summary>
	/// Set by the first instance whose Start runs; later instances leave it unchanged.
	/// </summary>
	public static SaveLoad saveLoadScript;
	public int descriptionCharacterLimit;
	public GameObject descriptionInputBox; //reference todescriptionInputBox in canvas.
	public Text descriptionText;
	public GameObject characterLimitText;
	public GameObject savePrefab;
	public GameObject saveParent;
	public GameObject clickPrefab;
	public GameObject buttons;
	/// <summary>
	/// Number handed to the next new SaveIcon; Start sets it to the count of loaded saves and
	/// createSaveObject raises it by one after each save.
	/// </summary>
	private int saveIndex;

	public bool adsOn { get; set; }

	/// <summary>
	/// Click components of every save row, both read from the file and made this session, in the
	/// order the rows were created.
	/// </summary>
	private List<SaveButtonsClick> saveObjects = new List<SaveButtonsClick> ();

	/// <summary>
	/// The whole object graph that save writes and load replaces.
	/// </summary>
	public SavedChordProgression listOfSaves;
	// Use this for initialization
	void Start () {
		if (!saveLoadScript) {
			saveLoadScript = this;
		}
		saveIndex = 0;
		adsOn = false;

		// If no save file exists, load changes nothing and this empty list stays in use.
		listOfSaves = new SavedChordProgression();
		listOfSaves.adsOn = true;

		// A failed load keeps the unreadable file as savedGames.mi.bak, then writes out the empty
		// list, so the file on disk is replaced with one that loads next time.
		try
        {
			load();
			// New saves are numbered after the loaded ones, e.g. three stored saves make the next
			// one get 3.
			saveIndex = listOfSaves.saves.Count;
		}
		catch
        {
			// The final true overwrites any backup left by an earlier failed load.
			File.Copy (Application.persistentDataPath + "/savedGames.mi", Application.persistentDataPath + "/savedGames.mi.bak", true);
			save();
		}
	}

	private void addToListOfSaves(SaveIcon input) {
		listOfSaves.saves.Add (input);

		save();
	}

	private void removeFromSaves (SaveIcon input) {
		listOfSaves.saves.Remove (input);

		save();
	}

    public void save()
    {
		BinaryFormatter bf = new BinaryFormatter();
		// File.Create truncates an existing file, so each call writes the full list rather than
		// appending.
		FileStream file = File.Create (Application.persistentDataPath + "/savedGames.mi");
		bf.Serialize (file, listOfSaves);
		file.Close ();
    }
    public void load()
    {
		if (File.Exists (Application.persistentDataPath + "/savedGames.mi")) {
			BinaryFormatter bf = new BinaryFormatter ();
			// Type names in the file are resolved only through SaveDataBinder, so a disallowed
			// type makes Deserialize throw.
			bf.Binder = new SaveDataBinder ();
			using (FileStream file = File.Open (Application.persistentDataPath + "/savedGames.mi", FileMode.Open)) {
				listOfSaves = (SavedChordProgression)bf.Deserialize (file);
			}
			// Rows are built only after deserializing succeeds; each call adds a row per save
			// without removing rows already shown.
			loadAllSaveObjects ();
		}
    }

	/// <summary>
	/// index is a position in listOfSaves.saves, not the SaveIcon's saveIndex field; an index
	/// outside the list throws.
	/// </summary>
	public void loadSaveStateByIndex (int index) {
		Manager.theManager.stopButtonPress ();
		SaveIcon loadedSave = listOfSaves.saves [index];
		// Child count is read before anything is destroyed, because the loop below walks these
		// children.
		int playSlotChildCount = Manager.theManager.slotsParent.transform.childCount;
		Manager.theManager.allNoteLengths.Clear ();
		Manager.theManager.allNoteValues.Clear ();
		Manager.theManager.allSlots.Clear ();
		Manager.theManager.audioSliders.Clear ();
		Manager.theManager.deleteObjects.Clear ();

		// Destroy takes effect after the current update, so the children stay in place and
		// GetChild(i) stays valid while looping.
		for (int i = 0; i < playSlotChildCount; i++) {
			Destroy (Manager.theManager.slotsParent.transform.GetChild (i).gameObject);
		}

		// From here the count is the number of slots stored in the save.
		playSlotChildCount = loadedSave.getListLength ();

		// All slots are created first because the loops below index Manager's slot lists by i.
		for (int i = 0; i < playSlotChildCount; i++) {
			Manager.theManager.addNewSlot ();
		}

		for (int i = 0; i < playSlotChildCount; i++) {
			Manager.theManager.changeNoteValue (loadedSave, i);
		}

		for (int i = 0; i < playSlotChildCount; i++) {
			// A chordIndex of -1 is how addSlotChild records an empty slot, so such slots get no
			// chord.
			int chordIndex = loadedSave.getSlotChild (i).chordIndex;
			if (chordIndex != -1) {
				// chordIndex picks the chord from Manager's allDragObjects, the same index
				// getIndexNumber gave when saving.
				DragDrop newdrag = Manager.theManager.allDragObjects [loadedSave.getSlotChild (i).chordIndex];
				Manager.theManager.allSlots [i].setAttatchedChord (Manager.theManager.allDragObjects [loadedSave.getSlotChild (i).chordIndex]);
				Manager.theManager.cloneAndPlaceObject (newdrag, i);

				bool ninth = loadedSave.getSlotChild (i).ninth;
				bool seventh = loadedSave.getSlotChild (i).seventh;

				// getAttatchedChord returns the chord just set above, so the stored seventh and
				// ninth flags go onto the chord in this slot, and the ticks below are set to
				// match.
				Manager.theManager.allSlots [i].getAttatchedChord ().setSeventh (seventh);
				Manager.theManager.allSlots [i].getAttatchedChord ().setNinth (ninth);

				additionalNotes notes = Manager.theManager.allSlots [i].transform.parent.GetComponentInChildren<additionalNotes> ();

				notes.seventhTick.SetActive (seventh);
				notes.ninthTick.SetActive (ninth);
			}
		}
		// Chord notes are refreshed once, after every slot has its chord and extensions; then bpm
		// is written to the value, slider and label so all three agree.
		Manager.theManager.updateChordNotes ();
		Manager.theManager.bpm = loadedSave.bpm;
		Manager.theManager.bpmSlider.value = loadedSave.bpm;
		Manager.theManager.bpmText.text = loadedSave.bpm.ToString ();
		Manager.theManager.setKey (loadedSave.keyIndex);
		Manager.theManager.setTimeSig (loadedSave.intTimeSig);
		Manager.theManager.setTimeSigImage (loadedSave.intTimeSig);
	}

	public void createSave() {
		// Only shows the box; nothing is saved until okaySaveDescription runs.
		descriptionInputBox.SetActive (true);
	}

	public void saveDesriptionInput () {
		// Hides the limit label, opens the keyboard seeded with the current text, moves the text
		// to the box's centre, and starts polling the keyboard.
		characterLimitText.SetActive (false);
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.Open (descriptionText.text, TouchScreenKeyboardType.Default);
		descriptionText.transform.localPosition = new Vector3 (0f, 0f, 0f);
		StartCoroutine (waitForKeyboardToFinish (keyboard));
	}

	/// <summary>
	/// While the keyboard is active, copies its text into the label every 0.1 seconds; the copy
	/// runs after each wait, so one more copy follows the last wait before the loop sees the
	/// keyboard closed.
	/// </summary>
	public IEnumerator waitForKeyboardToFinish (TouchScreenKeyboard input) {
		while (input.active) {
			yield return new WaitForSeconds (0.1f);
			descriptionText.text = input.text;
		}
	}

	void Update () {
		// Trims the label every frame, e.g. a 34-character text keeps its first 30 characters.
		if (descriptionText.text.Length > 30) {
			descriptionText.text = descriptionText.text.Remove (30);
		}
	}

	/// <summary>
	/// Saves with the label's current text, then puts back the placeholder, the limit label and the
	/// y offset of 10 that saveDesriptionInput cleared.
	/// </summary>
	public void okaySaveDescription () {
		descriptionInputBox.SetActive (false);
		createSaveObject (descriptionText.text);
		descriptionText.text = "Description...";
		characterLimitText.SetActive (true);
		descriptionText.transform.localPosition = new Vector3 (0f, 10f, 0f);
	}

	/// <summary>
	/// Same reset as okaySaveDescription but without creating a save.
	/// </summary>
	public void cancelSaveDescription () {
		descriptionInputBox.SetActive (false);
		descriptionText.text = "Description...";
		characterLimitText.SetActive (true);
		descriptionText.transform.localPosition = new Vector3 (0f, 10f, 0f);
	}

	/// <summary>
	/// Builds a row exactly as loadSaveObject does, then records the current progression as a
	/// SaveIcon and writes it to disk.
	/// </summary>
	public void createSaveObject (string description) {
		DateTime currentTime = DateTime.Now;

		GameObject newSave = Instantiate (savePrefab, new Vector3(0,0,0), new Quaternion (0,0,0,0));
		newSave.transform.SetParent (saveParent.transform);
		newSave.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		// The row prefab's children 0, 1 and 2 each hold a Text under their first child, for date,
		// time and description.
		newSave.transform.GetChild (0).GetChild (0).GetComponent<Text>().text = currentTime.ToString("dd/MM/yy");
		newSave.transform.GetChild (1).GetChild (0).GetComponent<Text>().text = currentTime.ToString("HH:mm");
		newSave.transform.GetChild (2).GetChild (0).GetComponent<Text>().text = description;

		GameObject newClickConsole = Instantiate (clickPrefab, new Vector3(0,0,0), new Quaternion (0,0,0,0));
		newClickConsole.transform.SetParent (newSave.transform);
		newClickConsole.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		newClickConsole.SetActive (true);
		Vector3 newPos = newClickConsole.transform.localPosition;
		// The click bar sits 20 units below the row's origin.
		newPos.y = -20;
		newClickConsole.transform.localPosition = newPos;
		saveObjects.Add (newClickConsole.GetComponentInChildren<SaveButtonsClick> ());

		SaveIcon saveIcon = new SaveIcon ();
		saveIcon.saveIndex = saveIndex;

		// One SaveChord and one SaveLength per slot, in slot order; allNoteLengths[i] is taken as
		// the length of allSlots[i].
		for (int i = 0; i < Manager.theManager.allSlots.Count; i++) {
			addSlotChild (Manager.theManager.allSlots [i].getAttatchedChord (), Manager.theManager.allNoteLengths [i], saveIcon);
		}
		// Date and time are kept as numbers so loadSaveObject can rebuild a DateTime from them.
		saveIcon.setDate (currentTime.Day, currentTime.Month, currentTime.Year);
		saveIcon.setTime (currentTime.Hour, currentTime.Minute);
		saveIcon.saveDescription = description;
		saveIcon.bpm = Manager.theManager.bpm;
		saveIcon.keyIndex = Manager.theManager.getKeyIndex ();
		saveIcon.intTimeSig = Manager.theManager.getIntTimeSig ();
		Debug.Log (saveIcon.intTimeSig);
		// The save is appended and the file rewritten before saveIndex moves on.
		addToListOfSaves (saveIcon);
		saveIndex++;
	}

	public void addSlotChild(DragDrop inputChord, NoteLength noteValue, SaveIcon toSave) {
		SaveChord newSlot = new SaveChord();

		// An empty slot is stored as -1 with seventh and ninth left at their defaults.
		if (inputChord == null) {
			newSlot.chordIndex = -1;
		} else {
			newSlot.chordIndex = inputChord.getIndexNumber ();
			newSlot.seventh = inputChord.getSeventh ();
			newSlot.ninth = inputChord.getNinth ();
		}

		toSave.addSlotChild (newSlot);

		SaveLength newLength = new SaveLength ();

		// Each length becomes its position in the noteLength declaration, e.g. quarterDotted gives
		// 5 and none gives 10; all eleven members are covered.
		if (noteValue.thisNoteLength == noteLength.whole) {
			newLength.saveNoteLength = 0;
		} else if (noteValue.thisNoteLength == noteLength.wholeDotted) {
			newLength.saveNoteLength = 1;
		} else if (noteValue.thisNoteLength == noteLength.half) {
			newLength.saveNoteLength = 2;
		} else if (noteValue.thisNoteLength == noteLength.halfDotted) {
			newLength.saveNoteLength = 3;
		} else if (noteValue.thisNoteLength == noteLength.quarter) {
			newLength.saveNoteLength = 4;
		} else if (noteValue.thisNoteLength == noteLength.quarterDotted) {
			newLength.saveNoteLength = 5;
		} else if (noteValue.thisNoteLength == noteLength.eighth) {
			newLength.saveNoteLength = 6;
		} else if (noteValue.thisNoteLength == noteLength.eighthDotted) {
			newLength.saveNoteLength = 7;
		} else if (noteValue.thisNoteLength == noteLength.sixteenth) {
			newLength.saveNoteLength = 8;
		} else if (noteValue.thisNoteLength == noteLength.sixteenthDotted) {
			newLength.saveNoteLength = 9;
		} else if (noteValue.thisNoteLength == noteLength.none) {
			newLength.saveNoteLength = 10;
		}
		toSave.addSlotNoteValue (newLength);
	}

	public void loadAllSaveObjects () {
		for (int i = 0; i < listOfSaves.saves.Count; i++) {
			loadSaveObject (listOfSaves.saves [i]);
		}
	}

	public void loadSaveObject (SaveIcon input) {
		// Seconds are 0 because only hour and minute are stored; stored parts outside DateTime's
		// ranges throw, which during Start sends control to its catch.
		DateTime time = new DateTime (input.year, input.month, input.day, input.hour, input.minute, 0);
		GameObject newSave = Instantiate (savePrefab, new Vector3(0,0,0), new Quaternion (0,0,0,0));
		newSave.transform.SetParent (saveParent.transform);
		newSave.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		newSave.transform.GetChild (0).GetChild (0).GetComponent<Text>().text = time.ToString("dd/MM/yy");
		newSave.transform.GetChild (1).GetChild (0).GetComponent<Text>().text = time.ToString("HH:mm");
		newSave.transform.GetChild (2).GetChild (0).GetComponent<Text>().text = input.saveDescription;

		GameObject newClickConsole = Instantiate (clickPrefab, new Vector3(0,0,0), new Quaternion (0,0,0,0));
		newClickConsole.transform.SetParent (newSave.transform);
		newClickConsole.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		newClickConsole.SetActive (true);
		Vector3 newPos = newClickConsole.transform.localPosition;
		newPos.y = -20;
		newClickConsole.transform.localPosition = newPos;
		saveObjects.Add (newClickConsole.GetComponentInChildren<SaveButtonsClick> ());
	}
		
	/// <summary>
	/// Closes the buttons of every entry in saveObjects, those made in this session and those read
	/// from the file.
	/// </summary>
	public void closeAllButtons () { //closes all saveButton click bars when another one is pressed.
		// Resets every row's click bar, including the one just pressed.
		for (int i = 0; i < saveObjects.Count; i++) {
			saveObjects [i].buttonsShow = false;
			saveObjects [i].resetButtonsParent ();
		}
	}

	public void removeSaveObject (SaveButtonsClick input) {
		// Renumbers and writes the file, then looks up the save by the row's childIndex, removes
		// it and writes again.
		saveObjects.Remove (input);
		resetSaveIndexs ();
		removeFromSaves (getSaveOfIndex (input.childIndex));
	}

	public void resetSaveIndexs () {
		// Renumbers saves to their list positions, e.g. indexes 0, 2 and 5 become 0, 1 and 2.
		for (int i = 0; i < listOfSaves.saves.Count; i++) {
			listOfSaves.saves [i].saveIndex = i;
		}
		save ();
	}

	/// <summary>
	/// Returns the first save whose saveIndex matches, or null if none does.
	/// </summary>
	public SaveIcon getSaveOfIndex (int input) {
		for (int i = 0; i < listOfSaves.saves.Count; i++) {
			if (listOfSaves.saves [i].saveIndex == input) {
				return listOfSaves.saves [i];
			}
		}
		return null;
	}

	// only lets the save file bring back the game's own save types and plain data
	private sealed class SaveDataBinder : SerializationBinder {
		public override Type BindToType (string assemblyName, string typeName) {
			// Rebuilds the assembly-qualified name; a type that cannot be resolved or is not
			// allowed throws SerializationException and stops the whole Deserialize.
			Type type = Type.GetType (typeName + ", " + assemblyName);
			if (type == null || !isAllowed (type)) {
				throw new SerializationException ("Unexpected type in save file: " + typeName);
			}
			return type;
		}

		private static bool isAllowed (Type type) {
			// Arrays are judged by their element type, e.g. SaveIcon[] by SaveIcon.
			if (type.IsArray) {
				return isAllowed (type.GetElementType ());
			}
			if (type.IsGenericType) {
				// Generic types pass only from System.Collections.Generic and only when every type
				// argument passes, e.g. List<SaveIcon> passes but List<object> does not.
				if (type.Namespace != "System.Collections.Generic") {
					return false;
				}
				foreach (Type argument in type.GetGenericArguments ()) {
					if (!isAllowed (argument)) {
						return false;
					}
				}
				return true;
			}
			// Otherwise allows primitives, enums, string, DateTime and any type declared in the
			// same assembly as SaveLoad.
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type.Assembly == typeof(SaveLoad).Assembly;
		}
	}
}
