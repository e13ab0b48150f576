/*
 * Holds the Google Mobile Ads banner and interstitial in static members. SDK event handlers only
 * set static flags, and Update turns them into actions on the next frame. Those actions show a
 * loaded interstitial, resume PhoenixAds polling after a failure, and report closes and clicks
 * back to PhoenixAds, gated by marketing task counters. A banner click that leaves the app sets
 * the same flags as an interstitial click, so both go through one path.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using AlneZo;

public class GoogleAdsScript : MonoBehaviour
{
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
	/// <summary>
	/// Set by event handlers, then read and cleared in Update.
	/// </summary>
	private static bool isAdMobInterstitialClosed = false;
	private static bool isAdMobInterstitialLoaded = false;
	private static bool isAdMobInterstitialFailed = false;
	public static bool isAdMobInterstitialClick = false;

	// Returns an ad request with custom ad targeting.
	public static AdRequest CreateAdRequest ()
	{
		// Test mode registers the simulator and a test device and adds fixed targeting; live mode
		// sends a plain request.
		if (PhoenixAds.Instance.IsTest) {
			return new AdRequest.Builder ()
				.AddTestDevice (AdRequest.TestDeviceSimulator)
				.AddTestDevice ("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword ("game")
				.SetGender (Gender.Male)
				.SetBirthday (new DateTime (1985, 1, 1))
				.TagForChildDirectedTreatment (false)
				.AddExtra ("color_bg", "9B30FF")
				.Build ();
		} else {
			return new AdRequest.Builder ().Build ();
		}
	}

	void Update ()
	{
		// A loaded ad is shown on the frame after loading, not by the caller.
		if (isAdMobInterstitialLoaded) {
			isAdMobInterstitialLoaded = false;
			ShowInterstitialAds ();
		}
		// The failure handler has already reset the ad clock, so polling resumes with a full
		// interval.
		if (isAdMobInterstitialFailed) {
			isAdMobInterstitialFailed = false;
			AlneZo.PhoenixAds.Instance.WaitForInterstitialAds ();
		}
		// A click that also closed the ad hides the adblock panel and may start a block period.
		// Closed is cleared here so the close branch below does not run again for the same ad.
		if (isAdMobInterstitialClick) {
			if (isAdMobInterstitialClosed) {
				if (PhoenixAdblock.Instance.PhoenixAdblockPanel.activeSelf) {
					PhoenixAdblock.Instance.PhoenixAdblockPanel.SetActive (false);
				}
				isAdMobInterstitialClosed = false;
				// With the marketing app installed and a task available, the report waits on the
				// task counter. A count of "0" acts only when the stored task date in dd-MM-yyyy
				// equals today; other counts act once they reach MarketInterCount plus one, so
				// MarketInterCount 3 needs at least 4. Otherwise the report is immediate.
				if (MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID) && MarketingScript.TodayTaskAvailable) {
					string InterCounter = DatabaseScript.GetDataWithoutKey (MarketingScript.KInterstitialCount);
					if (InterCounter != string.Empty) {
						if (InterCounter == "0") {
							InterCounter = DatabaseScript.GetDataWithoutKey (MarketingScript.KMTodayAPI);
							if (InterCounter == (DateTime.Now.ToString ("dd-MM-yyyy"))) {
								AlneZo.PhoenixAds.Instance.InterstitialAdsClick ();
							}
						} else if (Convert.ToInt32 (InterCounter) >= (Convert.ToUInt32 (MarketingScript.MarketInterCount) + 1)) {
							AlneZo.PhoenixAds.Instance.InterstitialAdsClick ();
						}
					}
				} else {
					AlneZo.PhoenixAds.Instance.InterstitialAdsClick ();
				}
			}
			isAdMobInterstitialClick = false;
		}
		if (isAdMobInterstitialClosed) {
			if (MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID) && MarketingScript.TodayTaskAvailable) {
				// Uses the same counter gate as the click path, after recording an impression.
				MarketingScript.ImpressionShow ();
				string InterCounter = DatabaseScript.GetDataWithoutKey (MarketingScript.KInterstitialCount);
				if (InterCounter != string.Empty) {
					if (InterCounter == "0") {
						InterCounter = DatabaseScript.GetDataWithoutKey (MarketingScript.KMTodayAPI);
						if (InterCounter == (DateTime.Now.ToString ("dd-MM-yyyy"))) {
							AlneZo.PhoenixAds.Instance.InterstitialAdsClose ();
						}
					} else if (Convert.ToInt32 (InterCounter) >= (Convert.ToUInt32 (MarketingScript.MarketInterCount) + 1)) {
						AlneZo.PhoenixAds.Instance.InterstitialAdsClose ();
					}
				}
			} else {
				AlneZo.PhoenixAds.Instance.InterstitialAdsClose ();
			}
			isAdMobInterstitialClosed = false;
		}
	}

	public static void DestoryInterstitialAds ()
	{
		if (interstitial != null) {
			interstitial.Destroy ();
		}
	}

	public static void RequestInterstitial ()
	{
		// The previous interstitial is destroyed before a new one is built with fresh handlers.
		if (interstitial != null) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd (AlneZo.PhoenixAds.Instance.CurrentAdsId (AlneZo.PhoenixAds.AdsType.Interstitial));
		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.OnAdOpening += HandleInterstitialOpened;
		// Called when the ad is closed.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Loading is the only trigger for showing; HandleInterstitialLoaded flags the ad and Update
		// shows it on the next frame.
		interstitial.LoadAd (CreateAdRequest ());
	}

	public static void ShowInterstitialAds ()
	{
		// Does nothing if the ad has not loaded; ToolResetPosition runs before the ad is shown.
		if (interstitial.IsLoaded ()) {
			CommonScript.Instance.ToolResetPosition ();
			interstitial.Show ();
		}
	}

	public static void DestroyBannerAd ()
	{
		if (bannerView != null) {
			bannerView.Destroy ();
		}
	}

	public static void ShowBanner (GoogleMobileAds.Api.AdPosition pos)
	{
		// When offline, any current banner stays; otherwise the old one is destroyed before the
		// new one is built.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			return;
		}
		if (bannerView != null) {
			bannerView.Destroy ();
		}
		// Create a 320x50 banner at the given position.
		bannerView = new BannerView (AlneZo.PhoenixAds.Instance.CurrentAdsId (AlneZo.PhoenixAds.AdsType.Banner), GoogleMobileAds.Api.AdSize.Banner, pos);

		// Called when an ad request has successfully loaded.
		bannerView.OnAdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.OnAdOpening += HandleAdOpened;
		// Called when the user returns from the app after an ad click.
		bannerView.OnAdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		bannerView.LoadAd (CreateAdRequest ());
	}

	public static void HandleAdLoaded (object sender, EventArgs args)
	{
		// The banner becomes visible only after it has loaded.
		bannerView.Show ();
	}

	public static void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
	}

	public static void HandleAdOpened (object sender, EventArgs args)
	{
	}

	public static void HandleAdClosed (object sender, EventArgs args)
	{
	}

	public static void HandleAdLeftApplication (object sender, EventArgs args)
	{
		// A banner click that leaves the app is treated as an interstitial click and close, so
		// Update handles it the same way.
		isAdMobInterstitialClosed = true;
		isAdMobInterstitialClick = true;
	}

	public static void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		Debug.LogError ("Google Load");
		isAdMobInterstitialLoaded = true;
	}

	public static void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.LogError ("Google Failed To Load");
		// Restarting the clock makes the next attempt wait a full interval.
		PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
		isAdMobInterstitialFailed = true;
	}

	public static void HandleInterstitialOpened (object sender, EventArgs args)
	{
	}

	public static void HandleInterstitialClosed (object sender, EventArgs args)
	{
		isAdMobInterstitialClosed = true;
	}

	public static void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		isAdMobInterstitialClick = true;
		isAdMobInterstitialClosed = true;
		MarketingScript.IsTaskErrorCorrection = true;
		// ImpressionUTC is stamped only when no impression is already flagged.
		if (!MarketingScript.IsImpression && MarketingScript.IsTaskErrorCorrection) {
			MarketingScript.ImpressionUTC = (DateTime.Now.Ticks).ToString ();
			MarketingScript.IsImpression = true;
		}
	}
}
