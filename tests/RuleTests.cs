/*
 * Checks single rules, on either a bare Manager added to a new GameObject or a full App. The rules
 * are: beat counts by denominator, time signature codes, where playback stops, how a binned chord
 * is saved, and how notes wrap an octave.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static references, so no test runs beside another.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class RuleTests {
	static Manager manager () {
		return new GameObject ("Manager").AddComponent<Manager> ();
	}

	[Fact]
	public void beatsFollowTheDenominator () {
		Manager m = manager ();
		m.timeSigDenominator = noteLength.quarter;
		// A dotted quarter is 1.5 beats when a quarter is the beat, but 0.75 beats when a half is.
		// none counts as 0 beats.
		Assert.Equal (1.5f, m.numberOfBeats (noteLength.quarterDotted));
		Assert.Equal (0f, m.numberOfBeats (noteLength.none));
		m.timeSigDenominator = noteLength.half;
		Assert.Equal (0.75f, m.numberOfBeats (noteLength.quarterDotted));
	}

	[Fact]
	public void timeSignatureCodesRoundTrip () {
		Manager m = manager ();
		foreach (int code in new[] { 44, 34, 32, 22 }) {
			m.setTimeSig (code);
			Assert.Equal (code, m.getIntTimeSig ());
		}
		m.setTimeSig (34);
		// An unknown code such as 68 leaves the earlier 34 in place.
		m.setTimeSig (68);
		Assert.Equal (34, m.getIntTimeSig ());
	}

	[Fact]
	public void playbackStopsAtTheFirstSlotLackingAChordOrALength () {
		App app = new App ();
		string[] firstOnly = { "0 barClick", "0 C3", "0 E3", "0 G3", "0.5 click" };
		// Slot 1 has a length but no chord, so playback ends after slot 0 and slot 2 never sounds.
		string written = app.run ("drag 0 0", "length 0 half", "length 1 half", "drag 4 2", "length 2 half", "play", "wait 3");
		Assert.Equal (firstOnly, App.sounds (written).OrderBy (sound => sound));
		// This time slot 1 gets a chord but loses its length, and the result is the same.
		written = app.run ("drag 5 1", "length 1 none", "play", "wait 3");
		Assert.Equal (firstOnly, App.sounds (written).OrderBy (sound => sound));
	}

	[Fact]
	public void binnedChordIsSavedAsEmptyAndLoadsBackEmpty () {
		App app = new App ();
		app.run ("drag 0 0", "drag 4 1", "bin 0", "save binned");
		// A slot emptied by the bin is saved with chordIndex -1.
		Assert.Equal (-1, app.scene.saveLoad.listOfSaves.saves [0].getSlotChild (0).chordIndex);
		app.run ("clear", "load 0");
		Assert.Equal (new[] { "slot 0: empty, none (image none)", "slot 1: V (4), none (image none): G3 B3 D4" }, app.shown ("slot").Take (2));
	}

	[Fact]
	public void notesWrapAnOctavePastTheSeventhDegree () {
		App app = new App ();
		// Chord VII in C is B D F, and its ninth, C, lands at C5, above the F4.
		app.run ("drag 6 0", "ninth 0");
		Assert.EndsWith ("VII (6), none (image none), 9th: B3 D4 F4 C5", app.shown ("slot 0") [0]);
	}
}
