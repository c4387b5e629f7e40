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
		m.setTimeSig (68);
		Assert.Equal (34, m.getIntTimeSig ());
	}
}
