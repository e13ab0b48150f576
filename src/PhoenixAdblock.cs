using System;
using UnityEngine;
using AlneZo;

/// <summary>
/// The remove-ads offer shown after an interstitial closes. On its own object under Global; the
/// panel's buttons call BuyRemoveAds and CloseAdblockPopUp.
/// </summary>
public class PhoenixAdblock : MonoBehaviour
{
	public static PhoenixAdblock Instance;
	public GameObject PhoenixAdblockPanel;

	void Awake ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	// The offer waits RemoveAdsPopupShowInSec after install and never shows once ads are removed;
	// otherwise the interstitial cycle resumes at once.
	public void ShowAdblockPopUp ()
	{
		if (PhoenixAds.Instance.IsRemoveAdsAgain ()) {
			PhoenixAdblockPanel.SetActive (true);
		} else {
			ResumeInterstitial ();
		}
	}

	public void BuyRemoveAds ()
	{
		CommonScript.Instance.HomeScreenRemovePopUpDone ();
		CloseAdblockPopUp ();
	}

	public void CloseAdblockPopUp ()
	{
		PhoenixAdblockPanel.SetActive (false);
		ResumeInterstitial ();
	}

	void ResumeInterstitial ()
	{
		PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
		PhoenixAds.Instance.WaitForInterstitialAds ();
	}
}
