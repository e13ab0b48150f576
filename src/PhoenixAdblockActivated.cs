using System;
using UnityEngine;
using AlneZo;

/// <summary>
/// Tells the player that ads are off for AdblockTimeInSec after an ad click. On its own object under
/// Global; the panel's close button calls CloseAdblockPopUp.
/// </summary>
public class PhoenixAdblockActivated : MonoBehaviour
{
	public static PhoenixAdblockActivated Instance;
	public GameObject PhoenixAdblockActivatedPanel;

	void Awake ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	public void ShowAdblockPopUp ()
	{
		PhoenixAdblockActivatedPanel.SetActive (true);
	}

	// The interstitial wait polls until the ad-block period ends.
	public void CloseAdblockPopUp ()
	{
		PhoenixAdblockActivatedPanel.SetActive (false);
		PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
		PhoenixAds.Instance.WaitForInterstitialAds ();
	}
}
