/*
 * Opens the time signature drop-down by showing Manager's off-click panel and moving the drop-down
 * under the first chord's non-mask parent; setOriginalParent moves it back under this selector's
 * parent, and setImage copies a chosen sprite into the displayed signature.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeSigSelecter : MonoBehaviour {

	public Transform originalParent;
	public Transform timeSigDropDown;
	public Image signatureImage;
	// Use this for initialization
	void Start () {
		originalParent = transform.parent;
	}
	
	public void selectClick () {
        Manager.theManager.deleteOffClickPanel.SetActive(true);
        timeSigDropDown.SetParent (Manager.theManager.allDragObjects [0].getNonMaskParentTransform ());
    }

	public void setOriginalParent () {
		timeSigDropDown.SetParent (originalParent);
	}

	public void setImage (Image input) {
		signatureImage.sprite = input.sprite;
	}
}
