/*
 * Drives a new App per test through text commands, then checks three things: what show prints for
 * the bar and slots, what the manager and scene hold, and the timed sound lines the speaker
 * writes. Each App gets its own temporary save folder. start re-creates the player on that folder,
 * so a test can check what survives a restart. Sound checks go through App.sounds, which makes
 * every time relative to the first sound and rounds it to tenths. That way a test checks spacing,
 * not the clock's absolute value.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job through the example's scene and commands, as a user would run it.
/// </summary>
public class JobTests {
	/// <summary>
	/// Slot 0 gets chord 0 and slot 1 gets chord 4, both half notes. At the default 120 bpm a beat
	/// is 0.5 s, so the second chord is expected 1 s after the first.
	/// </summary>
	static readonly string[] twoHalfNotes = { "drag 0 0", "drag 4 1", "length 0 half", "length 1 half" };

	// Sounds at the same time may come in either order.
	static void assertSounds (string[] expected, string written) {
		// Both lists are sorted as strings before comparing, so order within one instant is
		// ignored, but a missing or extra sound still fails.
		Assert.Equal (expected.OrderBy (sound => sound), App.sounds (written).OrderBy (sound => sound));
	}

	[Fact]
	public void startShowsTheBarAndThreeEmptySlots () {
		App app = new App ();
		// The first show line must list the defaults (key C, time 44, 120 bpm, play button
		// showing, bin closed) and 49 chords on the bar. The saved list starts empty because the
		// folder is new.
		Assert.Contains (", 49 chords on the bar", app.shown ("key C, time 44, bpm 120, play showing, bin closed") [0]);
		Assert.Equal (new[] { "slot 0: empty, none (image none)", "slot 1: empty, none (image none)", "slot 2: empty, none (image none)" }, app.shown ("slot"));
		Assert.Empty (app.shown ("saved"));
	}

	[Fact]
	public void dragPutsTheChordInTheSlotAndACopyOnTheBar () {
		App app = new App ();
		// Dragging chord 16 into slot 0 moves that object into the slot and puts a fresh copy back
		// on the bar. So allDragObjects[16] is a different object, parented under the bar's third
		// child.
		app.run ("drag 16 0");
		DragDrop placed = app.manager.allSlots [0].getAttatchedChord ();
		Assert.Equal ("slot 0: III (16), none (image none):", app.shown ("slot 0") [0]);
		Assert.NotSame (placed, app.manager.allDragObjects [16]);
		Assert.Same (app.manager.modeBar.transform.GetChild (2), app.manager.allDragObjects [16].transform.parent);
		app.run ("drag 3 0");
		Assert.Equal (3, app.manager.allSlots [0].getAttatchedChord ().getIndexNumber ());
		// Dropping chord 3 onto the filled slot replaces it, and the earlier chord object must now
		// compare equal to null. The bar still holds 49 chords.
		Assert.True (placed == null);
		Assert.Contains ("49 chords on the bar", app.shown ("key") [0]);
		// The chord travels to slot 1 and slot 0 is left empty.
		app.run ("move 0 1");
		Assert.Equal (new[] { "slot 0: empty, none (image none)", "slot 1: IV (3), none (image none):" }, app.shown ("slot").Take (2));
	}

	[Fact]
	public void binOpensDuringTheDragAndEmptiesTheSlot () {
		App app = new App ();
		// The bin must report open while the chord is held over it. It must be closed again once
		// the drop ends, with slot 0 emptied.
		string written = app.run ("drag 16 0", "bin 0");
		Assert.Contains ("bin open", written);
		Assert.Contains ("bin closed", app.shown ("key") [0]);
		Assert.Equal ("slot 0: empty, none (image none)", app.shown ("slot 0") [0]);
	}

	[Fact]
	public void lengthSetsTheSlotsLengthAndImage () {
		App app = new App ();
		app.run ("length 0 quarterDotted");
		// One length value sets both the slot's note value and the image name shown beside it.
		Assert.Equal ("slot 0: empty, quarterDotted (image quarterDotted)", app.shown ("slot 0") [0]);
		Assert.Equal (noteLength.quarterDotted, app.manager.allSlots [0].getNoteLength ());
	}

	[Fact]
	public void seventhAndNinthAddNotesAndToggleOff () {
		App app = new App ();
		app.run ("drag 0 0", "seventh 0");
		Assert.Equal ("slot 0: I (0), none (image none), 7th: C3 E3 G3 B3", app.shown ("slot 0") [0]);
		app.run ("ninth 0");
		Assert.Equal ("slot 0: I (0), none (image none), 7th, 9th: C3 E3 G3 B3 D4", app.shown ("slot 0") [0]);
		app.run ("seventh 0", "ninth 0");
		Assert.Equal ("slot 0: I (0), none (image none): C3 E3 G3", app.shown ("slot 0") [0]);
	}

	[Fact]
	public void playSoundsChordsAndClicksOnTimeThenStops () {
		App app = new App ();
		app.run (twoHalfNotes);
		string written = app.run ("play", "wait 3");
		// With two half notes at 120 bpm, the first chord and the bar click come at 0, a click
		// follows every 0.5 s, and the second chord comes at 1 s. Nothing sounds after 1.5 s
		// within the 3 s wait, and the play button shows again.
		assertSounds (new[] { "0 C3", "0 E3", "0 G3", "0 barClick", "0.5 click", "1 G3", "1 B3", "1 D4", "1 click", "1.5 click" }, written);
		Assert.Contains ("play showing", app.shown ("key") [0]);
		written = app.run ("play", "wait 0.6", "stop", "wait 2");
		// Stopping at 0.6 s keeps only what had sounded by then: the first chord, the bar click
		// and the 0.5 s click.
		assertSounds (new[] { "0 C3", "0 E3", "0 G3", "0 barClick", "0.5 click" }, written);
		Assert.Contains ("play showing", app.shown ("key") [0]);
	}

	[Fact]
	public void playWithNoLengthSoundsNothing () {
		App app = new App ();
		// A chord with no length set makes no sound at all, and the play button returns.
		string written = app.run ("drag 0 0", "play", "wait 1");
		Assert.Empty (App.sounds (written));
		Assert.Contains ("play showing", app.shown ("key") [0]);
	}

	[Fact]
	public void tempoSixtyDoublesTheTimes () {
		App app = new App ();
		app.run (twoHalfNotes);
		// At 60 bpm a beat lasts 1 s, so every expected time is twice the value in the 120 bpm
		// list.
		string written = app.run ("bpm 60", "play", "wait 5");
		assertSounds (new[] { "0 C3", "0 E3", "0 G3", "0 barClick", "1 click", "2 G3", "2 B3", "2 D4", "2 click", "3 click" }, written);
		Assert.Contains ("bpm 60", app.shown ("key") [0]);
	}

	[Fact]
	public void keyMovesTheSlotChordsUp () {
		App app = new App ();
		// Key 2 is D, so the chord in slot 0 moves from C E G up two semitones to D F# A.
		app.run ("drag 0 0", "key 2");
		Assert.StartsWith ("key D,", app.shown ("key") [0]);
		Assert.EndsWith (": D3 F#3 A3", app.shown ("slot 0") [0]);
	}

	[Fact]
	public void timeSignatureMovesTheBarClick () {
		App app = new App ();
		app.run (twoHalfNotes);
		string written = app.run ("timesig 34", "play", "wait 3");
		// In 3/4 at 120 bpm a bar is three 0.5 s beats, so the second bar click falls at 1.5 s.
		// Filtering on "lick" keeps only click and barClick.
		Assert.Equal (new[] { "0 barClick", "0.5 click", "1 click", "1.5 barClick" }, App.sounds (written).Where (sound => sound.Contains ("lick")).ToArray ());
		// An unsupported code is refused with a message, and the signature stays at 34.
		Assert.Contains ("no time signature 68", app.run ("timesig 68"));
		Assert.StartsWith ("key C, time 34,", app.shown ("key") [0]);
		Assert.Equal (34, app.manager.getIntTimeSig ());
	}

	[Fact]
	public void slotsAreAddedDeletedAndCleared () {
		App app = new App ();
		// add makes four slots, numbered 0 to 3. Lengths go on slots 1 and 3, then deleting slot 2
		// shifts slot 3's quarter into place 2. Its length index and its parent must follow it.
		app.run ("add", "length 1 half", "length 3 quarter", "delete 2");
		Assert.Equal (new[] { "slot 0: empty, none (image none)", "slot 1: empty, half (image half)", "slot 2: empty, quarter (image quarter)" }, app.shown ("slot"));
		Assert.Equal (noteLength.quarter, app.manager.allSlots [2].getNoteLength ());
		Assert.Equal (2, app.manager.allNoteLengths [2].noteLengthIndex);
		Assert.Same (app.manager.slotsParent.transform.GetChild (2).gameObject, app.manager.allSlots [2].transform.parent.gameObject);
		// With a chord in slot 0, delete 0 must report that it did not open and must leave all
		// three slots in place.
		Assert.Contains ("did not open", app.run ("drag 0 0", "delete 0"));
		Assert.Equal (3, app.manager.allSlots.Count);
		// After clear, show must list four empty slots with no length.
		app.run ("clear");
		Assert.Equal (Enumerable.Range (0, 4).Select (i => "slot " + i + ": empty, none (image none)"), app.shown ("slot"));
	}

	[Fact]
	public void saveAddsAnEntryAndWritesTheFile () {
		App app = new App ();
		// The date is read before saving because the entry's line starts with that date in
		// dd/MM/yy form.
		DateTime now = DateTime.Now;
		// Descriptions are cut to 30 characters, so the second one keeps "This description is
		// longer tha". cancel adds no entry.
		app.run ("save My song", "save This description is longer than thirty", "cancel nope");
		string[] saved = app.shown ("saved");
		Assert.Equal (2, saved.Length);
		Assert.StartsWith ("saved 0: " + now.ToString ("dd/MM/yy"), saved [0]);
		Assert.EndsWith (" My song", saved [0]);
		Assert.EndsWith (" This description is longer tha", saved [1]);
		Assert.True (File.Exists (app.saveFile));
		Assert.Equal (2, app.scene.saveLoad.listOfSaves.saves.Count);
	}

	[Fact]
	public void savedListIsReadAtStartAndABadFileIsKeptAndReplaced () {
		App app = new App ();
		app.run ("save first", "save second");
		// After a restart, the list is read back from the file in saved order.
		app.start ();
		Assert.Equal (new[] { " first", " second" }, app.shown ("saved").Select (line => line.Substring (line.LastIndexOf (' '))));
		File.WriteAllText (app.saveFile, "not a save file");
		// A file that cannot be read as a save list has these expected results: the app starts
		// with an empty list, the file is copied to savedGames.mi.bak, and a new non-empty file
		// replaces it. The third start reads that new file as an empty list.
		app.start ();
		Assert.Empty (app.shown ("saved"));
		Assert.True (new FileInfo (app.saveFile).Length > 0);
		Assert.Equal ("not a save file", File.ReadAllText (app.saveFile + ".bak"));
		app.start ();
		Assert.Empty (app.scene.saveLoad.listOfSaves.saves);
	}

	[Fact]
	public void loadRestoresTheProgression () {
		App app = new App ();
		app.run (twoHalfNotes);
		// Every setting is changed away from its saved value before loading. The assertions can
		// pass only if load restores key, tempo, time signature, lengths, chords and the seventh.
		app.run ("seventh 1", "bpm 90", "key 3", "timesig 32", "save song", "clear", "bpm 120", "key 0", "timesig 44", "load 0");
		Assert.StartsWith ("key D#, time 32, bpm 90,", app.shown ("key") [0]);
		Assert.Equal (new[] { "slot 0: I (0), half (image half): D#3 G3 A#3", "slot 1: V (4), half (image half), 7th: A#3 D4 F4 G#4", "slot 2: empty, none (image none)" }, app.shown ("slot"));
		Assert.Equal (90f, app.manager.bpmSlider.value);
		Assert.Equal (32, app.manager.getIntTimeSig ());
		// Loading an index past the end of the list is reported, and the three slots stay as they
		// were.
		Assert.Contains ("no saved entry 1", app.run ("load 1"));
		Assert.Equal (3, app.shown ("slot").Length);
	}

	[Fact]
	public void removeTakesTheEntryOffTheListAndTheFile () {
		App app = new App ();
		app.run ("save first", "save second", "remove 0");
		Assert.EndsWith (" second", Assert.Single (app.shown ("saved")));
		// The removal must reach the file too: after a restart, only "second" is read back.
		app.start ();
		Assert.Single (app.scene.saveLoad.listOfSaves.saves);
		Assert.Equal ("second", app.scene.saveLoad.listOfSaves.saves [0].saveDescription);
	}

	[Fact]
	public void helpOffclickAndQuit () {
		App app = new App ();
		app.run ("help");
		Assert.Contains ("help shown", app.shown ("key") [0]);
		Transform tutorial = app.scene.tutorial.transform;
		// Help makes the tutorial the last sibling under its parent.
		Assert.Equal (tutorial.parent.childCount - 1, tutorial.GetSiblingIndex ());
		app.run ("drag 0 0", "timesig 34", "key 2");
		// This opens a chord's extra-notes drop-down, slot 2's delete panel and the note length
		// picker, after the time signature and key commands. A single offclick must then close all
		// of them and return each moved object to its own parent.
		app.manager.allSlots [0].getAttatchedChord ().additionalNotesDropDown ();
		app.manager.allSlots [2].deleteClick ();
		app.manager.allNoteLengths [1].click ();
		app.run ("offclick");
		Assert.False (app.manager.notePickLength.GetBool ("isDisplayed"));
		Assert.False (app.manager.deleteOffClickPanel.activeSelf);
		Assert.False (app.manager.allSlots [0].additionalNotesDropDownOn);
		Assert.Same (app.manager.allSlots [0].transform.parent, app.manager.allSlots [0].additionalNotesDropDown.transform.parent);
		Assert.Same (app.manager.slotsParent.transform.GetChild (2), app.manager.deleteObjects [2].transform.parent);
		Assert.NotSame (app.manager.transform, app.manager.keyScript.timeSigDropDown.parent);
		Assert.NotSame (app.manager.transform, app.manager.timeSigScript.timeSigDropDown.parent);
		app.run ("quit");
		// In this engine, quit only sets Engine.quitCalled, which the test reads.
		Assert.True (Engine.quitCalled);
	}
}
