/*
 * Animates a slider from 0 to 1 between two times set by moveSlider, holding at 1 afterwards,
 * until it is reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChordSlider : MonoBehaviour {

	public Slider thisSlider;

	private float startTime;
	private float endTime;

	private bool slide;


	
	// Update is called once per frame
	void Update () {

		if (slide) {

			// Fraction of the interval elapsed: start 2, end 6 and now 4 give 0.5; past the end it
			// exceeds 1 and is held at 1.
			float currentTime = (Time.time - startTime) / (endTime - startTime);


			if (currentTime < 1)
				thisSlider.value = currentTime;
			else {
				thisSlider.value = 1;
			}
		}

	
	}

	public void moveSlider(float startTimeIn, float endTimeIn)
	{

		startTime = startTimeIn;
		endTime = endTimeIn;

		slide = true;
	}

	public void resetSliderPosition()
	{
		slide = false;
		thisSlider.value = 0;

	}

	public void setSlideTo(bool input)
	{
		slide = input;
	}
}
