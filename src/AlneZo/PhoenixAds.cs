/*
 * Decides when and where ads appear and sends requests to the Google or Facebook ad scripts.
 * Banner placement is chosen from the active scene. Interstitials run on a one-second polling loop
 * (WaitForInterstitialAds), which waits until a set interval has passed since the last ad time,
 * kept as a tick string in PlayerManagment.GameInterstitialTime. Resuming the app or changing
 * scene goes through SceneChanged, which resets that clock and requests an ad after a delay.
 * Closing or clicking an interstitial either feeds back into the loop or starts a block period
 * stored through DatabaseScript, during which AdblockDeactived holds ads back.
 */
using System;
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

namespace AlneZo
{
	/// <summary>
	/// Works as one persistent object reached through Instance; GoogleAdsScript and
	/// CustomPopUpScript call into it from ad events and popup buttons.
	/// </summary>
	public class PhoenixAds : MonoBehaviour
	{
		/// <summary>
		/// Only Banner and Interstitial map to IDs in CurrentAdsId; Video and AppId get an empty
		/// string.
		/// </summary>
		public enum AdsType
		{
			Banner,
			Interstitial,
			Video,
			AppId,
		}

		// for admob test add 'true' in inspector..
		public bool IsTest = true;

		/// <summary>
		/// Set only by the first instance's Awake. GoogleAdsScript reads it for ad IDs and test
		/// mode, so it must be set before any ad request.
		/// </summary>
		public static PhoenixAds Instance;

