/*
 * Checks the ad and purchase flow through the Advertisements and Purchasing types. An ad stops the
 * clock until the next show. A purchase is answered unpaid unless answerPaidOnceInTest is called
 * first. A paid answer turns ads off in the saved list, so the setting survives a restart. The
 * tests also check restore by platform, the saved entries' button panels, and setting the key by
 * enum.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Ads until the "remove ads" purchase, the saved list's buttons and the key set by enum.
/// </summary>
public class PurchaseTests {
	[Fact]
	public void adShowsAndStopsTimeUntilAdsAreBought () {
		App app = new App ();
		app.scene.adManager.showAd ();
		Assert.True (Advertisement.isShowing);
		// A timeScale of 0 makes Time.deltaTime 0, so nothing advances until show brings it back
		// to 1.
		Assert.Equal (0f, Time.timeScale);
		app.run ("show");
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("an ad is shown", app.run ("ad"));
		UnityPurchasing.answerPaidOnceInTest ();
		app.run ("buy");
		Assert.DoesNotContain ("an ad is shown", app.run ("ad"));
	}

	[Fact]
	public void buyIsAnsweredUnpaidUnlessPaidAndThenNotAskedAgain () {
		App app = new App ();
		Assert.Contains ("OnPurchaseFailed", app.run ("buy"));
		Assert.True (app.scene.saveLoad.listOfSaves.adsOn);
		app.run ("save kept");
		app.start ();
		Assert.True (app.scene.saveLoad.listOfSaves.adsOn);
		UnityPurchasing.answerPaidOnceInTest ();
		Assert.Contains ("NO ADS Bought", app.run ("buy"));
		Assert.False (app.scene.adManager.adsOn);
		app.start ();
		Assert.False (app.scene.saveLoad.listOfSaves.adsOn);
		Assert.DoesNotContain ("an ad is shown", app.run ("ad"));
		// Once ads are paid for, buy no longer reaches the store.
		Assert.DoesNotContain ("store:", app.run ("buy"));
	}

	[Fact]
	public void restoreAsksTheStoreOnlyOnApplePlatforms () {
		App app = new App ();
		Assert.Contains ("Not supported on this platform. Current = Android", app.run ("restore"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		// Restore reaches the store only after the platform is set to IPhonePlayer. On Android it
		// is refused.
		Assert.Contains ("RestorePurchases continuing: False", app.run ("restore"));
	}

	[Fact]
	public void openingAnEntrysButtonsClosesThoseOfAnEntryReadAtStart () {
		App app = new App ();
		app.run ("save first", "save second");
		app.start ();
		app.run ("load 0", "load 1");
		SaveButtonsClick first = app.scene.saveLoad.saveParent.transform.GetChild (0).GetComponentInChildren<SaveButtonsClick> ();
		// Opening the second entry's buttons must close those of the first entry, which was read
		// at start, and put its buttons back under it.
		Assert.False (first.buttonsShow);
		Assert.Same (first.transform, first.buttons.parent);
	}

	[Fact]
	public void keySetByEnumBringsTheChordsBackToC () {
		App app = new App ();
		app.run ("drag 0 0", "key 2");
		// updateStartingIndex is called after changeCurrentKey, and the slot is then expected back
		// at C E G.
		app.manager.changeCurrentKey (key.c);
		app.manager.updateStartingIndex ();
		Assert.EndsWith (": C3 E3 G3", app.shown ("slot 0") [0]);
	}
}
