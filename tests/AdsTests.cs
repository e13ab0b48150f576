/*
 * Exercises the ad flow through the game's own scenes: each test sets PlayerManagment fields or
 * stored data, drives the game with Run commands, and checks panels, ad objects on screen and the
 * Debug log. Stored times are DateTime tick strings, so Ago builds past moments by subtracting
 * hours from now. The helpers build on one another: AdInReady backdates the last interstitial and
 * moves to ReadyScene, IntervalPassed backdates it again while a wait runs, and Reload feeds new
 * settings from a temporary JSON file. Debug.Logged is cleared before steps whose log lines alone
 * are checked.
 */
using System;
using System.IO;
using Billing;
using FacebookAds;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using Key = PhoenixDatabaseKey.DatabaseKey;

public class AdsTests : GameTest
{
	/// <summary>
	/// The menu's next-button path to ReadyScene, the scene change after which the interstitial is
	/// expected.
	/// </summary>
	const string ToReady = "call UIMenuHandler NextButtonClick ReadyScene";
	const string Market = "com.market.app";

	/// <summary>
	/// Example: Ago(24) is the tick count of this moment yesterday, as a decimal string; the
	/// Facebook test parses such a string back with long.Parse.
	/// </summary>
	static string Ago (double hours) => DateTime.Now.AddHours (-hours).Ticks.ToString ();

	static bool Panel (string name) => Find (name).activeSelf;

	/// <summary>The interval has passed; a scene change to ReadyScene shows the interstitial.</summary>
	static void AdInReady ()
	{
		SkipUpdate ();
		// One hour back puts the last interstitial outside the configured interval, and the wait
		// of 3 leaves time for the page delay.
		PlayerManagment.GameInterstitialTime = Ago (1);
		Run (ToReady, "wait 3");
	}

	/// <summary>The interval has passed; the running wait polls again.</summary>
	static void IntervalPassed ()
	{
		// Backdated again because a close or a failed load restarts the wait from now; the wait of
		// 2 lets the running poll see the new time.
		PlayerManagment.GameInterstitialTime = Ago (1);
		Run ("wait 2");
	}

	/// <summary>Loads SplashScene again with the settings not yet loaded, from a data file of the test's own.</summary>
	static void Reload (string json)
	{
		// Cleared so that the splash scene fetches the settings again instead of keeping the ones
		// already loaded.
		PlayerManagment.IsAPILoad = false;
		string file = Path.Combine (Path.GetTempPath (), "ads-test-api.json");
		File.WriteAllText (file, json);
		PlayerManagment.OurAPIGetLink = new Uri (file).AbsoluteUri;
		Run ("load SplashScene", "frames 2");
	}

	[Fact]
	public void SettingsLoad_ServerValuesReachFieldsAndPrefs ()
	{
		Assert.True (PlayerManagment.IsAPILoad);
		Assert.Equal ("10", PlayerManagment.InterstitialInterval);
		Assert.Equal ("1", PlayerManagment.PageInterstitialDelay);
		Assert.Equal ("https://play.example.com/store/apps/developer?id=Example+Studio", PlayerManagment.PlayStoreHomepage);
		Assert.Equal ("10", DatabaseScript.GetData (Key.KInterstitialInterval));
		// Each server value lands both in a field and in DatabaseScript storage as the same
		// string.
		Assert.Equal ("YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID", DatabaseScript.GetData (Key.KFbInterstrialId));
	}

	[Fact]
	public void SettingsLoad_BoolsFromOneOrTrue_UnknownKeysSkipped ()
	{
		// Both accepted spellings of true, "1" and "True", appear here; the unknown key is not
		// stored in PlayerPrefs.
		Reload ("{\"KIsFbPriority\":\"1\",\"KIsFbTesting\":\"True\",\"KVersionAndroid\":\"2.0\",\"KNoSuchKey\":\"x\"}");
		Assert.True (FacebookAdsScript.IsFbPriority);
		Assert.True (FacebookAdsScript.IsFbTesting);
		Assert.Equal ("2.0", PlayerManagment.VersionAndroid);
		Assert.Equal ("", PlayerPrefs.GetString ("KNoSuchKey"));
	}

