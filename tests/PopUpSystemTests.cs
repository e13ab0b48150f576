/*
 * Checks the custom and native pop-ups: more games, rate us, remove ads, app permission, the
 * internet warning, the back-button exit alert, version updates, sharing and the page link, plus
 * the screen-size scaling of items. Each test sets a platform and network state with the
 * "platform", "online" and "offline" commands, raises a pop-up and answers it by button index
 * through Click. It then reads the panel's texts, which buttons are shown,
 * CustomPopUpButtonClickEvent and the debug log. Effects that depend on the platform, such as
 * opening a URL, buying, calling Java or quitting, show up only as log lines, so the tests match
 * on those lines. There is no constructor: most tests skip the start-up pop-up themselves, while
 * the version tests rely on it still being up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Key = PhoenixDatabaseKey.DatabaseKey;

public class PopUpSystemTests : GameTest
{
	/// <summary>
	/// Ends with a space so that the button index can be appended.
	/// </summary>
	const string Click = "call CustomPopUpScript CustomPopUpButtonClick ";
	const string ShareAndroid = "Dress up your princess with me! https://play.example.com/store/apps/details?id=com.examplestudio.example";
	const string ShareiOS = "Dress up your princess with me! https://apps.example.com/app/idEXAMPLE";

	static string Text (string name) => Get<Text> (name).text;

	/// <summary>
	/// Uses activeInHierarchy, so a button counts as hidden when its panel is off as well.
	/// </summary>
	static bool Shown (string name) => Find (name).activeInHierarchy;

	/// <summary>
	/// Skips the start-up pop-up before setting the native type, so the requested pop-up is the
	/// only one on screen.
	/// </summary>
	static void Request (PlayerManagment.NativePopType type)
	{
		SkipUpdate ();
		PlayerManagment.NativeType = type;
		MobileNativeRequest.NativeRequest ();
	}

	[Fact]
	public void MoreGames_ShowsTwoButtonPopUpWithItsTexts ()
	{
		SkipUpdate ();
		Run ("call UIMenuHandler MoreGamesButtonClick");
		Assert.True (Shown ("GameCustomPopupPanel") && Shown ("TitleText"));
		Assert.Equal ("More Games", Text ("TitleText"));
		Assert.Equal ("Do you want more amazing games like this?", Text ("PopUpText"));
		Assert.Equal ("Ok,Proceed", Text ("PopUpButton1Text"));
		Assert.Equal ("No", Text ("PopUpButton2Text"));
		Assert.True (Shown ("PopUpButton1") && Shown ("PopUpButton2"));
		// Only buttons 1 and 2 are shown; the single-button slot 0 stays hidden.
		Assert.False (Shown ("PopUpButton0"));
		Assert.Equal ("MoreGamesTemp", CustomPopUpScript.CustomPopUpButtonClickEvent);
	}

	[Theory]
	[InlineData ("Android", "1", "https://play.example.com/store/apps/developer?id=Example+Studio")]
	[InlineData ("IPhonePlayer", "1", "https://apps.example.com/developer/example-studio")]
	[InlineData ("Android", "2", null)]
	public void MoreGames_YesOpensPlatformStore (string platform, string button, string url)
	{
		SkipUpdate ();
		// Button 1 opens the store page for the chosen platform. Button 2 only closes the panel,
		// so no URL is opened.
		Run ("platform " + platform, "call UIMenuHandler MoreGamesButtonClick", Click + button);
		Assert.False (Shown ("GameCustomPopupPanel"));
		// Checks both directions: a URL line is logged when url is given and none when it is null.
		Assert.Equal (url != null, Logged ("open url"));
		if (url != null)
			Assert.True (Logged ("open url: " + url));
	}

	[Theory]
	[InlineData ("online", "Rate Amazon Princess Party", "RateNowTemp")]
	[InlineData ("offline", "Warning!", "")]
	public void RateUs_SkippedOffline (string net, string title, string clickEvent)
	{
		SkipUpdate ();
		// When offline, the warning pop-up takes the place of the rate pop-up and carries an empty
		// event name.
		Run (net, "call UIMenuHandler RateUsButtonClick");
		Assert.True (Shown ("GameCustomPopupPanel"));
		Assert.Equal (title, Text ("TitleText"));
		Assert.Equal (clickEvent, CustomPopUpScript.CustomPopUpButtonClickEvent);
	}

	[Fact]
	public void RateUs_AnyButtonStoresAppVersion ()
	{
		SkipUpdate ();
		// The version is set before the click so that the stored value can be matched; button 2 is
		// enough to store it.
		Application.version = "2.5";
		Run ("call UIMenuHandler RateUsButtonClick", Click + "2");
		Assert.Equal ("2.5", DatabaseScript.GetData (Key.KRateUsVersion));
	}

	[Theory]
	[InlineData ("Android", "1", "purchase com.examplestudio.amazonprincessparty.activetadblock: unpaid")]
	[InlineData ("IPhonePlayer", "1", "purchase com.examplestudio.amazonprincessparty.adblock: unpaid")]
	[InlineData ("Android", "2", null)]
	public void HomeRemoveAds_YesStartsPurchase (string platform, string button, string purchase)
	{
		Request (PlayerManagment.NativePopType.HomeRemoveAds);
		Assert.Equal ("HomeRemovePopTemp", CustomPopUpScript.CustomPopUpButtonClickEvent);
		// Button 1 starts a purchase of the platform's product id, which the test host logs as
		// unpaid. Button 2 starts no purchase.
		Run ("platform " + platform, Click + button);
		Assert.Equal (purchase != null, Logged ("purchase"));
		if (purchase != null)
			Assert.True (Logged (purchase));
		// Ads stay enabled in every row, whether or not a purchase started.
		Assert.True (PlayerManagment.IsAdsShow);
	}

	[Theory]
	[InlineData ("Android", true)]
	[InlineData ("IPhonePlayer", false)]
	public void Permission_ButtonOpensAndroidSettingsPage (string platform, bool opened)
	{
		Request (PlayerManagment.NativePopType.Permission);
		Assert.Equal ("Setting", Text ("PopUpButton0Text"));
		// Button 0 opens the app settings page through a Java call on Android only.
		Run ("platform " + platform, Click + "0");
		Assert.Equal (opened, Logged ("java: com.examplestudio.permission.AppSettingsPage.openAppSettings(com.examplestudio.amazonprincessparty)"));
	}

	[Theory]
	[InlineData ("Android", PlayerManagment.NativePopType.Internet)]
	[InlineData ("OSXEditor", PlayerManagment.NativePopType.None)]
	public void InternetCheck_OfflineShowsOneButtonWarning (string platform, PlayerManagment.NativePopType native)
	{
		SkipUpdate ();
		// Run joins the results of its commands, so the last line is the connection check's own
		// answer.
		Assert.EndsWith ("IsInternetConnected: False", Run ("platform " + platform, "offline", "call CommonScript IsInternetConnected"));
		// On Android the warning is raised as the native Internet type; on the editor platform the
		// type stays None, yet the panel texts are the same.
		Assert.Equal (native, PlayerManagment.NativeType);
		Assert.Equal ("Please check your internet connection.", Text ("PopUpText"));
		Assert.Equal ("OK", Text ("PopUpButton0Text"));
		Assert.True (Shown ("PopUpButton0"));
		Assert.False (Shown ("PopUpButton1"));
	}

	[Fact]
	public void InternetCheck_OnlineTrueWithoutPopUp ()
	{
		SkipUpdate ();
		// When online, the check returns True and raises no pop-up.
		Assert.EndsWith ("IsInternetConnected: True", Run ("call CommonScript IsInternetConnected"));
		Assert.False (Shown ("GameCustomPopupPanel"));
	}

	[Theory]
	[InlineData (0, true)]
	[InlineData (1, false)]
	public void BackButton_AlertYesQuits (int answer, bool quits)
	{
		// Escape raises a system alert. Answer 0 (Yes) quits the game and answer 1 (No) does not.
		Run ("key Escape");
		Assert.True (Logged ("Alert shown: Exit Game | Are you sure you want to exit? | 0: Yes | 1: No"));
		Run ("alert " + answer);
		Assert.Equal (quits, Debug.Logged.Contains ("quit"));
	}

	[Fact]
	public void VersionCheck_StartShowsSoftUpdate_AnswerStoresVersion ()
	{
		// No skip is made here, so the update pop-up raised at start is still on screen.
		Assert.True (Shown ("GameCustomPopupPanel"));
		Assert.Equal ("New Update Available", Text ("TitleText"));
		Assert.Equal ("A new version is ready with new dresses and make-up!", Text ("PopUpText"));
		Assert.Equal ("Skip", Text ("PopUpButton2Text"));
		Assert.False (Shown ("PopUpButton0"));
		SkipUpdate ();
		Assert.False (Shown ("GameCustomPopupPanel"));
		// Skipping stores the offered version, 1.1, as the accepted one.
		Assert.Equal ("1.1", DatabaseScript.GetData (Key.KHardPopUpVersion));
	}

	[Fact]
	public void VersionCheck_HardFlagShowsOneButtonUpdate ()
	{
		SkipUpdate ();
		// With the hard flag set, the check that reruns on resume shows a single update button and
		// no skip button.
		PlayerManagment.HardAndroid = "1";
		Run ("pause", "resume");
		Assert.True (Shown ("PopUpButton0"));
		Assert.False (Shown ("PopUpButton2"));
		Assert.Equal ("Go,Proceed", Text ("PopUpButton0Text"));
		Assert.Equal ("VersionHardPopTemp", CustomPopUpScript.CustomPopUpButtonClickEvent);
	}

	[Theory]
	[InlineData ("1.0", "1.1", "msg")]
	[InlineData ("1.2", "1.1", "msg")]
	[InlineData ("", "1.0", "msg")]
	[InlineData ("", "1.1", "")]
	public void VersionCheck_Suppressed (string accepted, string server, string message)
	{
		SkipUpdate ();
		// Each row stores an accepted version, sets the server version and message, and reruns the
		// check on resume; in every row the panel must stay hidden. Rows 1 and 2 hold an accepted
		// version at or past the server's, and row 4 has an empty message.
		DatabaseScript.SetData (Key.KHardPopUpVersion, accepted, true);
		PlayerManagment.VersionAndroid = server;
		PlayerManagment.HardAnroidMsg = message;
		Run ("pause", "resume");
		Assert.False (Shown ("GameCustomPopupPanel"));
	}

	[Fact]
	public void VersionCheck_OtherPlatformUsesiOSSettings ()
	{
		SkipUpdate ();
		// On any platform other than Android, the check reads the iOS version and message, even
		// when the Android message is empty.
		PlayerManagment.VersioniOS = "1.3";
		PlayerManagment.HardiOSMsg = "iOS update";
		PlayerManagment.HardAnroidMsg = "";
		Run ("platform IPhonePlayer", "pause", "resume");
		Assert.Equal ("iOS update", Text ("PopUpText"));
		// Button 1 stores the iOS version, 1.3, as the accepted one.
		Run (Click + "1");
		Assert.Equal ("1.3", DatabaseScript.GetData (Key.KHardPopUpVersion));
	}

	[Theory]
	[InlineData ("Android", "android: start activity action=android.intent.action.SEND, android.intent.extra.TEXT=" + ShareAndroid + ", type=text/plain")]
	[InlineData ("IPhonePlayer", "Share: text \"" + ShareiOS + "\" image \"\"")]
	[InlineData ("OSXEditor", null)]
	public void ShareMessage_ByPlatform (string platform, string shared)
	{
		// The log is cleared first so that the count covers only this share call.
		Debug.Logged.Clear ();
		Run ("platform " + platform, "call CommonScript ShareMessage");
		// There is exactly one share line on Android or iOS and none on the editor platform.
		Assert.Equal (shared == null ? 0 : 1, Debug.Logged.Count (l => l.StartsWith ("Share:") || l.Contains ("start activity")));
		if (shared != null)
			Assert.Contains (shared, Debug.Logged);
	}

	[Theory]
	[InlineData ("Android", "com.facebook.katana", "fb://page/EXAMPLE_PAGE_ID")]
	[InlineData ("Android", "com.facebook.katana.lite", "https://www.example.com/examplestudio/")]
	[InlineData ("IPhonePlayer", "com.facebook.katana", null)]
	public void FacebookLike_OpensAppOrPage (string platform, string installed, string url)
	{
		// On Android the app link opens only when that exact package is installed; any other
		// package leads to the web page. On iOS nothing opens.
		Run ("install " + installed, "platform " + platform, "call Global FaceookButton");
		Assert.Equal (url != null, Logged ("open url"));
		if (url != null)
			Assert.True (Logged ("open url: " + url));
	}

	[Fact]
	public void Resolution_ScaleFromScreenWidthMovesEraserToItsSlot ()
	{
		// At width 1152 the scale is 0.75 (at 768 wide the other tests use 0.5), and the eraser's
		// slot follows it to (-225, -225).
		Screen.width = 1152;
		Run ("load SpaScene");
		Assert.Equal (0.75f, ResoluationWiseSet.Instance.scal);
		Assert.Equal (new Vector3 (-225, -225, 0), Find ("Erasher").transform.localPosition);
		// After a stroke and a drop, the eraser returns to the same scaled slot.
		Run ("call SpaMaskScript ActiveBrush Eraser", "mouse 300 300", "call SpaMaskScript DeActiveBrush");
		Assert.Equal (new Vector3 (-225, -225, 0), Find ("Erasher").transform.localPosition);
	}

	[Theory]
	[InlineData (true, true, 0.5f, 512f)]
	[InlineData (false, true, 1f, 150f)]
	[InlineData (true, false, 0.5f, 300f)]
	public void Resolution_ItemsScaledAndMovedByFlags (bool scale, bool pos, float expectedScale, float expectedY)
	{
		Run ("load ReadyScene");
		var item = new GameObject ("Item");
		item.transform.localPosition = new Vector3 (10, 300, 0);
		// x stays at 10 in every row. Only IsPosSet moves y, to 512 with scaling on and to 150
		// with it off. Only IsScaleSet changes the scale, to 0.5 on all three axes.
		ResoluationWiseSet.Instance.gameArray = new[] { new ResetObj { gameObj = item, IsScaleSet = scale, IsPosSet = pos } };
		ResoluationWiseSet.Instance.ResizeItems ();
		Assert.Equal (new Vector3 (expectedScale, expectedScale, expectedScale), item.transform.localScale);
		Assert.Equal (new Vector3 (10, expectedY, 0), item.transform.localPosition);
	}
}
