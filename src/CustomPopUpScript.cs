/*
 * Shows a reusable message popup whose title, text, button layout and click action are set through
 * static fields before CustomPopUp is called. A button click hides the panel, then acts on
 * CustomPopUpButtonClickEvent together with the button's parameter string. The actions reach
 * purchases, navigation, rating or ad polling in other scripts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CustomPopUpScript : MonoBehaviour
{
	[Header ("*** Custom Popup ***")]
	public GameObject GameCustomPopupPanel;

	public Text PopUpText;
	public Text TitleText;

	/// <summary>
	/// Needs at least three entries: index 0 is the single button, and 1 and 2 form the two-button
	/// layout. Each button's first child holds its label Text.
	/// </summary>
	public GameObject[] PopUpButtons;

	public enum CustompopButtonType
	{
		OneButton,
		TwoButton,
	}

	/// <summary>
	/// Sets the layout for the next CustomPopUp call; being static, it keeps its value between
	/// popups unless set again.
	/// </summary>
	public static CustompopButtonType CustomPopupButton = CustompopButtonType.TwoButton;
	internal static string CustomPopUpTitle = string.Empty;
	internal static string CustomPopUpMsg = string.Empty;
	internal static string CustomPopUpButtonText0 = string.Empty;
	internal static string CustomPopUpButtonText1 = string.Empty;
	internal static string CustomPopUpButtonText2 = string.Empty;
	internal static string CustomPopUpButtonClickEvent = string.Empty;
	public static CustomPopUpScript Instance;
	internal static bool IsCustomPopUpOpen;

	void Awake ()
	{
		Instance = this;
	}

	public void CustomPopUp ()
	{
		// All optional parts are hidden first so nothing from an earlier popup shows; an empty
		// title keeps the title hidden.
		TitleText.gameObject.SetActive (false);
		PopUpButtons [0].SetActive (false);
		PopUpButtons [1].SetActive (false);
		PopUpButtons [2].SetActive (false);

		if (CustomPopUpTitle != string.Empty) {
			TitleText.gameObject.SetActive (true);
			TitleText.text = CustomPopUpTitle;
		}
		if (CustomPopupButton == CustompopButtonType.TwoButton) {
			PopUpButtons [1].transform.GetChild (0).GetComponent<Text> ().text = CustomPopUpButtonText1;
			PopUpButtons [2].transform.GetChild (0).GetComponent<Text> ().text = CustomPopUpButtonText2;
			PopUpButtons [1].SetActive (true);
			PopUpButtons [2].SetActive (true);
		} else if (CustomPopupButton == CustompopButtonType.OneButton) {
			PopUpButtons [0].SetActive (true);
			PopUpButtons [0].transform.GetChild (0).GetComponent<Text> ().text = CustomPopUpButtonText0;
		}
		PopUpText.text = CustomPopUpMsg;
		GameCustomPopupPanel.SetActive (true);
	}

	/// <summary>
	/// The event checks are separate, so only the block matching the current event string runs.
	/// Most actions fire only for parameter "1". RateNowTemp saves the app version for any
	/// parameter, and VersionHardPopTemp accepts "0", "1" or "2".
	/// </summary>
	public void CustomPopUpButtonClick (string otherParam)
	{
		GameCustomPopupPanel.SetActive (false);
		PlayerManagment.NativeType = PlayerManagment.NativePopType.None;
		if (CustomPopUpButtonClickEvent == "RemoveAds" && otherParam == "1") {
			if (Application.platform == RuntimePlatform.Android) {
				// The remove-ads purchase uses the Android key on Android and the iOS key on every
				// other platform.
				PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsAndroidPurchaseKey;
			} else {
				PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsiOSPurchaseKey;
			}
			PlayerManagment.IAPCurrentTypeOfPurchase = PlayerManagment.TypeOfPurchase.RemoveAds;
			PlayerManagment.IAPCurrentCoinBuyIndex = 0;
			AlneZo.PhoenixIAPManager.Instatnce.PurchaseItem ();
		}
		if (CustomPopUpButtonClickEvent == "RateNowTemp") {
			DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KRateUsVersion, Application.version, true);
		}
		if (CustomPopUpButtonClickEvent == "GoHomeTemp" && otherParam == "1") {
			UIMenuHandler.Instance.HomeButtonDone ();
		}
		if (CustomPopUpButtonClickEvent == "ResetPageTemp" && otherParam == "1") {
			UIMenuHandler.Instance.ResetButtonDone ();
		}
		if (CustomPopUpButtonClickEvent == "MoreGamesTemp" && otherParam == "1") {
			CommonScript.Instance.HomeScreenMoreGamesPopUpDone ();
		}
		if (CustomPopUpButtonClickEvent == "HomeRemovePopTemp" && otherParam == "1") {
			CommonScript.Instance.HomeScreenRemovePopUpDone ();
		}
		if (CustomPopUpButtonClickEvent == "VersionHardPopTemp") {
			if (otherParam == "1" || otherParam == "0" || otherParam == "2") {
				CommonScript.Instance.VersionHardPopUpDone ();
			}
		}
		if (CustomPopUpButtonClickEvent == "OneImp" || CustomPopUpButtonClickEvent == "SuccessImp") {
			// Restarting the ad clock makes the next interstitial wait a full interval.
			PlayerManagment.GameInterstitialTime = (DateTime.Now.Ticks).ToString ();
			AlneZo.PhoenixAds.Instance.WaitForInterstitialAds ();
		}
		if (CustomPopUpButtonClickEvent == "Permission") {
			PhoenixAndroidPermission.Instance.AndroidPermissionPage ();
		}
	}

	/// <summary>
	/// Closes without running any event action.
	/// </summary>
	public void CustomPopUpClose ()
	{
		PlayerManagment.NativeType = PlayerManagment.NativePopType.None;
		GameCustomPopupPanel.SetActive (false);
	}

	public void ButtonClickSound ()
	{
		CommonScript.Instance.ButtonClickSound ();
	}
}
