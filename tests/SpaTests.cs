/*
 * Checks the spa scene's tools: soap, the cream brush and the eraser on the mask texture, the
 * shower, steam and the pimple remover, the eyebrow remover, cotton powder, the eye covers and
 * blinking, dragging tools, and the tool page scroller. The constructor skips the start-up pop-up
 * and moves to SpaScene, so each test starts there on a fresh game. A tool is armed with
 * ActiveBrush and dropped with DeActiveBrush. Contacts are driven by "trigger" commands, and
 * results are read from colliders, colours, active flags, sound log lines and mask pixels.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpaTests : GameTest
{
	public SpaTests ()
	{
		SkipUpdate ();
		Run ("call UIMenuHandler NextButtonClick SpaScene");
	}

	/// <summary>
	/// Reads one pixel of the mask image's texture, where soap and cream are painted.
	/// </summary>
	static Color Pixel (int x, int y)
	{
		return Get<Image> ("mask").sprite.texture.GetPixel (x, y);
	}

	[Fact]
	public void SoapAndCreamBrushPaintTheMaskAndTheEraserClearsIt ()
	{
		// Soap paints straight under the pointer at (200, 200), in the colour of the soap mask.
		Run ("mouse 200 200", "call SpaMaskScript ActiveBrush Soap");
		Assert.Equal (Get<SpaMaskScript> ("SpaMaskScript").OriginalMask.texture.GetPixel (0, 0), Pixel (200, 200));
		// The eraser clears every painted pixel from the mask.
		Run ("call SpaMaskScript DeActiveBrush", "call SpaMaskScript ActiveBrush Eraser");
		Assert.Equal (0, Painted ("mask"));
		// The brush is armed with the pointer still at (200, 200), so its tip lands at (200 - 80 ×
		// 0.5, 200 + 260 × 0.5) = (160, 330).
		Run ("call SpaMaskScript DeActiveBrush", "call SpaMaskScript ActiveBrush Brush");
		// The brush tip is offset (80, -260) times the scale (0.5) from the pointer.
		Assert.Equal (Get<SpaMaskScript> ("SpaMaskScript").OriginalCreamMask.texture.GetPixel (0, 0), Pixel (160, 330));
		// Dropping the brush shows its palette icon again and puts the brush back at (100, -400).
		Run ("call SpaMaskScript DeActiveBrush");
		Assert.True (Find ("OriginalBrush").activeSelf);
		Assert.Equal (new Vector2 (100, -400), ((RectTransform)Find ("Brush").transform).anchoredPosition);
	}

	[Fact]
	public void ShowerWetsTheMaskWithItsSoundAndClosesOpenEyes ()
	{
		// EyeCoverLeftButton opens the left eye, turning EyeLeft on as the blink test shows.
		// Arming the shower then closes the eye again and shows its cover.
		Run ("call EyeCoverScript EyeCoverLeftButton", "call SpaMaskScript ActiveBrush Shower");
		Assert.True (Get<BoxCollider> ("mask").enabled);
		Assert.True (Logged ("sound: WaterShowerSound (loop)"));
		Assert.True (Find ("ShowerEffect").activeSelf);
		Assert.False (Find ("EyeLeft").activeSelf);
		Assert.True (Find ("CoverLeft").activeSelf);
		// Dropping the shower turns off the mask collider, and the clock source stops playing.
		Run ("call SpaMaskScript DeActiveBrush");
		Assert.False (Get<BoxCollider> ("mask").enabled);
		Assert.False (Get<SoundManager> ("Global").ClockSource.isPlaying);
		Assert.True (Find ("OriginalShower").activeSelf);
	}

	[Fact]
	public void SteamAndPimpleRemoverFadePimplesWhileTouching ()
	{
		// Steam turns on the pimples' colliders so that the remover can touch them.
		Run ("call SpaMaskScript ActiveBrush Steam");
		Assert.True (Get<BoxCollider> ("Pimple1").enabled);
		Assert.True (Logged ("sound: SteamWaterSound (loop)"));
		Run ("call SpaMaskScript DeActiveBrush", "call SpaMaskScript ActiveBrush PimpleRemover");
		// Each stay lowers the pimple's alpha by 5 of 255, so two stays give 245.
		Run ("trigger stay PimpleRemover Pimple0", "trigger stay PimpleRemover Pimple0");
		Assert.Equal (245, Mathf.RoundToInt (Get<Image> ("Pimple0").color.a * 255));
		Assert.True (Get<Animator> ("Pimple0").enabled);
		// Leaving the pimple stops its animator.
		Run ("trigger exit PimpleRemover Pimple0");
		Assert.False (Get<Animator> ("Pimple0").enabled);
		// 49 more stays bring alpha to 0 (245 - 49 × 5).
		for (int i = 0; i < 49; i++)
			Run ("trigger stay PimpleRemover Pimple0");
		// Faded out, the pimple takes no more contacts.
		Assert.False (Get<BoxCollider> ("Pimple0").enabled);
		// Dropping the tool turns the pimple colliders off again.
		Run ("call SpaMaskScript DeActiveBrush");
		Assert.False (Get<BoxCollider> ("Pimple1").enabled);
	}

	[Fact]
	public void EyebrowRemoverPlucksAHairAndShowsItsEffectForHalfASecond ()
	{
		// Before the remover is armed, the hair takes no contact because one of the colliders is
		// off.
		Assert.Equal ("no contact: a collider is off", Run ("trigger enter EyeBrowRemover EyeBrowHair0"));
		// The plucked hair starts to fall, the tool hides (alpha 0) and its effect shows; half a
		// second later both are back as before.
		Run ("call SpaMaskScript ActiveBrush EyeBrowRemover", "trigger enter EyeBrowRemover EyeBrowHair0");
		Assert.True (Get<Rigidbody> ("EyeBrowHair0").useGravity);
		Assert.True (Logged ("sound: EyeBrowSound"));
		Assert.Equal (0f, Get<Image> ("EyeBrowRemover").color.a);
		Assert.True (Find ("EyeBrowRemoverEffect").activeSelf);
		Run ("wait 0.5");
		Assert.Equal (1f, Get<Image> ("EyeBrowRemover").color.a);
		Assert.False (Find ("EyeBrowRemoverEffect").activeSelf);
	}

	[Fact]
	public void CottonPowderFadesInUpToFull ()
	{
		Run ("call SpaMaskScript ActiveBrush Cotton");
		Assert.True (Find ("CottonEffect").activeSelf);
		// Each stay adds 5 of 255 to the powder's alpha, so two stays give 10.
		Run ("trigger stay Cotton PowderTool", "trigger stay Cotton PowderTool");
		Assert.Equal (10, Mathf.RoundToInt (Get<Image> ("PowderTool").color.a * 255));
		// 60 more stays would give 310, so alpha stops at full.
		for (int i = 0; i < 60; i++)
			Run ("trigger stay Cotton PowderTool");
		Assert.Equal (1f, Get<Image> ("PowderTool").color.a);
		Run ("call SpaMaskScript DeActiveBrush");
		Assert.False (Get<BoxCollider> ("PowderTool").enabled);
	}

	[Fact]
	public void EyesBlinkOnlyWhileBothCoversAreOn ()
	{
		// The eye is on at 0.1 seconds and off by 0.5, so blinking runs from the start.
		Run ("wait 0.1");
		Assert.True (Find ("Eye").activeSelf);
		Run ("wait 0.4");
		Assert.False (Find ("Eye").activeSelf);
		// Opening one eye stops the blink, and it resumes only once both eyes are reset.
		Run ("call EyeCoverScript EyeCoverLeftButton");
		Assert.True (Find ("EyeLeft").activeSelf);
		Assert.False (Get<SpaMaskScript> ("SpaMaskScript").IsEyeBlink);
		Run ("call EyeCoverScript EyeCoverResetRightButton");
		Assert.False (Get<SpaMaskScript> ("SpaMaskScript").IsEyeBlink);
		Run ("call EyeCoverScript EyeCoverResetLeftButton");
		Assert.True (Get<SpaMaskScript> ("SpaMaskScript").IsEyeBlink);
	}

	[Fact]
	public void ATaggedToolFollowsTheDragAndReturnsOnRelease ()
	{
		// The brush follows the pointer to (50, 60), but the soap, dragged the same way, stays
		// put. EyeClose shows during the drag.
		Run ("mouse 50 60", "call Brush OnMouseDrag", "call Soap OnMouseDrag");
		Assert.Equal (new Vector3 (50, 60, 0), Find ("Brush").transform.position);
		Assert.Equal (new Vector3 (300, -400, 0), Find ("Soap").transform.position);
		Assert.True (Find ("EyeClose").activeSelf);
		// Releasing returns the brush to its rest position and hides EyeClose.
		Run ("call Brush OnMouseUp");
		Assert.Equal (new Vector3 (100, -400, 0), Find ("Brush").transform.position);
		Assert.False (Find ("EyeClose").activeSelf);
	}

	[Fact]
	public void ToolPagesStepOnePageAndStopAtBothEnds ()
	{
		// Two frames let the panel build its pages: four pages, the last of them holding two
		// tools.
		Run ("frames 2");
		Assert.Equal (4, Find ("SpaInventoryToolScrollPanel").transform.childCount);
		Assert.Equal (2, Find ("SpaInventoryToolScrollPanel").transform.GetChild (3).childCount);
		// Each step moves the scrollbar by one third, since four pages leave three steps between
		// them.
		Run ("call SpaInventoryTool NextInventoryToolItem");
		Assert.Equal (1f / 3, Get<Scrollbar> ("SpaInventoryScrollbar").value, 4);
		// Steps past the last page leave the scrollbar at 1.
		Run ("call SpaInventoryTool NextInventoryToolItem", "call SpaInventoryTool NextInventoryToolItem", "call SpaInventoryTool NextInventoryToolItem");
		Assert.Equal (1f, Get<Scrollbar> ("SpaInventoryScrollbar").value, 4);
		Run ("call SpaInventoryTool PreviousInventoryToolItem");
		Assert.Equal (2f / 3, Get<Scrollbar> ("SpaInventoryScrollbar").value, 4);
		// Four steps back from 2/3 reach 0 and stay there.
		for (int i = 0; i < 4; i++)
			Run ("call SpaInventoryTool PreviousInventoryToolItem");
		Assert.Equal (0f, Get<Scrollbar> ("SpaInventoryScrollbar").value);
	}
}