	[Fact]
	public void SettingsLoad_OfflineLoadsNothingAndShowsNoBanner ()
	{
		// The file holds 5, not 45, so a load that happened anyway would show up here.
		PlayerManagment.InterstitialInterval = "45";
		Debug.Logged.Clear ();
		Run ("offline");
		Reload ("{\"KInterstitialInterval\":\"5\"}");
		Assert.False (PlayerManagment.IsAPILoad);
		Assert.Equal ("45", PlayerManagment.InterstitialInterval);
		// Storage still holds the earlier 10, so nothing was written while offline.
		Assert.Equal ("10", DatabaseScript.GetData (Key.KInterstitialInterval));
		Assert.False (Logged ("banner ad shown"));
	}

	[Fact]
	public void Banner_TopOnSplash ()
	{
		// The splash banner is a 320x50 banner at the top; the log line also names the ad unit.
		Assert.True (Logged ("banner ad shown: ca-app-pub-3940256099942544/6300978111 320x50 Top"));
	}

	[Theory]
	[InlineData ("ReadyScene", "Bottom")]
	[InlineData ("SpaScene", null)]
	[InlineData ("MakeUpScene", null)]
	[InlineData ("DressUpScene", null)]
	public void Banner_ByScene (string scene, string position)
	{
		SkipUpdate ();
		Debug.Logged.Clear ();
		Run ("call UIMenuHandler NextButtonClick " + scene);
		Assert.True (Logged ("banner ad destroyed"));
		// A null position means no banner in that scene; only ReadyScene shows one, at the bottom,
		// though every change destroys the old one first.
		Assert.Equal (position != null, Logged ("banner ad shown"));
		if (position != null)
			Assert.True (Logged ("320x50 " + position));
	}

	[Fact]
	public void Interstitial_IntervalNotPassed_NoAd ()
	{
		SkipUpdate ();
		// Without backdating, the last interstitial time is recent, so no ad appears even after a
		// wait of 3.
		Run (ToReady, "wait 3");
		Assert.Null (InterstitialAd.OnScreen);
		Assert.False (Logged ("interstitial ad shown"));
	}

	[Fact]
	public void Interstitial_IntervalPassed_ShowsAfterPageDelayOnSceneChange ()
	{
		SkipUpdate ();
		// Worked timing: with a page delay of 3, nothing shows 2 after the scene change, but by 4
		// the interstitial is up.
		PlayerManagment.PageInterstitialDelay = "3";
		PlayerManagment.GameInterstitialTime = Ago (1);
		Run (ToReady, "wait 2");
		Assert.Null (InterstitialAd.OnScreen);
		Run ("wait 2");
		Assert.NotNull (InterstitialAd.OnScreen);
	}

	[Theory]
	[InlineData ("1", false)]
	[InlineData ("0", true)]
	public void AdClose_CountsAndOffersAdBlockBySkipSetting (string skip, bool offerOnSecondClose)
	{
		// Both rows offer the ad-block panel after the first close; the skip setting decides only
		// the second close, where "1" skips the offer and "0" shows it again.
		PlayerManagment.InterCloseSkipPopUp = skip;
		AdInReady ();
		Run ("ad close");
		Assert.Equal (1, PlayerManagment.InterstitialCounter);
		Assert.True (Panel ("PhoenixAdblockPanel"));
		Run ("call PhoenixAdblock CloseAdblockPopUp");
		Assert.False (Panel ("PhoenixAdblockPanel"));
		IntervalPassed ();
		Assert.NotNull (InterstitialAd.OnScreen);
		Run ("ad close");
		Assert.Equal (2, PlayerManagment.InterstitialCounter);
		Assert.Equal (offerOnSecondClose, Panel ("PhoenixAdblockPanel"));
	}

