using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SavedChordProgression {//this contains all the saves entered while playing
	/// <summary>
	/// Initialised here so a fresh object starts with an empty list, not null.
	/// </summary>
	public List<SaveIcon> saves = new List<SaveIcon>();
	public bool adsOn { get; set; }
}
