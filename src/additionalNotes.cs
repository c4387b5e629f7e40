/*
 * Per-slot menu for adding a seventh or ninth to the chord in its slot. seventhOn and ninthOn find
 * the DragDrop under slot, toggle that extension, flip the matching tick, have Manager recompute
 * chord notes, return the menu to the parent captured at Start and close all drop-downs. dropDown
 * raises Manager's off-click panel and registers this menu as live, and Update reports each frame
 * whether slot has any child.
 */
using UnityEngine;

public class additionalNotes : MonoBehaviour {

	public bool attatchedToSlot;
	public GameObject slot;

	public GameObject seventhTick;
	public GameObject ninthTick;

	private Transform originalParent;

	// Use this for initialization
	void Start () {
		attatchedToSlot = false;
		originalParent = transform.parent;
	}
	
	// Update is called once per frame
	void Update () {
		if (slot.transform.childCount > 0) {
			attatchedToSlot = true;
		} else {
			attatchedToSlot = false;
		}
	}

	public void dropDownUp () {
		Manager.theManager.allDropDownsOff ();
	}

	public void seventhOn () {
		DragDrop drag = slot.transform.GetComponentInChildren<DragDrop> ();
		Manager.theManager.deleteOffClickPanel.SetActive (false);
		drag.setSeventh ();
		seventhTick.SetActive (!seventhTick.activeSelf);
		Manager.theManager.updateChordNotes ();
		Manager.theManager.deleteOffClickPanel.SetActive (false);
		transform.SetParent (originalParent);
		dropDownUp ();
	}

	public void ninthOn () {
		DragDrop drag = slot.transform.GetComponentInChildren<DragDrop> ();
		Manager.theManager.deleteOffClickPanel.SetActive (false);
		drag.setNinth ();
		ninthTick.SetActive (!ninthTick.activeSelf);
		Manager.theManager.updateChordNotes ();
		Manager.theManager.deleteOffClickPanel.SetActive (false);
		transform.SetParent (originalParent);
		dropDownUp ();
	}

	public void seventhTickActive () {
		seventhTick.SetActive (true);
	}

	public void ninthTickActive () {
		ninthTick.SetActive (true);
	}

	public void dropDown () {
		// As last sibling the panel is drawn after its siblings.
		Manager.theManager.deleteOffClickPanel.transform.SetAsLastSibling ();
		Manager.theManager.deleteOffClickPanel.SetActive (true);
		Manager.theManager.setLiveAdditionalNotes (this);
	}

	public void setOriginalParent () {
		transform.SetParent (originalParent);
	}

}
