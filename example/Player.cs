// The host's part that Unity's player and EventSystem play: runs the frames and turns typed
// commands, one a line, into the taps and drags that the scene's buttons would deliver.
// Start: dotnet run --project example -- SAVEFOLDER < commands.txt
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Player {
	public readonly Scene scene;

	public Player (string saveFolder) {
		Application.persistentDataPath = saveFolder;
		scene = new Scene ();
		Engine.runFrame ();
	}

	public static void Main (string[] args) {
		Player player = new Player (args.Length > 0 ? args [0] : ".");
		string line;
		while (!Engine.quitCalled && (line = Console.ReadLine ()) != null) {
			player.run (line);
		}
	}

	// An exception from a command is written out and the next command is read.
	public void run (string line) {
		Console.WriteLine ("> " + line);
		try {
			command (line.Trim ());
		} catch (Exception e) {
			Debug.LogException (e);
		}
		Engine.runFrame ();
	}

	// The EventSystem's order: begin on the dragged chord, drag, drop on the target, end.
	void drag (DragDrop chord, IDropHandler target) {
		PointerEventData pointer = new PointerEventData ();
		chord.OnBeginDrag (pointer);
		if (Manager.theManager.binAnimator.GetBool ("isDisplayed")) {
			Console.WriteLine ("bin open");
		}
		chord.OnDrag (pointer);
		target.OnDrop (pointer);
		chord.OnEndDrag (pointer);
	}

	static DragDrop chordIn (int slot) {
		DragDrop chord = Manager.theManager.allSlots [slot].getAttatchedChord ();
		if (!chord) {
			throw new ArgumentException ("slot " + slot + " has no chord");
		}
		return chord;
	}

	SaveButtonsClick openEntry (int index) {
		if (index >= scene.saveLoad.saveParent.transform.childCount) {
			throw new ArgumentException ("no saved entry " + index);
		}
		SaveButtonsClick entry = scene.saveLoad.saveParent.transform.GetChild (index).GetComponentInChildren<SaveButtonsClick> ();
		scene.saveLoad.closeAllButtons ();
		entry.setButtonsShow (true);
		return entry;
	}

	void describe (string description, bool okay) {
		SaveLoad saveLoad = scene.saveLoad;
		saveLoad.createSave ();
		saveLoad.saveDesriptionInput ();
		string before = saveLoad.descriptionText.text;
		Engine.keyboard.text = description;
		Engine.keyboard.active = false;
		for (int i = 0; i < 60 && saveLoad.descriptionText.text == before; i++) {
			Engine.runFrame ();
		}
		// OK or Cancel is tapped on a later frame.
		Engine.runFrame ();
		if (okay) {
			saveLoad.okaySaveDescription ();
		} else {
			saveLoad.cancelSaveDescription ();
		}
	}

	void command (string line) {
		Manager manager = Manager.theManager;
		string[] words = line.Split (' ');
		string rest = line.Substring (words [0].Length).Trim ();
		int number;
		int.TryParse (words.Length > 1 ? words [1] : "", out number);
		switch (words [0]) {
		case "show":
			show ();
			break;
		case "drag":
			drag (manager.allDragObjects [number], manager.allSlots [int.Parse (words [2])]);
			break;
		case "move":
			drag (chordIn (number), manager.allSlots [int.Parse (words [2])]);
			break;
		case "bin":
			drag (chordIn (number), scene.bin);
			break;
		case "length":
			manager.allNoteLengths [number].click ();
			Transform pickBar = manager.pickBar.transform;
			Enumerable.Range (0, pickBar.childCount).Select (i => pickBar.GetChild (i).GetComponent<NoteLengthPicked> ()).First (each => each.thisNoteLength.ToString () == words [2]).click ();
			break;
		case "seventh":
		case "ninth":
			chordIn (number).additionalNotesDropDown ();
			additionalNotes menu = manager.allSlots [number].additionalNotesDropDown.GetComponent<additionalNotes> ();
			if (words [0] == "seventh") {
				menu.seventhOn ();
			} else {
				menu.ninthOn ();
			}
			break;
		case "play":
			manager.playButton ();
			manager.playObject.SetActive (false);
			manager.stopObject.SetActive (true);
			break;
		case "stop":
			manager.stopButtonPress ();
			manager.stopObject.SetActive (false);
			manager.playObject.SetActive (true);
			break;
		case "wait":
			Engine.runSeconds (float.Parse (rest, CultureInfo.InvariantCulture));
			break;
		case "bpm":
			manager.bpmSlider.value = number;
			manager.updateBPM (number);
			break;
		case "key":
			manager.keyScript.selectClick ();
			manager.setKey (number);
			break;
		case "timesig":
			Image option = manager.timeSigImages.Find (each => each.sprite.name == rest) ?? throw new ArgumentException ("no time signature " + rest);
			manager.timeSigScript.selectClick ();
			manager.setTimeSig (number);
			manager.setTimeSigImage (option);
			break;
		case "add":
			manager.addNewSlot ();
			break;
		case "delete":
			manager.allSlots [number].deleteClick ();
			if (manager.deleteObjects [number].transform.parent != manager.transform) {
				throw new InvalidOperationException ("the delete menu of slot " + number + " did not open");
			}
			manager.deleteObjects [number].GetComponent<Delete> ().delete ();
			break;
		case "clear":
			manager.clearSlots ();
			break;
		case "save":
		case "cancel":
			describe (rest, words [0] == "save");
			break;
		case "load":
			openEntry (number).load ();
			break;
		case "remove":
			openEntry (number).delete ();
			break;
		case "ad":
			scene.adManager.showAd ();
			break;
		case "buy":
			scene.iapManager.BuyNoAds ();
			break;
		case "restore":
			scene.iapManager.RestorePurchases ();
			break;
		case "help":
			scene.uiScript.enableObject (scene.tutorial.gameObject);
			scene.tutorial.makeLastSibling ();
			break;
		case "offclick":
			manager.offDeleteButton ();
			manager.resetAdditionalNoteParents ();
			manager.allDropDownsOff ();
			manager.timeSigScript.setOriginalParent ();
			manager.keyScript.setOriginalParent ();
			scene.saveLoad.closeAllButtons ();
			break;
		case "quit":
			manager.exitApp ();
			break;
		default:
			Console.WriteLine ("commands: show, drag C S, move S T, bin S, length S NAME, seventh S, ninth S, play, stop, wait SECONDS, bpm N, key N, timesig CODE, add, delete S, clear, save TEXT, cancel TEXT, load N, remove N, ad, buy, restore, help, offclick, quit");
			break;
		}
	}

	// The screen as text.
	void show () {
		Manager manager = Manager.theManager;
		int onBar = 0;
		for (int mode = 0; mode < manager.modeBar.transform.childCount; mode++) {
			onBar += manager.modeBar.transform.GetChild (mode).childCount;
		}
		Console.WriteLine ("key " + manager.keyScript.signatureImage.sprite.name + ", time " + manager.timeSigScript.signatureImage.sprite.name
			+ ", bpm " + manager.bpmText.text + ", " + (manager.playObject.activeSelf ? "play" : "stop") + " showing, bin "
			+ (manager.binAnimator.GetBool ("isDisplayed") ? "open" : "closed") + ", " + onBar + " chords on the bar" + (scene.tutorial.gameObject.activeSelf ? ", help shown" : ""));
		for (int i = 0; i < manager.allSlots.Count; i++) {
			DragDrop chord = manager.allSlots [i].getAttatchedChord ();
			additionalNotes menu = manager.allSlots [i].additionalNotesDropDown.GetComponent<additionalNotes> ();
			Console.WriteLine ("slot " + i + ": " + (chord ? chord.GetComponentInChildren<Text> ().text + " (" + chord.getIndexNumber () + ")" : "empty")
				+ ", " + manager.allNoteLengths [i].thisNoteLength + " (image " + manager.allNoteValues [i].sprite.name + ")"
				+ (menu.seventhTick.activeSelf ? ", 7th" : "") + (menu.ninthTick.activeSelf ? ", 9th" : "")
				+ (chord ? ": " + string.Join (" ", chord.getChord ().Select (note => note.clip.name)) : ""));
		}
		Transform saved = scene.saveLoad.saveParent.transform;
		for (int i = 0; i < saved.childCount; i++) {
			Console.WriteLine ("saved " + i + ": " + string.Join (" ", Enumerable.Range (0, 3).Select (part => saved.GetChild (i).GetChild (part).GetChild (0).GetComponent<Text> ().text)));
		}
	}
}
