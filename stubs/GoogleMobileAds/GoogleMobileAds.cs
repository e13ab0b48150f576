// Stand-in for the AdMob plug-in (namespace GoogleMobileAds.Api): only the members GoogleAdsScript
// and PhoenixAds use, plus the interstitial on screen that the host closes or taps (`ad close`,
// `ad click`). Loading answers at once (failure when offline); showing and destroying an ad are
// reported through Debug.Log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top,
		TopRight,
		Bottom,
	}

	public enum Gender
	{
		Male,
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize (320, 50);
		private readonly int width;
		private readonly int height;

		private AdSize (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return width + "x" + height;
		}
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		private AdRequest ()
		{
		}

		// Targeting is not kept: the stand-in's ads are the same for every request.
		public class Builder
		{
			public Builder AddTestDevice (string deviceId)
			{
				return this;
			}

			public Builder AddKeyword (string keyword)
			{
				return this;
			}

			public Builder SetGender (Gender gender)
			{
				return this;
			}

			public Builder SetBirthday (DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment)
			{
				return this;
			}

			public Builder AddExtra (string key, string value)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView
	{
		private readonly string adUnitId;
		private readonly AdSize adSize;
		private readonly AdPosition position;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.adSize = adSize;
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs ());
			} else {
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			}
		}

		public void Show ()
		{
			Debug.Log ("banner ad shown: " + adUnitId + " " + adSize + " " + position);
		}

		public void Destroy ()
		{
			Debug.Log ("banner ad destroyed: " + adUnitId + " " + adSize + " " + position);
		}
	}

	public class InterstitialAd
	{
		/// <summary>
		/// The interstitial the player sees, or null.
		/// </summary>
		public static InterstitialAd OnScreen { get; private set; }

		private readonly string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs ());
			} else {
				loaded = true;
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			}
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Show ()
		{
			if (!loaded) {
				return;
			}
			OnScreen = this;
			Debug.Log ("interstitial ad shown: " + adUnitId);
			OnAdOpening?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy ()
		{
			loaded = false;
			if (OnScreen == this) {
				OnScreen = null;
			}
			Debug.Log ("interstitial ad destroyed: " + adUnitId);
		}

		/// <summary>
		/// Host `ad close`: the player closes the interstitial on screen, which raises OnAdClosed.
		/// False when none is on screen.
		/// </summary>
		public static bool PlayerClose ()
		{
			InterstitialAd ad = OnScreen;
			if (ad == null) {
				return false;
			}
			OnScreen = null;
			Debug.Log ("interstitial ad closed: " + ad.adUnitId);
			ad.OnAdClosed?.Invoke (ad, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// Host `ad click`: the player taps the interstitial on screen and leaves the app for the
		/// advertiser, which raises OnAdLeavingApplication. False when none is on screen.
		/// </summary>
		public static bool PlayerClick ()
		{
			InterstitialAd ad = OnScreen;
			if (ad == null) {
				return false;
			}
			OnScreen = null;
			Debug.Log ("interstitial ad tapped: " + ad.adUnitId);
			ad.OnAdLeavingApplication?.Invoke (ad, EventArgs.Empty);
			return true;
		}
	}
}
