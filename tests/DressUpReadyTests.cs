/*
 * Drives the dress-up flow from the menu through MakeUpScene and DressUpScene to ReadyScene,
 * checking that the choices carry over to the finished doll and that ReadyScene's touch,
 * background and screenshot controls change the scene's objects. Each test starts from the
 * constructor's SkipUpdate call, then issues Run commands and reads objects back by name with Find
 * and Get.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DressUpReadyTests : GameTest
{
	public DressUpReadyTests ()
	{
		// xUnit builds a new instance for each test, so this runs before every test in the class.
		SkipUpdate ();
	}

	[Fact]
	public void ChoosingACategoryOpensItsPanelAndScrollsTheSidePanelIn ()
	{
		Run ("call UIMenuHandler NextButtonClick DressUpScene", "frames 30");
		Assert.True (Find ("DressUpTool0").activeSelf);
		// Right after the selection, the new category's scroll is still at 0; it reaches 1 only
		// over the following 30 frames, together with the panel switch.
		Run ("call DreesUpToolSelection ToolSelection 3");
		Assert.Equal (0f, Get<Scrollbar> ("BottomScroll3").value);
		Run ("frames 30");
		Assert.True (Find ("DressUpTool3").activeSelf);
		Assert.False (Find ("DressUpTool0").activeSelf);
		Assert.True (Find ("SideItemPanel").activeSelf);
		Assert.Equal (1f, Get<Scrollbar> ("BottomScroll3").value);
		Assert.Equal (3, PlayerManagment.DressUpButtonSelectedIndex);
		// The open category again leaves its scroll where it is.
		Get<Scrollbar> ("BottomScroll3").value = 0.5f;
		Run ("call DreesUpToolSelection ToolSelection 3");
		Assert.Equal (0.5f, Get<Scrollbar> ("BottomScroll3").value);
	}

	[Fact]
	public void TheFinishedDollWearsThePaintedMakeUpLensAndChosenClothes ()
	{
		Run ("call UIMenuHandler NextButtonClick MakeUpScene", "mouse 300 300", "call ChicksDraw ChicksChange 0", "call ChicksDraw ActiveChicksBrush ChicksBrush",
			"call ChicksDraw DeActiveChicksBrush", "call LensChangeImageHandler ChangeImageTool Lens1");
		Sprite painted = Get<Image> ("ChicksImage").sprite;
		Run ("call UIMenuHandler NextButtonClick DressUpScene", "call DreesUpToolSelection ItemSelection 2",
			"call DreesUpToolSelection ToolSelection 5", "call DreesUpToolSelection ItemSelection 1", "call UIMenuHandler NextButtonClick ReadyScene");
		// The very sprite object painted in MakeUpScene, not a copy, is what ReadyScene shows on
		// the doll.
		Assert.Same (painted, Get<Image> ("chicks").sprite);
		Assert.True (Painted ("chicks") > 0);
		// Worked choices: item 2 in the category open at first gives Dress2, tool 5 with item 1
		// gives Crown1, untouched hair keeps Hair0, and pursh stays empty.
		Assert.Equal ("Lens1", Get<Image> ("rLens").sprite.name);
		Assert.Equal ("Dress2", Get<Image> ("dress").sprite.name);
		Assert.Equal ("Hair0", Get<Image> ("hair").sprite.name);
		Assert.Equal ("Crown1", Get<Image> ("crown").sprite.name);
		Assert.Null (Get<Image> ("pursh").sprite);
		Assert.True (Find ("dress").activeSelf);
		Assert.False (Find ("jeans").activeSelf);
		// Setting these fields directly and reloading shows that ReadyScene reads them on load:
		// jeans swap the dress for top and jeans, and an empty LensIndex hides the lens.
		PlayerManagment.IsJeans = true;
		PlayerManagment.LensIndex = string.Empty;
		Run ("load ReadyScene");
		Assert.False (Find ("dress").activeSelf);
		Assert.True (Find ("top").activeSelf && Find ("jeans").activeSelf);
		Assert.False (Find ("rLens").activeSelf);
	}

	[Fact]
	public void PinchZoomsWithinItsClampAndOneFingerPans ()
	{
		Run ("load ReadyScene", "touch 100 100 0 0 300 300 0 0");
		// Touches before MouseDown leave the starting scale of 0.5.
		Assert.Equal (0.5f, Find ("Doll").transform.localScale.x);
		Run ("call PinchZoomPan MouseDown", "touch 100 100 -10 -10 300 300 10 10");
		float grown = Find ("Doll").transform.localScale.x;
		// After MouseDown, spreading the fingers grows the scale up to a cap of 0.75, and a large
		// inward pinch stops at 0.25: one and a half times and half the start.
		Assert.True (grown > 0.25f && grown <= 0.75f);
		Run ("touch 100 100 -500 -500 900 900 500 500");
		Assert.Equal (0.75f, Find ("Doll").transform.localScale.x, 4);
		Run ("touch 0 0 500 500 100 100 -500 -500");
		Assert.Equal (0.25f, Find ("Doll").transform.localScale.x, 4);
		// One finger moved by 5,10 pans PinchZoomPan by that amount; after MouseUp the same touch
		// no longer moves it.
		Run ("touch 10 20 0 0", "touch 15 30 5 10");
		Assert.Equal (new Vector3 (5, 10, 0), Find ("PinchZoomPan").transform.localPosition);
		Run ("call PinchZoomPan MouseUp", "touch 15 30 5 10");
		Assert.Equal (new Vector3 (5, 10, 0), Find ("PinchZoomPan").transform.localPosition);
	}

	[Fact]
	public void BackgroundCyclesThroughFourWithItsParticles ()
	{
		Run ("load ReadyScene");
		Assert.False (Find ("Particle1").activeSelf);
		// From background 0, each change advances by one and wraps from 3 back to 0; only the
		// particle with the same index is active.
		foreach (int expected in new[] { 1, 2, 3, 0 }) {
			Run ("call BackGroundChange ChangeBg");
			Assert.Equal ("BackGround" + expected, Get<Image> ("BGImage").sprite.name);
			for (int i = 0; i < 4; i++)
				Assert.Equal (i == expected, Find ("Particle" + i).activeSelf);
		}
	}

	[Fact]
	public void ScreenshotShowsItsPanelSharesAndCloses ()
	{
		Run ("load ReadyScene", "call UIMenuHandler ScreenShotButtonClick");
		Assert.True (Logged ("banner ad destroyed"));
		Assert.True (Logged ("screenshot saved"));
		Run ("frames 3");
		Assert.True (Find ("ScreenShotPanel").activeSelf);
		Assert.NotNull (Get<Image> ("ScreenShotImage").sprite);
		Assert.False (PlayerManagment.isZoomEnable);
		// During the first 1.5 of waiting the tap-to-close button stays disabled, and zoom is off
		// while the panel is open.
		Assert.False (Get<Button> ("TapClosePanel").enabled);
		Assert.Equal (1f, Get<Image> ("BackGroundButton").color.a);
		Run ("wait 1.5");
		Assert.True (Get<Button> ("TapClosePanel").enabled);
		Run ("call ScreenShotAndShare TaptoShare");
		Assert.True (Logged ("Share: text \"" + PlayerManagment.shareMsgAndroid + "\" image"));
		Debug.Logged.Clear ();
		Run ("call ScreenShotAndShare CloseSSPanel");
		Assert.False (Find ("ScreenShotPanel").activeSelf);
		// Closing restores the overlay render mode and shows the banner again.
		Assert.Equal (RenderMode.ScreenSpaceOverlay, Get<Canvas> ("Canvas").renderMode);
		Assert.True (Logged ("banner ad shown"));
	}
}
