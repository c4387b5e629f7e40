/*
 * Initializes Unity Ads on Android or iOS and shows an ad only while the saved adsOn flag is set,
 * pausing game time until the ad ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
	public static AdManager adManager;
	public bool adsOn;

	void Start ()
	{
		if (!adManager) 
		{
			adManager = this;
			Debug.Log ("Ref set");
		} 

		adsOn = false;

		if (Application.platform == RuntimePlatform.Android)
		{
			Advertisement.Initialize("UNITY_ADS_ANDROID_GAME_ID");		
			print ("Android");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Advertisement.Initialize("UNITY_ADS_IOS_GAME_ID");
			print ("Ifone");

		}



	}

	public void showAd()
	{
		adsOn = SaveLoad.saveLoadScript.listOfSaves.adsOn;

		if (!adsOn) {
			return;
		}
		else if (Advertisement.IsReady()) {
			Advertisement.Show ();
			StartCoroutine (WaitForAd ());
		} 
	}

	IEnumerator WaitForAd()
	{
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;

		// The first yield gives the ad a frame to start showing before isShowing is polled; after
		// the loop the saved time scale is restored.
		yield return null;

		while (Advertisement.isShowing)
			yield return null;

		Time.timeScale = currentTimeScale;
	}
}
