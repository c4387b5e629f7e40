using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Calls for UI events, such as setting animator bools or showing objects.
/// </summary>
public class UIScript : MonoBehaviour {
	//animator must be assigned, and it works through a bool that can be one of two transitions.
	public static UIScript theUIScript;

	// Use this for initialization
	void Start () {
		if (!theUIScript) {
			theUIScript = this;
		}
	}

	public void disableBoolAnimator (Animator anim) {
		// The animator must have an "isDisplayed" bool parameter.
		anim.SetBool ("isDisplayed", false);
	}

	public void enableBoolAnimator (Animator anim) {
		anim.SetBool ("isDisplayed", true);
	}

	public void disableButtonsBool (Animator anim) {
		// The animator must have a "Buttons" bool parameter.
		anim.SetBool ("Buttons", false);
	}

	public void enableButtonsBool (Animator anim) {
		anim.SetBool ("Buttons", true);
	}

	public void exitGame () {
		Application.Quit();
	}

	public void enableObject (GameObject input) {
		input.SetActive (true);
	}

	public void disableObject (GameObject input) {
		input.SetActive (false);
	}
}
