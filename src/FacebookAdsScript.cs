using System;
using UnityEngine;
using AlneZo;
using FacebookAds;

/// <summary>
/// Facebook interstitial, used instead of AdMob when the settings give Facebook priority. Attached
/// to the Global object.
/// </summary>
public class FacebookAdsScript : MonoBehaviour
{
	public static FacebookAdsScript Instance;
	// Set by PhoenixAPI from KIsFbPriority and KIsFbTesting.
	public static bool IsFbPriority = false;
	public static bool IsFbTesting = false;
	private FacebookInterstitial interstitial;

	void Awake ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	// Loads a fresh interstitial and shows it as soon as it arrives.
	public void RequestInterstitial ()
	{
		if (interstitial != null) {
			interstitial.Dispose ();
		}
		interstitial = new FacebookInterstitial (DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KFbInterstrialId));
		interstitial.OnLoaded += HandleInterstitialLoaded;
		interstitial.OnFailed += HandleInterstitialFailed;
		interstitial.OnClosed += HandleInterstitialClosed;
		interstitial.Load ();
	}

	// No Facebook banner is ever shown, so there is none to destroy.
	public void DestroyBannerAd ()
	{
	}

	void HandleInterstitialLoaded ()
	{
		interstitial.Show ();
	}

	void HandleInterstitialFailed ()
	{
		// As GoogleAdsScript: the retry waits a full InterstitialInterval.
		PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
		PhoenixAds.Instance.WaitForInterstitialAds ();
	}

	void HandleInterstitialClosed ()
	{
		PhoenixAds.Instance.InterstitialAdsClose ();
	}
}