		// return banner and interstitial id for platform wide
		public string CurrentAdsId (AdsType tp)
		{
			// Stays empty for any type other than Banner or Interstitial.
			string returnId = string.Empty;
			if (tp == AdsType.Banner) {
				if (Application.platform == RuntimePlatform.Android) {
					// IsTest picks the test unit ID over the live one for the same platform and ad
					// type.
					returnId = IsTest ? PlayerManagment.p_AdsAndroidTestBannerId : PlayerManagment.AdsAndroidBannerId;
				} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
					returnId = IsTest ? PlayerManagment.p_AdsiOSTestBannerId : PlayerManagment.AdsiOSBannerId;
				} else {
					// Any other platform, the editor included, uses the iOS IDs.
					returnId = IsTest ? PlayerManagment.p_AdsiOSTestBannerId : PlayerManagment.AdsiOSBannerId;
				}
			} else if (tp == AdsType.Interstitial) {
				if (Application.platform == RuntimePlatform.Android) {
					returnId = IsTest ? PlayerManagment.p_AdsAndroidTestInterstitialId : PlayerManagment.AdsAndroidInterstitialId;
				} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
					returnId = IsTest ? PlayerManagment.p_AdsiOSTestInterstitialId : PlayerManagment.AdsiOSInterstitialId;
				} else {
					returnId = IsTest ? PlayerManagment.p_AdsiOSTestInterstitialId : PlayerManagment.AdsiOSInterstitialId;
				}
			}
			return returnId;
		}

		// remove ads
		public void RemoveAds ()
		{
			// Destroys banners on both networks; interstitials are not touched.
			GoogleAdsScript.DestroyBannerAd ();
			FacebookAdsScript.Instance.DestroyBannerAd ();
		}

		// Change Google ads banner
		public void ChangeGoogleBannerAds (AdPosition bannerAdPosition)
		{
			// A banner is requested only when ads are on, banners are on and no block period is
			// running; otherwise the current banner stays as it is.
			if (PlayerManagment.IsAdsShow && !AdblockDeactived () && PlayerManagment.IsBannerShow) {
				GoogleAdsScript.ShowBanner (bannerAdPosition);
			}
		}

		// Show Banner and Scene wise Set position of banner...
		public void ShowBanner ()
		{
			// When Facebook has priority and is in testing mode, a banner appears only if the
			// marketing app is installed, and this path shows nothing otherwise. Every other case
			// goes to the Google banner.
			if (FacebookAdsScript.IsFbPriority) {
				if (FacebookAdsScript.IsFbTesting) {
					if (MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID)) {
						GoogleBannerAds ();
					} else {

					}
				} else {
					GoogleBannerAds ();
				}
			} else {
				GoogleBannerAds ();
			}
		}

		public void GoogleBannerAds ()
		{
			// Position depends on the active scene name; scenes not listed here leave the banner
			// unchanged.
			if (SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.SplashScene.ToString ()) {
				ChangeGoogleBannerAds (AdPosition.Top);
			} else if (SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.SceneSelection.ToString ()) {
				// A screen width of exactly 1536 pixels puts the banner at the top right; any
				// other width puts it at the bottom.
				if (Screen.currentResolution.width == 1536) {
					ChangeGoogleBannerAds (AdPosition.TopRight);
				} else {
					ChangeGoogleBannerAds (AdPosition.Bottom);			
				}
			} else if (SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.ReadyScene.ToString ()) {
				ChangeGoogleBannerAds (AdPosition.Bottom);
			} else if (SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.SpaScene.ToString () ||
			           SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.MakeUpScene.ToString () ||
			           SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.DressUpScene.ToString ()) {
				// The spa, make-up and dress-up scenes remove banners instead of showing one.
				RemoveAds ();
			}
		}

		void Awake ()
		{
			// The PlayerManagment flag is static, so later copies created by reloading a scene
			// neither overwrite Instance nor mark themselves persistent.
			if (!PlayerManagment.IsOneTimeAdsLoad) {
				Instance = this;
				DontDestroyOnLoad (gameObject);
				PlayerManagment.IsOneTimeAdsLoad = true;
			}
		}

		// Show Interstitial...
		public void ShowInterstitialAd ()
		{
			// Requests an interstitial at once with no interval check; the ad is shown after it
			// loads.
			RequestInterstitial ();
		}

		/// <summary>
		/// Each pass of the polling loop shows an ad, hands off to SceneChanged, or runs again one
		/// second later through Invoke. If the player or admin setting turns ads off, the loop
		/// stops without scheduling itself again. Example: with an interval of 40 and the last ad
		/// 30 s ago, 30 &gt; 40 is false, so isSceneChange is cleared and the check repeats in one
		/// second; at 41 s it goes ahead.
		/// </summary>
		public void WaitForInterstitialAds ()
		{
			if (PlayerManagment.IsAdsShow && PlayerManagment.IsAdminAdsShow) {
				if (InterstitialAdsMinmumTime () && !AdblockDeactived ()) {
					// An empty stored time is set to now, so the first wait is a full interval; an
					// empty interval defaults to 40 seconds.
					if (PlayerManagment.GameInterstitialTime == string.Empty) {
						PlayerManagment.GameInterstitialTime = DateTime.Now.Ticks.ToString ();
					}
					if (PlayerManagment.InterstitialInterval == string.Empty) {
						PlayerManagment.InterstitialInterval = "40";
					}
					DateTime previousTime = new DateTime (Convert.ToInt64 (PlayerManagment.GameInterstitialTime));
					if ((DateTime.Now.Subtract (previousTime)).TotalSeconds > Convert.ToDouble (PlayerManagment.InterstitialInterval)) {
						// On the splash scene an ad shows every time if the marketing app is
						// installed. Otherwise it shows only once, until a pass on another scene
						// clears isOneTimeSplashAdsShow, and the loop keeps polling each second
						// meanwhile.
						if (SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.SplashScene.ToString ()) {
							if (MarketingScript.MarketAppBundleID != string.Empty && MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID)) {
								PlayerManagment.isOneTimeSplashAdsShow = false;
								// When a resume flag is pending, control goes to SceneChanged,
								// which restarts the clock and delays the request, instead of
								// showing at once.
								if (!PlayerManagment.isSceneChange) {
									ShowInterstitialAd ();
								} else {
									PlayerManagment.isSceneChange = false;
									SceneChanged ();
								}
							} else if (!PlayerManagment.isOneTimeSplashAdsShow) {
								PlayerManagment.isOneTimeSplashAdsShow = true;
								if (!PlayerManagment.isSceneChange) {
									ShowInterstitialAd ();
								} else {
									PlayerManagment.isSceneChange = false;
									SceneChanged ();
								}
							} else {
								Invoke ("WaitForInterstitialAds", 1f);
							}
						} else {
							PlayerManagment.isOneTimeSplashAdsShow = false;
							if (!PlayerManagment.isSceneChange) {
								ShowInterstitialAd ();
							} else {
								PlayerManagment.isSceneChange = false;
								SceneChanged ();
							}
						}
					} else {
						PlayerManagment.isSceneChange = false;
						Invoke ("WaitForInterstitialAds", 1f);
					}
				} else {
					// Before the minimum install age, or while a block period runs, the loop keeps
					// polling.
					Invoke ("WaitForInterstitialAds", 1f);
				}
			}
		}

		void OnApplicationPause (bool pause)
		{
			// Only resuming sets the flag; the next poll then goes through SceneChanged.
			if (!pause) {
				PlayerManagment.isSceneChange = true;
			}
		}

		/// <summary>
		/// With isInvokeCancel true, the default, any pending poll is cancelled and the clock
		/// restarts, so only one loop runs. Eligible players get a delayed request through
		/// AdsRequest; others go back to polling with a fresh clock. If ads are off, it ends here
		/// with no loop running.
		/// </summary>
		public void SceneChanged (bool isInvokeCancel = true)
		{
			if (isInvokeCancel) {
				CancelInvoke ("WaitForInterstitialAds");
				PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
			}

			PlayerManagment.isSceneChange = false;
			if (PlayerManagment.IsAdsShow && PlayerManagment.IsAdminAdsShow) {
				if (InterstitialAdsMinmumTime () && !AdblockDeactived ()) {
					AdsRequest ();
				} else {
					PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
					WaitForInterstitialAds ();
				}
			}
		}

		public void AdsRequest ()
		{
			// Uses the same splash rule as the polling loop, but when the splash ad was already
			// shown nothing is scheduled.
			if (SceneManager.GetActiveScene ().name == PlayerManagment.SceneNames.SplashScene.ToString ()) {
				if (MarketingScript.MarketAppBundleID != string.Empty && MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID)) {
					PlayerManagment.isOneTimeSplashAdsShow = false;
					StartCoroutine (SceneChangedShowInterstitial ());
				} else if (!PlayerManagment.isOneTimeSplashAdsShow) {
					PlayerManagment.isOneTimeSplashAdsShow = true;
					StartCoroutine (SceneChangedShowInterstitial ());
				}
			} else {
				PlayerManagment.isOneTimeSplashAdsShow = false;
				StartCoroutine (SceneChangedShowInterstitial ());
			}
		}

		IEnumerator SceneChangedShowInterstitial ()
		{
			// Waits PageInterstitialDelay, converted to whole seconds, before the request.
			yield return new WaitForSeconds (Convert.ToInt32 (PlayerManagment.PageInterstitialDelay));
			RequestInterstitial ();
		}

		public void RequestInterstitial ()
		{
			// Google is used when Facebook has no priority, and Facebook when it has priority
			// outside testing. In testing, an installed marketing app selects Google and its
			// absence selects Facebook.
			if (FacebookAdsScript.IsFbPriority) {
				if (FacebookAdsScript.IsFbTesting) {
					if (MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID)) {
						GoogleAdsScript.RequestInterstitial ();
					} else {
						FacebookAdsScript.Instance.RequestInterstitial ();
					}
				} else {
					FacebookAdsScript.Instance.RequestInterstitial ();
				}
			} else {
				GoogleAdsScript.RequestInterstitial ();
			}
		}

		/// <summary>
		/// Returns true while a block period started by InterstitialAdsClick runs. Example: with
		/// AdblockTimeInSec 3600 and a click stored 600 s ago, 600 &lt; 3600, so ads stay held
		/// back. Once the period ends the stored time is cleared, and later calls return false
		/// without parsing anything.
		/// </summary>
		public bool AdblockDeactived ()
		{
			if (PlayerManagment.IsAdsShow) {
				string AdBlockDeactTime = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KPhoenixAdsBlockTime);
				if (AdBlockDeactTime != string.Empty) {
					DateTime previousTime = new DateTime (Convert.ToInt64 (AdBlockDeactTime));
					if ((DateTime.Now.Subtract (previousTime)).TotalSeconds < (Convert.ToDouble (PlayerManagment.AdblockTimeInSec))) {
						return true;
					} else {
						DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KPhoenixAdsBlockTime, string.Empty, true);
						return false;
					}
				} else {
					return false;
				}
			} else {
				return false;
			}
		}

		/// <summary>
		/// Runs after an interstitial closes. Once IsPhoenixPopLoadSec passes, a popup shows on
		/// every close when InterCloseSkipPopUp is "0". For a value N it shows on the first close,
		/// then each time the counter exceeds the last popup's count plus N; with N 2 popups fall
		/// at counts 1, 4, 7. The popup branches do not restart polling here; the other branches
		/// reset the clock and resume it.
		/// </summary>
		public void InterstitialAdsClose ()
		{
			if (IsPhoenixPopLoadSec ()) {
				PlayerManagment.InterstitialCounter++;
				if (PlayerManagment.InterCloseSkipPopUp == string.Empty) {
					PlayerManagment.InterCloseSkipPopUp = "0";
				}
				if (PlayerManagment.InterCloseSkipPopUp == "0") {
					PhoenixAdblock.Instance.ShowAdblockPopUp ();
				} else {
					if (PlayerManagment.GamePlayLastInterstitialLoad == 0) {
						PlayerManagment.GamePlayLastInterstitialLoad = PlayerManagment.InterstitialCounter;
						PhoenixAdblock.Instance.ShowAdblockPopUp ();
					} else if (PlayerManagment.GamePlayLastInterstitialLoad + Convert.ToInt32 (PlayerManagment.InterCloseSkipPopUp) < PlayerManagment.InterstitialCounter) {
						PlayerManagment.GamePlayLastInterstitialLoad = PlayerManagment.InterstitialCounter;
						PhoenixAdblock.Instance.ShowAdblockPopUp ();
					} else {
						PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
						WaitForInterstitialAds ();
					}
				}
			} else {
				PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
				WaitForInterstitialAds ();
			}
		}

		public bool IsPhoenixPopLoadSec ()
		{
			// If no install time is stored, the first call records now, so age counts from that
			// first check.
			string appInstalledPreviousTime = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);
			if (appInstalledPreviousTime == string.Empty) {
				appInstalledPreviousTime = DateTime.Now.Ticks.ToString ();
				DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, appInstalledPreviousTime, true);
			}
			DateTime appPreviousTime = new DateTime (Convert.ToInt64 (appInstalledPreviousTime));

			// The threshold defaults to 604800 seconds (seven days) and is saved; the method
			// returns true once the app is at least that old.
			string interSkipSec = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec);
			if (interSkipSec == string.Empty) {
				interSkipSec = "604800";
				DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KInterSkipLoadSec, interSkipSec, true);
			}

			if ((DateTime.Now.Subtract (appPreviousTime)).TotalSeconds >= (Convert.ToDouble (interSkipSec))) {
				
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Saving the click time starts the AdblockDeactived block period; banners are then removed
		/// and the activation popup shown.
		/// </summary>
		public void InterstitialAdsClick ()
		{
			DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KPhoenixAdsBlockTime, (DateTime.Now.Ticks).ToString (), true);
			RemoveAds ();
			PhoenixAdblockActivated.Instance.ShowAdblockPopUp ();
		}

		/// <summary>
		/// Any stored KIsAdsShow value gives false; otherwise true once install age reaches
		/// RemoveAdsPopupShowInSec, which defaults to 900 seconds.
		/// </summary>
		public bool IsRemoveAdsAgain ()
		{
			string adsShow = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KIsAdsShow);
			if (adsShow != string.Empty) {
				return false;
			}

			string appInstalledPreviousTime = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);
			if (appInstalledPreviousTime == string.Empty) {
				appInstalledPreviousTime = DateTime.Now.Ticks.ToString ();
				DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, appInstalledPreviousTime, true);
			}
			if (PlayerManagment.RemoveAdsPopupShowInSec == string.Empty) {
				PlayerManagment.RemoveAdsPopupShowInSec = "900";
			}
			DateTime appPreviousTime = new DateTime (Convert.ToInt64 (appInstalledPreviousTime));
			
			if ((DateTime.Now.Subtract (appPreviousTime)).TotalSeconds >= (Convert.ToDouble (PlayerManagment.RemoveAdsPopupShowInSec))) {
				return true;
			} else {
				return false;
			}
		}

		private bool InterstitialAdsMinmumTime ()
		{
			// Any stored KIsAdsShow value blocks interstitials.
			string adsShow = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KIsAdsShow);
			if (adsShow != string.Empty) {
				return false;
			}

			// Get App Installed Previous Time
			string appInstalledPreviousTime = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime);
			if (appInstalledPreviousTime == string.Empty) {
				appInstalledPreviousTime = DateTime.Now.Ticks.ToString ();
				DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KAppInstalledTime, appInstalledPreviousTime, true);
			}

			// Marketing users on a device (not the editor) with the marketing app installed pass
			// at once. Their interval, default 10 seconds, is copied into PlayerManagment and into
			// storage, and the minimum age is set to zero.
			if (PhoenixAndroidPermission.Instance.CheckOurMarketingUser () && !Application.isEditor && MarketingScript.checkPackageAppIsPresent (MarketingScript.MarketAppBundleID)) {
				adsShow = DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KMarketInterInterval);
				if (adsShow == string.Empty) {
					adsShow = "10";
				}
				PlayerManagment.InterstitialInterval = adsShow;
				DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KInterstitialInterval, adsShow, true);
				PlayerManagment.MinimumInterstitialShowInSec = "0";
				return true;
			}

			DateTime appPreviousTime = new DateTime (Convert.ToInt64 (appInstalledPreviousTime));
			// Everyone else must wait MinimumInterstitialShowInSec after install, which defaults
			// to 900 seconds.
			if (PlayerManagment.MinimumInterstitialShowInSec == string.Empty) {
				PlayerManagment.MinimumInterstitialShowInSec = "900";
			}
			if ((DateTime.Now.Subtract (appPreviousTime)).TotalSeconds >= (Convert.ToDouble (PlayerManagment.MinimumInterstitialShowInSec))) {
				return true;
			} else {
				return false;
			}
		}
	}
}