	[Fact]
	public void AdBlockOffer_WaitsForInstallAge_CycleResumes ()
	{
		// With a 900 threshold, the ad-block offer is held back after the close, yet the
		// interstitial cycle still goes on.
		PlayerManagment.RemoveAdsPopupShowInSec = "900";
		AdInReady ();
		Run ("ad close");
		Assert.False (Panel ("PhoenixAdblockPanel"));
		IntervalPassed ();
		Assert.NotNull (InterstitialAd.OnScreen);
	}

	[Fact]
	public void AdClick_StartsAdBlockPeriodWithoutBanner ()
	{
		AdInReady ();
		Debug.Logged.Clear ();
		Run ("ad click");
		Assert.True (Panel ("PhoenixAdblockActivatedPanel"));
		Assert.True (Logged ("banner ad destroyed"));
		// A non-empty stored time marks the ad-block period, and a click does not raise the close
		// counter.
		Assert.NotEqual ("", DatabaseScript.GetData (Key.KPhoenixAdsBlockTime));
		Assert.Equal (0, PlayerManagment.InterstitialCounter);
		// Later scenes, ReadyScene included, show no banner while the period runs.
		Run ("load SpaScene", "load ReadyScene");
		Assert.False (Logged ("banner ad shown"));
	}

	[Fact]
	public void AdClickPopUp_CloseHidesItAndRestartsTheWait ()
	{
		AdInReady ();
		Run ("ad click", "call PhoenixAdblockActivated CloseAdblockPopUp");
		Assert.False (Panel ("PhoenixAdblockActivatedPanel"));
		// The block time is moved an hour back before the next interval passes; an interstitial
		// then shows again.
		DatabaseScript.SetData (Key.KPhoenixAdsBlockTime, Ago (1), true);
		IntervalPassed ();
		Assert.NotNull (InterstitialAd.OnScreen);
	}

	[Fact]
	public void FacebookInterstitial_CloseCountsAndFailedLoadRestartsTheWait ()
	{
		FacebookAdsScript.IsFbPriority = true;
		AdInReady ();
		Run ("ad close");
		Assert.Equal (1, PlayerManagment.InterstitialCounter);
		Assert.True (Panel ("PhoenixAdblockPanel"));
		// Going offline before closing the pop-up makes the next Facebook load fail.
		Run ("offline", "call PhoenixAdblock CloseAdblockPopUp");
		IntervalPassed ();
		// The failed load resets the last interstitial time to now, so it falls within the last
		// minute rather than an hour back.
		Assert.True (new DateTime (long.Parse (PlayerManagment.GameInterstitialTime)) > DateTime.Now.AddMinutes (-1));
		Run ("online");
		IntervalPassed ();
		Assert.NotNull (FacebookInterstitial.OnScreen);
	}

