/*
 * Fills CustomPopUpScript's static title, message, layout, button texts and click event name from
 * PlayerManagment's strings for the current NativeType. It then calls CustomPopUp on
 * CustomPopUpScript.Instance to show the pop-up. OneButton and TwoButton only write the statics,
 * and both finish before CustomPopUp is called.
 */
using UnityEngine;

/// <summary>
/// Shows the pop-up for PlayerManagment.NativeType through CustomPopUpScript. In the two-button
/// layout button 1 confirms and button 2 declines; the click event names what
/// CustomPopUpScript.CustomPopUpButtonClick does.
/// </summary>
public static class MobileNativeRequest
{
	public static void NativeRequest ()
	{
		// Several types share one pop-up: the three rating types show the same texts and send
		// RateNowTemp. VersionHard and VersionSoft both send VersionHardPopTemp and differ only in
		// layout and buttons.
		switch (PlayerManagment.NativeType) {
		case PlayerManagment.NativePopType.GoHome:
			TwoButton (PlayerManagment.GoHomeTitle, PlayerManagment.GoHomeMessage, PlayerManagment.GoHomeButtonContent, PlayerManagment.GoHomeNoButtonContent, "GoHomeTemp");
			break;
		case PlayerManagment.NativePopType.ResetPage:
			TwoButton (PlayerManagment.ResetPageTitle, PlayerManagment.ResetPageMessage, PlayerManagment.ResetPageButtonContent, PlayerManagment.ResetPageNoButtonContent, "ResetPageTemp");
			break;
		case PlayerManagment.NativePopType.MoreGamesShow:
			TwoButton (PlayerManagment.MoreGamesTitle, PlayerManagment.MoreGamesMessage, PlayerManagment.MoreGamesButtonContent, PlayerManagment.MoreGamesNoButtonContent, "MoreGamesTemp");
			break;
		case PlayerManagment.NativePopType.RatingButton:
		case PlayerManagment.NativePopType.StoreRatingButton:
		case PlayerManagment.NativePopType.CompulsoryRating:
			TwoButton (PlayerManagment.RatingTitle, PlayerManagment.RatingMessage, PlayerManagment.RatingRateNowButtonContent, PlayerManagment.RatingLaterButtonContent, "RateNowTemp");
			break;
		case PlayerManagment.NativePopType.HomeRemoveAds:
			TwoButton (PlayerManagment.HomeRemoveAdsTitle, PlayerManagment.HomeRemoveAdsMessage, PlayerManagment.HomeRemoveAdsButtonContent, PlayerManagment.HomeRemoveAdsNoButtonContent, "HomeRemovePopTemp");
			break;
		case PlayerManagment.NativePopType.VersionHard:
			OneButton (PlayerManagment.HardUpdateTitle, UpdateMessage (), PlayerManagment.HardUpdateForceButtonContent, "VersionHardPopTemp");
			break;
		case PlayerManagment.NativePopType.VersionSoft:
			TwoButton (PlayerManagment.HardUpdateTitle, UpdateMessage (), PlayerManagment.HardUpdateButtonContent, PlayerManagment.HardUpdateNoButtonContent, "VersionHardPopTemp");
			break;
		case PlayerManagment.NativePopType.Internet:
			// The internet pop-up sends an empty click event name.
			OneButton (PlayerManagment.Internettitle, PlayerManagment.InternetMessage, PlayerManagment.InternetButtonContent, string.Empty);
			break;
		case PlayerManagment.NativePopType.OneImp:
			OneButton (PlayerManagment.OneImpTitle, PlayerManagment.OneImpMessage, PlayerManagment.OneImpButtonContent, "OneImp");
			break;
		case PlayerManagment.NativePopType.SuccessImp:
			OneButton (PlayerManagment.SuccessImpTitle, PlayerManagment.SuccessImpMessage, PlayerManagment.SuccessImpButtonContent, "SuccessImp");
			break;
		case PlayerManagment.NativePopType.Permission:
			OneButton (PlayerManagment.PermissionTitle, PlayerManagment.PermissionMessage, PlayerManagment.PermissionButtonContent, "Permission");
			break;
		default:
			// None: no pop-up is wanted.
			return;
		}
		// Reached only when a case matched. For None the earlier return leaves the statics from
		// the last pop-up as they were and shows nothing.
		CustomPopUpScript.Instance.CustomPopUp ();
	}

	/// <summary>
	/// Any platform other than Android gets the iOS text, as in VersionUpdater.
	/// </summary>
	static string UpdateMessage ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			return PlayerManagment.HardAnroidMsg;
		}
		return PlayerManagment.HardiOSMsg;
	}

	static void OneButton (string title, string message, string button, string clickEvent)
	{
		CustomPopUpScript.CustomPopUpTitle = title;
		CustomPopUpScript.CustomPopUpMsg = message;
		CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.OneButton;
		// Only ButtonText0 is written here, and TwoButton writes only texts 1 and 2. The texts for
		// the other layout keep whatever was set last.
		CustomPopUpScript.CustomPopUpButtonText0 = button;
		CustomPopUpScript.CustomPopUpButtonClickEvent = clickEvent;
	}

	static void TwoButton (string title, string message, string yesButton, string noButton, string clickEvent)
	{
		CustomPopUpScript.CustomPopUpTitle = title;
		CustomPopUpScript.CustomPopUpMsg = message;
		CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.TwoButton;
		CustomPopUpScript.CustomPopUpButtonText1 = yesButton;
		CustomPopUpScript.CustomPopUpButtonText2 = noButton;
		CustomPopUpScript.CustomPopUpButtonClickEvent = clickEvent;
	}
}
