// The host's part that Unity's scene file plays: the scene's objects built in code, with every
// field the scripts read wired as the Inspector would, and the prefabs under an inactive holder.
// Sprites and clips are blank named placeholders: no art, no sound.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene {
	public static readonly string[] keyNames = { "C", "C#", "D", "D#", "E", "F", "F#", "G", "G#", "A", "A#", "B" };
	public static readonly string[] timeSigNames = { "44", "34", "32", "22" };
	static readonly string[] modeNames = { "major", "dorian", "phrygian", "lydian", "mixolydian", "aeolian", "locrian" };

	public readonly Manager manager;
	public readonly SaveLoad saveLoad;
	public readonly UIScript uiScript;
	public readonly AdManager adManager;
	public readonly IAPManager iapManager;
	public readonly Bin bin;
	public readonly Tutorial tutorial;

	static GameObject make (string name, Transform parent, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.SetParent (parent);
		made.SetActive (active);
		return made;
	}

	static Image image (string name, Transform parent, string sprite) {
		Image made = make (name, parent).AddComponent<Image> ();
		made.sprite = new Sprite { name = sprite };
		return made;
	}

	static Text text (string name, Transform parent, string value) {
		Text made = make (name, parent).AddComponent<Text> ();
		made.text = value;
		return made;
	}

	static AudioSource speaker (string name, Transform parent, string clip) {
		AudioSource made = make (name, parent).AddComponent<AudioSource> ();
		made.clip = new AudioClip { name = clip };
		return made;
	}

	static GameObject chord (string name, Transform parent, string numeral) {
		GameObject made = make (name, parent);
		made.AddComponent<DragDrop> ();
		made.AddComponent<CanvasGroup> ();
		text ("Text", made.transform, numeral);
		return made;
	}

	static TimeSigSelecter selector (string name, Transform parent, string[] options, List<Image> images) {
		TimeSigSelecter made = make (name, parent).AddComponent<TimeSigSelecter> ();
		made.signatureImage = image ("Image", made.transform, options [0]);
		made.timeSigDropDown = make (name + "DropDown", parent).transform;
		foreach (string option in options) {
			images.Add (image (option, made.timeSigDropDown, option));
		}
		return made;
	}

	public Scene () {
		GameObject canvas = make ("Canvas", null);
		Transform root = canvas.transform;
		manager = canvas.AddComponent<Manager> ();
		saveLoad = canvas.AddComponent<SaveLoad> ();
		uiScript = canvas.AddComponent<UIScript> ();
		adManager = canvas.AddComponent<AdManager> ();
		iapManager = canvas.AddComponent<IAPManager> ();
		Transform prefabs = make ("Prefabs", root, false).transform;

		manager.bpm = 120;
		manager.beatsInBar = 4;
		manager.timeSigDenominator = noteLength.quarter;
		manager.currentKey = key.c;
		manager.allSlots = new List<Slot> ();
		manager.audioSliders = new List<Slider> ();
		manager.deleteObjects = new List<GameObject> ();
		manager.allNoteLengths = new List<NoteLength> ();
		manager.allNoteValues = new List<Image> ();

		// The mode bar: one child per mode, seven chords each, in allDragObjects order mode * 7 + degree.
		PreventClickDrag scroll = make ("ModeScroll", root).AddComponent<PreventClickDrag> ();
		manager.modeBar = make ("ModeBar", scroll.transform);
		scroll.content = (RectTransform)manager.modeBar.transform;
		manager.dragDropObjectPrefabs = new List<GameObject> ();
		manager.allDragObjects = new List<DragDrop> ();
		manager.allDragObjectPositions = new List<Vector3> ();
		for (int degree = 0; degree < 7; degree++) {
			manager.allDragObjectPositions.Add (new Vector3 (60 * degree, 0, 0));
		}
		for (int mode = 0; mode < 7; mode++) {
			manager.dragDropObjectPrefabs.Add (chord (modeNames [mode], prefabs, "I"));
			Transform modeObject = make (modeNames [mode], manager.modeBar.transform).transform;
			for (int degree = 0; degree < 7; degree++) {
				GameObject placed = chord (modeNames [mode], modeObject, manager.getCloneText (degree));
				placed.transform.localPosition = manager.allDragObjectPositions [degree];
				manager.allDragObjects.Add (placed.GetComponent<DragDrop> ());
			}
		}

		// The slot prefab, children in the order addNewSlot reads them.
		manager.playObjectPrefab = make ("PlayObject", prefabs);
		Transform playObject = manager.playObjectPrefab.transform;
		Slot slot = make ("Slot", playObject).AddComponent<Slot> ();
		GameObject slider = make ("Slider", playObject);
		slider.AddComponent<ChordSlider> ().thisSlider = slider.AddComponent<Slider> ();
		make ("Delete", playObject).AddComponent<Delete> ();
		NoteLength length = make ("NoteValue", playObject).AddComponent<NoteLength> ();
		length.thisNoteLength = noteLength.none;
		length.thisImage = length.gameObject.AddComponent<Image> ();
		additionalNotes menu = make ("AdditionalNotes", playObject).AddComponent<additionalNotes> ();
		menu.slot = slot.gameObject;
		menu.seventhTick = make ("SeventhTick", menu.transform, false);
		menu.ninthTick = make ("NinthTick", menu.transform, false);
		slot.additionalNotesDropDown = menu.gameObject;
		manager.slotsParent = make ("Slots", root);

		// The pick bar's options, in enum order, are also the note images.
		manager.pickBar = make ("PickBar", root);
		manager.notePickLength = manager.pickBar.AddComponent<Animator> ();
		manager.noteEnum = new List<noteLength> ();
		manager.noteImages = new List<Image> ();
		for (noteLength each = noteLength.whole; each <= noteLength.none; each++) {
			NoteLengthPicked option = make (each.ToString (), manager.pickBar.transform).AddComponent<NoteLengthPicked> ();
			option.thisNoteLength = each;
			option.thisImage = option.gameObject.AddComponent<Image> ();
			option.thisImage.sprite = new Sprite { name = each.ToString () };
			manager.noteEnum.Add (each);
			manager.noteImages.Add (option.thisImage);
		}
		length.thisImage.sprite = manager.noteImages [(int)noteLength.none].sprite;

		Transform topBar = make ("TopBar", root).transform;
		manager.keyImages = new List<Image> ();
		manager.keyScript = selector ("KeySelecter", topBar, keyNames, manager.keyImages);
		manager.timeSigImages = new List<Image> ();
		manager.timeSigScript = selector ("TimeSigSelecter", topBar, timeSigNames, manager.timeSigImages);
		manager.bpmSlider = make ("BpmSlider", topBar).AddComponent<Slider> ();
		manager.bpmSlider.value = 120;
		manager.bpmText = text ("BpmText", topBar, "120");
		manager.playObject = make ("Play", topBar);
		manager.stopObject = make ("Stop", topBar, false);
		manager.playPanel = make ("PlayPanel", root);
		manager.beat1 = speaker ("Beat1", root, "barClick");
		manager.otherBeats = speaker ("OtherBeats", root, "click");
		manager.allNoteClips = new List<AudioClip> ();
		for (int octave = 3; octave <= 5; octave++) {
			foreach (string note in keyNames) {
				manager.allNoteClips.Add (new AudioClip { name = note + octave });
			}
		}

		GameObject binObject = make ("Bin", root);
		bin = binObject.AddComponent<Bin> ();
		bin.gameManager = manager;
		manager.binAnimator = binObject.AddComponent<Animator> ();
		manager.deleteOffClickPanel = make ("OffClickPanel", root, false);
		tutorial = make ("Tutorial", root, false).AddComponent<Tutorial> ();

		// The saved list, its description box and the entry prefabs.
		saveLoad.descriptionCharacterLimit = 30;
		saveLoad.saveParent = make ("SavedList", root);
		saveLoad.descriptionInputBox = make ("DescriptionBox", root, false);
		saveLoad.descriptionText = text ("Description", saveLoad.descriptionInputBox.transform, "Description...");
		saveLoad.characterLimitText = make ("CharacterLimit", saveLoad.descriptionInputBox.transform);
		saveLoad.savePrefab = make ("SaveEntry", prefabs);
		foreach (string part in new[] { "Date", "Time", "Description" }) {
			text ("Text", make (part, saveLoad.savePrefab.transform).transform, "");
		}
		saveLoad.clickPrefab = make ("SaveButtons", root, false);
		SaveButtonsClick buttons = saveLoad.clickPrefab.AddComponent<SaveButtonsClick> ();
		buttons.buttons = make ("Buttons", saveLoad.clickPrefab.transform).transform;
		buttons.menu = make ("SaveMenu", root).transform;
		buttons.clickOffPanel = manager.deleteOffClickPanel;
	}
}
