using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SaveIcon{//contains the info about icon that needs to be saved, and can the be put inside the savedChordProgression below
	List<SaveLength> slotNoteValues = new List<SaveLength>();//this is private and need to be called from the load file below so its proper
	List<SaveChord> slotChildren = new List<SaveChord> ();
	public int saveIndex{ get; set; }//use auto properties to get rid of the old way get and setter methods
	public int day{ get; set; }
	public int month{ get; set; }
	public int year{ get; set; }
	public int hour{ get; set; }
	public int minute{ get; set; }
	public string saveDescription{ get; set; }
	public int bpm{ get; set; }
	/// <summary>
	/// Semitones above C, as used by Manager.setKey.
	/// </summary>
	public int keyIndex{ get; set; }//start index
	/// <summary>
	/// Uses the 44 / 34 / 32 / 22 codes from Manager.getIntTimeSig.
	/// </summary>
	public int intTimeSig{ get; set; }
	public void setDate(int dayIn, int monthIn, int yearIn){//manually set date and time assuming its an awake classified as save state
		day = dayIn;
		month = monthIn;
		year = yearIn;//may not need year but include it just in case
	}
	public void setTime(int hourIn, int minIn){//time might not be needed but could put in to go with save icon and order by recency or something
		hour = hourIn;
		minute = minIn;
	}
	/// <summary>
	/// Counts slot lengths, so a progression is as long as its note-value list.
	/// </summary>
	public int getListLength(){//gets the number of chords that there are in the saveIcon
		return slotNoteValues.Count;
	}
	public SaveChord getSlotChild(int index){//getters and setters. Use these and not the properties like the ones above
		return slotChildren [index];
	}
	public SaveLength getNoteValue(int index){
		return slotNoteValues [index];
	}
	public void addSlotChild(SaveChord input){
		slotChildren.Add (input);
	}
	public void addSlotNoteValue(SaveLength input){
		slotNoteValues.Add (input);
	}
}
[Serializable]
public class SaveChord{
	public int chordIndex;//id in correct order, additional notes will be recalculated at time of load
	public bool seventh;
	public bool ninth;
}
[Serializable]
public class SaveLength{
	/// <summary>
	/// Index into Manager.noteEnum and Manager.noteImages.
	/// </summary>
	public int saveNoteLength;
}
