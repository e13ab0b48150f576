/*
 * Checks the top menu: its open and close animation, the Next and Previous scene moves with the
 * PlayerManagment flags they set, the click lock, the home and reset confirmations, and the music
 * and sound toggles. Each test starts on SplashScene from the base class's fresh game, with the
 * start-up pop-up already skipped by this constructor. Confirmation pop-ups are answered through
 * CustomPopUpButtonClick; in these tests button 1 confirms and button 2 declines.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	public MenuTests ()
	{
		SkipUpdate ();
	}

	/// <summary>
	/// Returns the name of the scene that the last load left active.
	/// </summary>
	static string Scene ()
	{
		return SceneManager.GetActiveScene ().name;
	}

	/// <summary>
	/// Reads the shown text of the named UI Text, used to check the confirmation pop-up's wording.
	/// </summary>
	static string Text (string name)
	{
		return Get<Text> (name).text;
	}

	[Fact]
	public void MenuOpensAndCloses ()
	{
		// The menu starts in its closed state. Opening it plays the open state at speed 1.2.
		Assert.Equal ("UIMenu_Panel_Close", Get<Animator> ("MenuOpenButton").state);
		Run ("call UIMenuHandler MenuOpenClick");
		Assert.Equal ("UIMenu_Panel_Open", Get<Animator> ("MenuOpenButton").state);
		Assert.Equal (1.2f, Get<Animator> ("MenuOpenButton").speed);
		Run ("call UIMenuHandler MenuCloseClick");
		Assert.Equal ("UIMenu_Panel_Close", Get<Animator> ("MenuOpenButton").state);
	}

	[Fact]
	public void NextSetsOnlyTheTargetsResetFlagAndPreviousClearsThem ()
	{
		// Next loads the target scene and sets only that scene's reset flag, together with the
		// scene-change flag.
		Run ("call UIMenuHandler NextButtonClick DressUpScene");
		Assert.Equal ("DressUpScene", Scene ());
		Assert.True (PlayerManagment.IsDressUpReset);
		Assert.False (PlayerManagment.IsMakeUpReset);
		Assert.True (PlayerManagment.isSceneChange);
		Run ("call UIMenuHandler NextButtonClick MakeUpScene");
		Assert.True (PlayerManagment.IsMakeUpReset);
		// Previous clears all three reset flags and marks the load as a return to an earlier
		// scene.
		Run ("call UIMenuHandler PrivousButtonClick DressUpScene");
		Assert.Equal ("DressUpScene", Scene ());
		Assert.False (PlayerManagment.IsMakeUpReset || PlayerManagment.IsDressUpReset || PlayerManagment.IsSpaReset);
		Assert.True (PlayerManagment.IsPrivousSceneLoad);
	}

	[Fact]
	public void TheClickLockIgnoresASecondTapUntilTheNextScene ()
	{
		// With the lock set, both the Next call and the music toggle are ignored: the scene stays
		// on SplashScene and the music stays on.
		Run ("call CommonScript SetButtonClickEnable", "call UIMenuHandler NextButtonClick ReadyScene", "call UIMenuHandler MusicButtonClick false");
		Assert.Equal ("SplashScene", Scene ());
		Assert.False (Get<SoundManager> ("Global").IsMusicOff ());
		// Loading a scene lifts the lock, so the same Next call now goes through.
		Run ("load SceneSelection", "call UIMenuHandler NextButtonClick ReadyScene");
		Assert.Equal ("ReadyScene", Scene ());
	}

	[Fact]
	public void HomeAsksFirstAndGoesHomeOnlyOnYes ()
	{
		// Home opens the confirmation pop-up with the go-home title, button text and a second
		// button.
		Run ("load SceneSelection", "call UIMenuHandler HomeButtonClick");
		Assert.Equal (PlayerManagment.GoHomeTitle, Text ("TitleText"));
		Assert.Equal (PlayerManagment.GoHomeButtonContent, Text ("PopUpButton1Text"));
		Assert.True (Find ("PopUpButton2").activeSelf);
		// Button 2 declines: the scene stays the same and the panel closes.
		Run ("call CustomPopUpScript CustomPopUpButtonClick 2");
		Assert.Equal ("SceneSelection", Scene ());
		Assert.False (Find ("GameCustomPopupPanel").activeSelf);
		// Button 1 confirms and goes back to SplashScene.
		Run ("call UIMenuHandler HomeButtonClick", "call CustomPopUpScript CustomPopUpButtonClick 1");
		Assert.Equal ("SplashScene", Scene ());
	}

	[Fact]
	public void ResetAsksFirstThenClearsTheScenesPaint ()
	{
		// Paints one stroke in colour 0 and drops the brush, so the reset has something to clear.
		Run ("call UIMenuHandler NextButtonClick MakeUpScene", "mouse 300 300", "call ChicksDraw ChicksChange 0", "call ChicksDraw ActiveChicksBrush ChicksBrush", "call ChicksDraw DeActiveChicksBrush");
		// Declining the reset leaves the paint in place.
		Run ("call UIMenuHandler ResetButtonClick MakeUpScene", "call CustomPopUpScript CustomPopUpButtonClick 2");
		Assert.True (Painted ("ChicksImage") > 0);
		Run ("call UIMenuHandler ResetButtonClick MakeUpScene");
		Assert.Equal (PlayerManagment.ResetPageTitle, Text ("TitleText"));
		// Confirming the reset clears the paint without leaving the scene.
		Run ("call CustomPopUpScript CustomPopUpButtonClick 1");
		Assert.Equal (0, Painted ("ChicksImage"));
		Assert.Equal ("MakeUpScene", Scene ());
	}

	[Fact]
	public void MusicAndSoundTogglesSwitchTheirIconAndAreRemembered ()
	{
		// Calling each toggle with false turns it off here; the same calls later turn both back
		// on.
		Run ("call UIMenuHandler MusicButtonClick false", "call UIMenuHandler SoundButtonClick false");
		Assert.Equal ("BT_Music_Off", Get<Image> ("Musictoggle").sprite.name);
		Assert.Equal ("BT_Sound_Off", Get<Image> ("Soundtoggle").sprite.name);
		Assert.False (Get<SoundManager> ("Global").MusicSource.isPlaying);
		// The log is cleared so that only sounds played from this point on count.
		Debug.Logged.Clear ();
		// With sound off, the click makes no sound. After a scene load the music icon still shows
		// off, so the setting carries across scenes.
		Run ("call CommonScript ButtonClickSound", "load SceneSelection");
		Assert.False (Logged ("sound: buttonSound"));
		Assert.Equal ("BT_Music_Off", Get<Image> ("Musictoggle").sprite.name);
		// The same toggle calls switch music and sound back on, so the click sound is logged
		// again.
		Run ("call UIMenuHandler MusicButtonClick false", "call UIMenuHandler SoundButtonClick false", "call CommonScript ButtonClickSound");
		Assert.True (Get<SoundManager> ("Global").MusicSource.isPlaying);
		Assert.True (Logged ("sound: buttonSound"));
		Assert.Equal ("BT_Sound_On", Get<Image> ("Soundtoggle").sprite.name);
	}
}
