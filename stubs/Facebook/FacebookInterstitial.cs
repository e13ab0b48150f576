// Stand-in for the Facebook ads SDK: only the interstitial FacebookAdsScript loads, shows and
// disposes, plus the interstitial on screen that the host closes or taps (`ad close`, `ad click`).
// Loading answers at once (failure when offline); showing is reported through Debug.Log.
using System;
using UnityEngine;

namespace FacebookAds
{
	public class FacebookInterstitial
	{
		/// <summary>
		/// The Facebook interstitial the player sees, or null.
		/// </summary>
		public static FacebookInterstitial OnScreen { get; private set; }

		private readonly string placementId;
		private bool loaded;

		public event Action OnLoaded;
		public event Action OnFailed;
		public event Action OnClosed;

		public FacebookInterstitial (string placementId)
		{
			this.placementId = placementId;
		}

		public void Load ()
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				OnFailed?.Invoke ();
			} else {
				loaded = true;
				OnLoaded?.Invoke ();
			}
		}

		public void Show ()
		{
			if (!loaded) {
				return;
			}
			OnScreen = this;
			Debug.Log ("facebook interstitial ad shown: " + placementId);
		}

		public void Dispose ()
		{
			loaded = false;
			if (OnScreen == this) {
				OnScreen = null;
			}
		}

		/// <summary>
		/// Host `ad close`: the player closes the Facebook interstitial on screen, which raises
		/// OnClosed. False when none is on screen.
		/// </summary>
		public static bool PlayerClose ()
		{
			FacebookInterstitial ad = OnScreen;
			if (ad == null) {
				return false;
			}
			OnScreen = null;
			Debug.Log ("facebook interstitial ad closed: " + ad.placementId);
			ad.OnClosed?.Invoke ();
			return true;
		}

		/// <summary>
		/// Host `ad click`: the player taps the Facebook interstitial on screen; the advertiser
		/// opens and the ad stays on screen until closed. False when none is on screen.
		/// </summary>
		public static bool PlayerClick ()
		{
			if (OnScreen == null) {
				return false;
			}
			Debug.Log ("facebook interstitial ad tapped: " + OnScreen.placementId);
			return true;
		}
	}
}
