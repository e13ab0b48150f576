/*
 * Drives the make-up scene through the game's text commands and checks painting and erasing,
 * colour choice, the brush's flight home, long presses and the contact-lens panel. The base
 * constructor rebuilds a fresh game for each test. This constructor then dismisses the start-up
 * pop-up and moves to MakeUpScene, so every test begins there with nothing painted. Commands
 * passed to Run take effect in order, so the pointer is placed before a brush is armed. Results
 * are read back from scene objects, their components and PlayerManagment statics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MakeUpTests : GameTest
{
	public MakeUpTests ()
	{
		// Answers the pop-up raised at start so that it is no longer on screen when the scene
		// change and the tests run.
		SkipUpdate ();
		Run ("call UIMenuHandler NextButtonClick MakeUpScene");
	}

	/// <summary>
	/// Tells whether the page scroller can still move sideways; the tests use it to see that an
	/// armed brush locks the pages and that dropping the brush frees them.
	/// </summary>
	static bool Scrolls ()
	{
		return Get<ScrollRect> ("ScrollSnapRect").horizontal;
	}

	// dx, dy: the brush's offset from the pointer at this screen's scale (0.5).
	[Theory]
	[InlineData ("ChicksDraw", "ChicksChange", "ActiveChicksBrush ChicksBrush", "DeActiveChicksBrush", "ActiveChicksBrush Eraser", "ChicksImage", 95, -150)]
	[InlineData ("EyeShadowDraw", "ShadowChange", "ActiveShadowBrush ShadBrush", "DeActiveShadowBrush", "ActiveShadowBrush Eraser", "EyeShadowImage", 55, -125)]
	[InlineData ("EyeLinerDraw", "LinerChange", "ActiveLinerBrush LinerBrush", "DeActiveLinerBrush", "ActiveLinerBrush Eraser", "EyeLinerImage", 130, 5)]
	[InlineData ("LipsTickDraw", "LipsTickChange", "ActiveShadowBrush LipStick", "DeActiveShadowBrush", "ActiveShadowBrush Eraser", "LipsTickImage", 65, -125)]
	public void BrushPaintsTheChosenColourAndItsEraserClearsIt (string draw, string change, string brush, string drop, string eraser, string image, int dx, int dy)
	{
		// The pointer goes to (300, 300) before colour 1 is chosen and the brush is armed, so the
		// first stroke lands relative to that point.
		Run ("mouse 300 300", "call " + draw + " " + change + " 1", "call " + draw + " " + brush);
		Assert.True (Painted (image) > 0);
		// The brush tip paints at the pointer minus (dx, dy); for the cheek brush that is (300 -
		// 95, 300 + 150) = (205, 450). The green channel there must equal 1/3 to four places.
		Assert.Equal (1f / 3, Get<Image> (image).sprite.texture.GetPixel (300 - dx, 300 - dy).g, 4);
		// An armed brush turns sideways scrolling off, and dropping the brush turns it back on.
		Assert.False (Scrolls ());
		Run ("call " + draw + " " + drop);
		Assert.True (Scrolls ());
		// The pointer is moved onto the spot the brush tip painted before the eraser is armed, and
		// afterwards no painted pixels remain.
		Run ("mouse " + (300 - dx) + " " + (300 - dy), "call " + draw + " " + eraser);
		Assert.Equal (0, Painted (image));
	}

	[Fact]
	public void ChoosingAColourHidesItsPaletteIconAndFliesTheBrushHome ()
	{
		// Choosing colour 2 hides that colour's palette icon and swaps the brush sprite for the
		// matching one.
		Run ("call ChicksDraw ChicksChange 2");
		Assert.False (Find ("OriginalChicksBrush2").activeSelf);
		Assert.Equal ("ChicksBrush2", Get<Image> ("ChicksBrush").sprite.name);
		// After two seconds the flight home is over, and the brush's rest x lies between 240 and
		// 260.
		Run ("wait 2");
		Assert.InRange (Find ("ChicksBrush").transform.localPosition.x, 240, 260);
		// Choosing another colour brings the earlier icon back and hides the new one.
		Run ("call ChicksDraw ChicksChange 0");
		Assert.True (Find ("OriginalChicksBrush2").activeSelf);
		Assert.False (Find ("OriginalChicksBrush0").activeSelf);
	}

	// The pointer starts level with the rest point on x (screen 768 wide, so x - 384 is local).
	[Theory]
	[InlineData ("ChicksDraw", "ChicksChange", "ChicksBrush", 250, -350)]
	[InlineData ("EyeShadowDraw", "ShadowChange", "ShadBrush", 250, -350)]
	[InlineData ("EyeLinerDraw", "LinerChange", "LinerBrush", 150, -400)]
	[InlineData ("LipsTickDraw", "LipsTickChange", "LipStick", 250, -350)]
	public void BrushFliesAllTheWayHomeFromAPointerInLineWithItsRestPoint (string draw, string change, string brush, int x, int y)
	{
		// Local x is screen x minus 384, half of the 768-wide screen. For the cheek brush, x = 250
		// puts the pointer at 634, level with the rest point.
		Run ("mouse " + (x + 384) + " 300", "call " + draw + " " + change + " 1", "wait 2");
		Vector3 at = Find (brush).transform.localPosition;
		// Both coordinates are rounded to whole units, so a flight that stops short of (x, y)
		// fails the test.
		Assert.Equal ((x, y), (Mathf.RoundToInt (at.x), Mathf.RoundToInt (at.y)));
	}

	[Fact]
	public void LongPressOnAColourPaintsAtOnceUntilRelease ()
	{
		// At 0.4 seconds into the press no colour is chosen yet (index -1). By 0.5 seconds the
		// long press fires, chooses colour 1 and paints at once.
		Run ("mouse 300 300", "call OriginalChicksBrush1 OnPointerDown", "wait 0.4");
		Assert.Equal (-1, Get<ChicksDraw> ("ChicksDraw").CIndex);
		Run ("wait 0.1");
		Assert.Equal (1, Get<ChicksDraw> ("ChicksDraw").CIndex);
		Assert.True (Painted ("ChicksImage") > 0);
		// Releasing disarms the brush, clears the shared long-press flag and frees page scrolling
		// again.
		Run ("up");
		Assert.False (Get<ChicksDraw> ("ChicksDraw").IsActiveChicksBrush);
		Assert.False (PlayerManagment.isLongPress);
		Assert.True (Scrolls ());
		// A long press on the colour already chosen arms the brush again.
		Run ("call OriginalChicksBrush1 OnPointerDown", "wait 0.5");
		// The colour does not change, yet the brush is armed again and the flag is set again.
		Assert.True (Get<ChicksDraw> ("ChicksDraw").IsActiveChicksBrush);
		Assert.True (PlayerManagment.isLongPress);
	}

	[Fact]
	public void ReleasingOrLeavingBeforeHalfASecondCancelsTheLongPress ()
	{
		// Both presses end at 0.3 seconds, one by release and one by the pointer leaving. A
		// further second passes to show that no late long press fires.
		Run ("call OriginalEyeShadowBrush0 OnPointerDown", "wait 0.3", "call OriginalEyeShadowBrush0 OnPointerUp", "wait 1");
		Run ("call OriginalEyeLinerBrush0 OnPointerDown", "wait 0.3", "call OriginalEyeLinerBrush0 OnPointerExit", "wait 1");
		// An index of -1 means that no colour was ever chosen for either tool.
		Assert.Equal (-1, Get<EyeShadowDraw> ("EyeShadowDraw").EyeIndex);
		Assert.Equal (-1, Get<EyeLinerDraw> ("EyeLinerDraw").LinerIndex);
	}

	[Fact]
	public void ContactLensPanelScrollsInAndTheChosenLensShowsOnBothEyes ()
	{
		// Opening the panel animates its scrollbar, which reaches its end (above 0.99) within a
		// second.
		Run ("call LensChangeImageHandler OpenLensPanel", "wait 1");
		Assert.True (Find ("LensPanel").activeSelf);
		Assert.True (Get<Scrollbar> ("LensScrollbar").value > 0.99f);
		// The lens name picks one sprite for both eyes, starts the left-eye sparkle and stores the
		// name in PlayerManagment.LensIndex.
		Run ("call LensChangeImageHandler ChangeImageTool Lens2");
		Assert.Equal ("Lens2", Get<Image> ("RLens").sprite.name);
		Assert.Equal ("Lens2", Get<Image> ("LLens").sprite.name);
		Assert.True (Get<ParticleSystem> ("LLensSparkle").isPlaying);
		Assert.Equal ("Lens2", PlayerManagment.LensIndex);
		// Picking the same lens again does not play the particle sound a second time, so the log
		// holds that sound exactly once.
		Run ("call LensChangeImageHandler ChangeImageTool Lens2");
		Assert.Single (Debug.Logged, l => l == "sound: ParticleSound");
	}

	[Fact]
	public void LensIsRestoredByNameOrFallsBackToTheFirstAndHiddenOnReset ()
	{
		// After moving forward to DressUpScene and back with Previous, Lens3 is still shown.
		Run ("call LensChangeImageHandler ChangeImageTool Lens3", "call UIMenuHandler NextButtonClick DressUpScene", "call UIMenuHandler PrivousButtonClick MakeUpScene");
		Assert.Equal ("Lens3", Get<Image> ("RLens").sprite.name);
		// An unknown name falls back to the first lens, Lens0, on the eyes.
		Run ("call LensChangeImageHandler ChangeImageTool NoSuchLens");
		Assert.Equal ("Lens0", Get<Image> ("LLens").sprite.name);
		// That fallback lens is what comes back after the next round trip.
		Run ("call UIMenuHandler NextButtonClick DressUpScene", "call UIMenuHandler PrivousButtonClick MakeUpScene");
		Assert.Equal ("Lens0", Get<Image> ("RLens").sprite.name);
		// Next into MakeUpScene sets its reset flag, and the lens is hidden afterwards.
		Run ("call UIMenuHandler NextButtonClick MakeUpScene");
		Assert.False (Find ("RLens").activeSelf);
	}
}