	[Fact]
	public void AdBlockPeriodOver_ClearsStoredTimeAndBannerReturns ()
	{
		SkipUpdate ();
		// A block time 24 hours old counts as expired: loading a scene clears the stored time to
		// an empty string and brings the banner back.
		DatabaseScript.SetData (Key.KPhoenixAdsBlockTime, Ago (24), true);
		Debug.Logged.Clear ();
		Run ("load ReadyScene");
		Assert.True (Logged ("banner ad shown"));
		Assert.Equal ("", DatabaseScript.GetData (Key.KPhoenixAdsBlockTime));
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void RemoveAdsPurchase_OnlyPaidTurnsAdsOff (bool paid)
	{
		SkipUpdate ();
		BillingStore.AnswerPaidForTests (paid);
		Debug.Logged.Clear ();
		Run ("call PhoenixAdblock BuyRemoveAds");
		Assert.True (Logged ("purchase com.examplestudio.amazonprincessparty.activetadblock: " + (paid ? "paid" : "unpaid")));
		Assert.Equal (!paid, PlayerManagment.IsAdsShow);
		// A paid purchase stores "false" under KIsAdsShow; an unpaid one writes nothing, so the
		// value stays empty.
		Assert.Equal (paid ? "false" : "", DatabaseScript.GetData (Key.KIsAdsShow));
		Assert.Equal (paid, Logged ("banner ad destroyed"));
		Debug.Logged.Clear ();
		Run ("load ReadyScene");
		Assert.Equal (!paid, Logged ("banner ad shown"));
	}

	/// <summary>
	/// Priority is on in every row: Facebook serves unless testing is on and the market app is
	/// installed, in which case the Google interstitial shows.
	/// </summary>
	[Theory]
	[InlineData (true, false, false, true)]
	[InlineData (true, true, false, true)]
	[InlineData (true, true, true, false)]
	public void FacebookPriority_RoutesInterstitial (bool priority, bool testing, bool marketInstalled, bool facebook)
	{
		FacebookAdsScript.IsFbPriority = priority;
		FacebookAdsScript.IsFbTesting = testing;
		DatabaseScript.SetData (Key.KMarketBundleID, Market, true);
		if (marketInstalled)
			Run ("install " + Market);
		AdInReady ();
		Assert.Equal (facebook, FacebookInterstitial.OnScreen != null);
		Assert.Equal (!facebook, InterstitialAd.OnScreen != null);
	}

	/// <summary>
	/// Rows: today with a count of "1" gives the OneImp pop-up and no ad-block offer; today with
	/// "0" gives SuccessImp plus the offer; yesterday's date gives no pop-up but does give the
	/// offer.
	/// </summary>
	[Theory]
	[InlineData (0, "1", "OneImp", false)]
	[InlineData (0, "0", "SuccessImp", true)]
	[InlineData (-1, "0", null, true)]
	public void MarketingUser_ImpressionPopUpOnTaskDay (int dayOffset, string interCount, string popUp, bool adBlockOffer)
	{
		MarketAdClosed (dayOffset, interCount);
		Assert.Equal (popUp != null, Panel ("GameCustomPopupPanel"));
		if (popUp != null)
			Assert.Equal (popUp, CustomPopUpScript.CustomPopUpButtonClickEvent);
		Assert.Equal (adBlockOffer, Panel ("PhoenixAdblockPanel"));
	}

	[Fact]
	public void MarketingUser_ImpressionButtonResumesWait ()
	{
		MarketAdClosed (0, "1");
		Run ("call CustomPopUpScript CustomPopUpButtonClick 0");
		IntervalPassed ();
		Assert.NotNull (InterstitialAd.OnScreen);
	}

	/// <summary>
	/// Sets up a user with the market app installed, stores the task count and date, then shows and
	/// closes an interstitial in ReadyScene.
	/// </summary>
	static void MarketAdClosed (int dayOffset, string interCount)
	{
		DatabaseScript.SetData (Key.KMarketBundleID, Market, true);
		DatabaseScript.SetData (Key.KMarketInterCnt, interCount, true);
		// The date is written in dd-MM-yyyy form; a day offset of -1 makes it yesterday's.
		PlayerPrefs.SetString ("KMTodayAPI", DateTime.Now.AddDays (dayOffset).ToString ("dd-MM-yyyy"));
		Run ("install " + Market);
		AdInReady ();
		Run ("ad close");
	}

	/// <summary>
	/// With a 900 threshold, an app installed just now gets no interstitial, one installed an hour
	/// ago does, and a market user gets one whatever the install age.
	/// </summary>
	[Theory]
	[InlineData (0, false, false)]
	[InlineData (1, false, true)]
	[InlineData (0, true, true)]
	public void InterstitialMinimumInstallAge (double installedHoursAgo, bool marketUser, bool shown)
	{
		PlayerManagment.MinimumInterstitialShowInSec = "900";
		DatabaseScript.SetData (Key.KAppInstalledTime, Ago (installedHoursAgo), true);
		if (marketUser) {
			DatabaseScript.SetData (Key.KMarketBundleID, Market, true);
			Run ("install " + Market);
		}
		AdInReady ();
		Assert.Equal (shown, InterstitialAd.OnScreen != null);
	}
}
