/*
 * Builds each scene in code when SceneManager loads it by name. Register ties each scene name to a
 * builder. Every builder runs Common first, and SplashScene also adds Global's ad, sound, purchase
 * and settings components. Builders create objects with Make and attach components with Add. They
 * assign the scripts' fields directly, or by reflection for fields listed as strings, and Painter
 * wires the four make-up painters from one pattern. Sprites are cached by name alone, so a name
 * asked for in two scenes yields one shared Sprite; ReadyScene depends on this to show
 * MakeUpScene's layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlneZo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the scene files would hold them: objects named after the fields
/// that hold them, with the components the scripts get from them, and the fields wired as Unity's
/// inspector would. Missing art is a blank placeholder made once and shared by every scene.
/// </summary>
public static class Scenes
{
	/// <summary>Painted layers and make-up sources are this size, so a brush stroke lands inside them.</summary>
	public const int PaintSize = 512;
	/// <summary>
	/// Keyed by name only: a later Art call with the same name but another colour or size gets back
	/// the first sprite. Arts("Dress", 3) therefore returns the same three sprites in MakeUp,
	/// DressUp and Ready.
	/// </summary>
	static readonly Dictionary<string, Sprite> art = new Dictionary<string, Sprite> ();

	public static void Register ()
	{
		// Global is built only for SplashScene, so each reload of the splash makes a fresh Global
		// object.
		SceneManager.AddBuilder ("SplashScene", () => { Global (); Common (); });
		SceneManager.AddBuilder ("SceneSelection", Common);
		SceneManager.AddBuilder ("SpaScene", () => { Common (); Spa (); });
		SceneManager.AddBuilder ("MakeUpScene", () => { Common (); MakeUp (); });
		SceneManager.AddBuilder ("DressUpScene", () => { Common (); DressUp (); });
		SceneManager.AddBuilder ("ReadyScene", () => { Common (); Ready (); });
	}

	/// <summary>A one-colour placeholder sprite, made once per name.</summary>
	public static Sprite Art (string name, Color color, int size = 8)
	{
		if (!art.TryGetValue (name, out Sprite sprite)) {
			// The texture is square: size 8 gives 64 pixels and PaintSize gives 262144, all set to
			// the one colour.
			var texture = new Texture2D (size, size) { name = name };
			texture.SetPixels (Enumerable.Repeat (color, size * size).ToArray ());
			art [name] = sprite = Sprite.Create (texture, new Rect (0, 0, size, size), new Vector2 (0.5f, 0.5f));
		}
		return sprite;
	}

	static Sprite Blank (string name)
	{
		return Art (name, Color.clear, PaintSize);
	}

	static Sprite[] Arts (string name, int count)
	{
		// Sprites are named name0 to name(count-1), with the red channel at i/count. For count 3
		// that is 0, 0.333 and 0.667, which keeps them apart in Show's colour output.
		return Enumerable.Range (0, count).Select (i => Art (name + i, new Color (i / (float)count, 0.5f, 1f, 1f))).ToArray ();
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var go = new GameObject (name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		// Activation comes after parenting, so an object made with active true under an inactive
		// parent is still inactive in the hierarchy.
		go.SetActive (active);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new()
	{
		return go.AddComponent<T> ();
	}

	static Image Img (string name, Sprite sprite, GameObject parent = null, bool active = true)
	{
		Image image = Add<Image> (Make (name, parent, active));
		image.sprite = sprite;
		return image;
	}

	static GameObject[] Many (string name, int count, GameObject parent = null)
	{
		return Enumerable.Range (0, count).Select (i => Make (name + i, parent)).ToArray ();
	}

	/// <summary>A painted layer placed so that a screen point maps to the same texture pixel.</summary>
	static Image Layer (string name, string sprite)
	{
		Image image = Img (name, Blank (sprite));
		// Screen sizes are integers, so on 1920 by 1080 the layer sits at (-960, -540).
		image.transform.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2);
		return image;
	}

	static GameObject Tool (string name, string tag, Vector2 slot, bool child = false)
	{
		// Tools have no parent. The tag comes from the caller; Soap and Erasher stay "Untagged".
		GameObject go = Make (name, null, true, tag);
		Add<Image> (go).sprite = Art (name, Color.white);
		Add<BoxCollider> (go);
		Add<InventoryTool> (go);
		Add<InventoryToolDrag> (go);
		((RectTransform)go.transform).anchoredPosition = slot;
		// The Effect child starts inactive; Shower, Steam and Cotton ask for it.
		if (child)
			Make (name + "Effect", go, false);
		return go;
	}

	static AudioSource Source (GameObject go)
	{
		AudioSource source = Add<AudioSource> (go);
		// Each source gets its own new clip named "Music"; Global makes three sources.
		source.clip = new AudioClip { name = "Music" };
		return source;
	}

	static void Global ()
	{
		GameObject g = Make ("Global");
		Add<PhoenixAds> (g);
		Add<GoogleAdsScript> (g);
		Add<FacebookAdsScript> (g);
		Add<VersionUpdater> (g);
		SoundManager sound = Add<SoundManager> (g);
		sound.MusicSource = Source (g);
		sound.EffectSource = Source (g);
		sound.ClockSource = Source (g);
		// Each name must match a public SoundManager field exactly; otherwise GetField returns
		// null and SetValue throws.
		foreach (string clip in new[] { "buttonSound", "EyeBrowSound", "ParticleSound", "ScreenShotSound", "WaterShowerSound", "SteamWaterSound" })
			typeof (SoundManager).GetField (clip).SetValue (sound, new AudioClip { name = clip });
		Add<PhoenixIAPManager> (g);
		Add<PhoenixIAPSystem> (g);
		// Both panels start inactive as children of Global, while their script objects stay
		// active.
		Add<PhoenixAdblock> (Make ("PhoenixAdblock", g)).PhoenixAdblockPanel = Make ("PhoenixAdblockPanel", g, false);
		Add<PhoenixAdblockActivated> (Make ("PhoenixAdblockActivated", g)).PhoenixAdblockActivatedPanel = Make ("PhoenixAdblockActivatedPanel", g, false);
		Add<PhoenixAndroidPermission> (g);
		Add<NativeSharehandler> (g);
		Add<AndroidBackButtonHandler> (g);
		Add<FacebookLike> (g);
		Add<PhoenixAPI> (g);
	}

	static void Common ()
	{
		Add<CommonScript> (Make ("CommonScript"));
		CustomPopUpScript popUp = Add<CustomPopUpScript> (Make ("CustomPopUpScript"));
		// The pop-up panel starts hidden. It holds the title and message texts and three buttons,
		// PopUpButton0 to PopUpButton2, each with a Text child such as PopUpButton0Text.
		popUp.GameCustomPopupPanel = Make ("GameCustomPopupPanel", popUp.gameObject, false);
		popUp.TitleText = Add<Text> (Make ("TitleText", popUp.GameCustomPopupPanel));
		popUp.PopUpText = Add<Text> (Make ("PopUpText", popUp.GameCustomPopupPanel));
		popUp.PopUpButtons = Many ("PopUpButton", 3, popUp.GameCustomPopupPanel);
		foreach (GameObject button in popUp.PopUpButtons)
			Add<Text> (Make (button.name + "Text", button));
		UIMenuHandler menu = Add<UIMenuHandler> (Make ("UIMenuHandler"));
		menu.MenuOpenButton = Make ("MenuOpenButton");
		// The menu button's Animator starts in the state named here.
		Add<Animator> (menu.MenuOpenButton).defaultState = "UIMenu_Panel_Open";
		menu.Musictoggle = Img ("Musictoggle", null);
		menu.Soundtoggle = Img ("Soundtoggle", null);
		// The on sprites are white and the off sprites clear, so Show's colour output tells the
		// toggle states apart.
		menu.BT_Music_On = Art ("BT_Music_On", Color.white);
		menu.BT_Music_Off = Art ("BT_Music_Off", Color.clear);
		menu.BT_Sound_On = Art ("BT_Sound_On", Color.white);
		menu.BT_Sound_Off = Art ("BT_Sound_Off", Color.clear);
	}

	static void ScreenShot (params GameObject[] closeOther)
	{
		ScreenShotAndShare shot = Add<ScreenShotAndShare> (Make ("ScreenShotAndShare"));
		// The screenshot panel starts hidden; the image and the tap-to-close button live under it.
		shot.ScreenShotPanel = Make ("ScreenShotPanel", null, false);
		shot.ScreenShotImage = Img ("ScreenShotImage", null, shot.ScreenShotPanel);
		shot.TapClosePanel = Make ("TapClosePanel", shot.ScreenShotPanel);
		Add<Button> (shot.TapClosePanel);
		shot.MenuPanel = Make ("MenuPanel");
		Add<Animator> (shot.MenuPanel);
		// Each button handed in gets a Button and an Image. Spa and MakeUp pass MenuButton; Ready
		// also passes BackGroundButton.
		foreach (GameObject button in closeOther) {
			Add<Button> (button);
			Add<Image> (button);
		}
		shot.CloseOtherBtn = closeOther;
	}

	static ResoluationWiseSet Resolution ()
	{
		ResoluationWiseSet set = Add<ResoluationWiseSet> (Make ("ResoluationWiseSet"));
		// An empty array leaves nothing to reset in Spa and MakeUp; Ready replaces it with the
		// doll.
		set.gameArray = new ResetObj[0];
		return set;
	}

	static void Spa ()
	{
		// Made before the tools, so it moves the eraser before InventoryTool records its slot.
		ResoluationWiseSet resolution = Resolution ();
		SpaMaskScript spa = Add<SpaMaskScript> (Make ("SpaMaskScript"));
		spa.mask = Layer ("mask", "Mask");
		// The mask's collider starts off.
		Add<BoxCollider> (spa.mask.gameObject).enabled = false;
		Add<Animator> (spa.mask.gameObject);
		spa.body = Img ("body", Art ("Body", Color.white));
		// Both sources are opaque PaintSize textures in different colours, the same size as the
		// mask layer.
		spa.OriginalMask = Art ("OriginalMask", new Color (0.4f, 0.8f, 0.4f, 1f), PaintSize);
		spa.OriginalCreamMask = Art ("OriginalCreamMask", new Color (1f, 1f, 0.9f, 1f), PaintSize);
		spa.Soap = Tool ("Soap", "Untagged", new Vector2 (300, -400));
		// Tools are spaced 100 apart along y -400, from Soap at 300 to Cotton at -300; the Erasher
		// sits one row higher at (-300, -300).
		spa.Shower = Tool ("Shower", "Shower", new Vector2 (200, -400), true);
		spa.Shower.GetComponent<InventoryToolDrag> ().icon_Shower_2 = Art ("Shower2", Color.white);
		spa.Brush = Tool ("Brush", "Brush", new Vector2 (100, -400));
		spa.Steam = Tool ("Steam", "Steam", new Vector2 (0, -400), true);
		spa.PimpleRemover = Tool ("PimpleRemover", "Pimple", new Vector2 (-100, -400));
		spa.EyeBrowRemover = Tool ("EyeBrowRemover", "EyeBrow", new Vector2 (-200, -400));
		// EyeBrowRemover gets its inactive Effect child here rather than through Tool.
		Make ("EyeBrowRemoverEffect", spa.EyeBrowRemover, false);
		spa.Cotton = Tool ("Cotton", "Powder", new Vector2 (-300, -400), true);
		spa.Erasher = Tool ("Erasher", "Untagged", new Vector2 (-300, -300));
		// Each field gets its own active, parentless object; the names must match public
		// SpaMaskScript fields.
		foreach (string name in new[] { "OriginalSoap", "OriginalShower", "OriginalCreamShower", "OriginalBrush", "OriginalSteam", "OriginalPimpleRemover", "OriginalEyeBrowRemover", "OriginalCotton" })
			typeof (SpaMaskScript).GetField (name).SetValue (spa, Make (name));
		spa.Pimple_2 = Art ("Pimple_2", Color.white);
		spa.Eye = Make ("Eye", null, false);
		resolution.Eraser = spa.Erasher;
		ScreenShot (Make ("MenuButton"));

		EyeCoverScript eyes = Add<EyeCoverScript> (Make ("EyeCoverScript"));
		eyes.EyeLeft = Make ("EyeLeft", null, false);
		eyes.EyeRight = Make ("EyeRight", null, false);
		eyes.CoverLeft = Make ("CoverLeft");
		eyes.CoverRight = Make ("CoverRight");
		InventoryObject inventory = Add<InventoryObject> (Make ("InventoryObject"));
		inventory.EyeClose = Make ("EyeClose", null, false);
		inventory.EyeCover = Make ("EyeCover", null, false);

		// The pimple script goes on the PimpleRemover tool object itself.
		PimpleRemoverTool pimples = Add<PimpleRemoverTool> (spa.PimpleRemover);
		pimples.pimpleImg = Many ("Pimple", 3);
		// All three pimples are tagged "Pimple" and share the one "Pimple" sprite; their colliders
		// and animators start off. Each PimpleOne.p points at its own object.
		foreach (GameObject pimple in pimples.pimpleImg) {
			pimple.tag = "Pimple";
			Add<Image> (pimple).sprite = Art ("Pimple", Color.white);
			Add<BoxCollider> (pimple).enabled = false;
			Add<Animator> (pimple).enabled = false;
			Add<PimpleOne> (pimple).p = pimple;
		}
		EyeBrowRemoverTool brows = Add<EyeBrowRemoverTool> (spa.EyeBrowRemover);
		// Eyebrowimg is the tool object itself, not one of the hairs.
		brows.Eyebrowimg = spa.EyeBrowRemover;
		brows.EyeBrowImage = Many ("EyeBrowHair", 3);
		// The hairs have no Image. Each is tagged "EyeBrow" with its collider off, and its
		// Rigidbody shows in Show as gravity.
		foreach (GameObject hair in brows.EyeBrowImage) {
			hair.tag = "EyeBrow";
			Add<BoxCollider> (hair).enabled = false;
			Add<Rigidbody> (hair);
		}
		PowderTool powder = Add<PowderTool> (Make ("PowderTool"));
		powder.body = powder.gameObject;
		// An alpha of 0 makes the powder body start out invisible.
		Add<Image> (powder.body).color = new Color32 (255, 255, 255, 0);
		Add<BoxCollider> (powder.body).enabled = false;

		SpaInventoryTool pages = Add<SpaInventoryTool> (Make ("SpaInventoryTool"));
		pages.SpaInventoryScrollPanel = Make ("SpaInventoryScrollPanel");
		Add<ScrollRect> (pages.SpaInventoryScrollPanel);
		pages.SpaInventoryToolScrollPanel = Make ("SpaInventoryToolScrollPanel", pages.SpaInventoryScrollPanel);
		pages.SpaInventoryScrollbar = Add<Scrollbar> (Make ("SpaInventoryScrollbar"));
		// Prefabs is inactive, so the page and the eight icons under it are inactive in the
		// hierarchy.
		GameObject prefabs = Make ("Prefabs", null, false);
		GameObject page = Make ("SpaInventoryPanelPrefab", prefabs);
		Add<LayoutElement> (page);
		GameObject[] icons = Many ("SpaToolIcon", 8, prefabs);
		// All four panels share one page object and take two icons each: panel 0 gets SpaToolIcon0
		// and 1, panel 3 gets 6 and 7.
		pages.SpaInventoryMainPanel = Enumerable.Range (0, 4).Select (i => new SpaInventoryPanel {
			SpaInventoryPanelPrefab = page,
			InventoryTool = icons.Skip (i * 2).Take (2).ToArray ()
		}).ToArray ();
	}

	/// <summary>A make-up painter's objects: its image, brush, eraser, colours, palette with long press and end marker.</summary>
	class Parts
	{
		public Image image;
		public GameObject brush, eraser;
		public Sprite[] sources, brushes;
		public GameObject[] palette;
		public RectTransform end;
	}

	static void Painter<T> (string part, string brush, Action<T, Parts> wire, Action<T, int> longPress) where T : MonoBehaviour, new()
	{
		T draw = Add<T> (Make (typeof (T).Name));
		// For part "Chicks" this makes the ChicksImage layer on Blank("Chicks"), ChicksEraser,
		// opaque ChicksColour0 to 2 (green 0, 1/3, 2/3), ChicksBrush0 to 2, OriginalChicksBrush0
		// to 2 and ChicksEndAnimPos.
		var parts = new Parts {
			image = Layer (part + "Image", part),
			brush = Make (brush),
			eraser = Make (part + "Eraser"),
			sources = Enumerable.Range (0, 3).Select (i => Art (part + "Colour" + i, new Color (1f, i / 3f, 0.5f, 1f), PaintSize)).ToArray (),
			brushes = Arts (part + "Brush", 3),
			palette = Many ("Original" + part + "Brush", 3),
			end = (RectTransform)Make (part + "EndAnimPos").transform
		};
		Add<Image> (parts.brush);
		Add<InventoryTool> (parts.eraser);
		((RectTransform)parts.eraser.transform).anchoredPosition = new Vector2 (300, -450);
		for (int i = 0; i < parts.palette.Length; i++) {
			// Each listener gets its own copy of the index. The loop variable is shared, so
			// capturing i itself would hand 3 to every listener.
			int index = i;
			Add<ButtonLongPress> (parts.palette [i]).onLongPress.AddListener (() => longPress (draw, index));
		}
		parts.end.localPosition = new Vector3 (250, -350);
		// wire runs last, after every part has been made and placed.
		wire (draw, parts);
	}

	static void MakeUp ()
	{
		Resolution ();
		ScreenShot (Make ("MenuButton"));
		Arrays ();
		// ScrollSnapRect goes onto the same object as the ScrollRect, after it.
		Add<ScrollRect> (Make ("ScrollSnapRect")).gameObject.AddComponent<ScrollSnapRect> ();

		Painter<ChicksDraw> ("Chicks", "ChicksBrush", (d, p) => {
			d.ChicksImage = p.image; d.ChicksBrush = p.brush; d.Eraser = p.eraser; d.OriginalChicks = p.sources; d.Brush = p.brushes; d.OriginalChicksBrush = p.palette; d.ChickEndAnimPos = p.end;
		}, (d, i) => d.LongPress (i));
		Painter<EyeShadowDraw> ("EyeShadow", "ShadBrush", (d, p) => {
			d.EyeShadowImage = p.image; d.ShadBrush = p.brush; d.Eraser = p.eraser; d.OriginalShadow = p.sources; d.EyeBrush = p.brushes; d.OriginalShadBrush = p.palette; d.EyeShadowEndAnimPos = p.end;
		}, (d, i) => d.LongPress (i));
		Painter<EyeLinerDraw> ("EyeLiner", "LinerBrush", (d, p) => {
			d.EyeLinerImage = p.image; d.LinerBrush = p.brush; d.Eraser = p.eraser; d.OriginalLiner = p.sources; d.EyeBrush = p.brushes; d.OriginalLinerBrush = p.palette; d.EyeLinerEndAnimPos = p.end;
		}, (d, i) => d.LongPress (i));
		Painter<LipsTickDraw> ("LipsTick", "LipStick", (d, p) => {
			d.LipsTickImage = p.image; d.LipStick = p.brush; d.Eraser = p.eraser; d.OriginalLip = p.sources; d.Lipstick = p.brushes; d.OriginalLipstick = p.palette; d.LipstickEndAnimPos = p.end;
			// LipStick is the only painter brush that starts inactive.
			p.brush.SetActive (false);
		}, (d, i) => d.LongPress (i));

		LensChangeImageHandler lens = Add<LensChangeImageHandler> (Make ("LensChangeImageHandler"));
		lens.RLens = Lens ("RLens");
		lens.LLens = Lens ("LLens");
		lens.LensPanel = Make ("LensPanel", null, false);
		// The scrollbar sits under LensPanel, so it starts inactive in the hierarchy.
		lens.LensScrollbar = Add<Scrollbar> (Make ("LensScrollbar", lens.LensPanel));
	}

	static Image Lens (string name)
	{
		Image lens = Img (name, null);
		// The sparkle child starts inactive, with its ParticleSystem already attached.
		Add<ParticleSystem> (Make (name + "Sparkle", lens.gameObject, false));
		return lens;
	}

	static void Arrays ()
	{
		ArrayManager arrays = Add<ArrayManager> (Make ("ArrayManager"));
		arrays.dressArray = Arts ("Dress", 3);
		arrays.topAraray = Arts ("Top", 3);
		arrays.jeansArray = Arts ("Jeans", 3);
		arrays.hairArray = Arts ("Hair", 3);
		arrays.purshArray = Arts ("Pursh", 3);
		arrays.shoesArray = Arts ("Shoes", 3);
		arrays.necklessArray = Arts ("Neckless", 3);
		arrays.crownArray = Arts ("Crown", 3);
		arrays.earringArray = Arts ("Earring", 3);
		// LensArray holds four sprites and the others three; field names are used as they stand.
		arrays.LensArray = Arts ("Lens", 4);
	}

	static void DressUp ()
	{
		Arrays ();
		DreesUpToolSelection tools = Add<DreesUpToolSelection> (Make ("DreesUpToolSelection"));
		// The seven buttons are set by reflection. DressUpTool and BottomScroll each also hold
		// seven entries, and every DressUpTool panel starts hidden.
		foreach (string button in new[] { "DressBtn", "HairBtn", "PrushBtn", "ShoesBtn", "NecklessBtn", "Crownbtn", "Eairring" })
			typeof (DreesUpToolSelection).GetField (button).SetValue (tools, Make (button));
		tools.DressUpTool = Many ("DressUpTool", 7);
		foreach (GameObject panel in tools.DressUpTool)
			panel.SetActive (false);
		tools.BottomScroll = Enumerable.Range (0, 7).Select (i => Add<Scrollbar> (Make ("BottomScroll" + i))).ToArray ();
		tools.SideItemPanel = Make ("SideItemPanel", null, false);
	}

	static void Ready ()
	{
		ResoluationWiseSet resolution = Resolution ();
		Arrays ();
		PinchZoomPan zoom = Add<PinchZoomPan> (Make ("PinchZoomPan"));
		GameObject doll = Make ("Doll", zoom.gameObject);
		// This replaces the empty array from Resolution, so the doll is the only object reset,
		// with its scale set.
		resolution.gameArray = new[] { new ResetObj { gameObj = doll, IsScaleSet = true } };
		SetAllImageToDoll all = Add<SetAllImageToDoll> (doll);
		// Fifteen Image children of Doll, each assigned to the SetAllImageToDoll field of the same
		// name.
		foreach (string part in new[] { "chicks", "lip", "eyeLiner", "eyeBack", "rLens", "lLens", "dress", "top", "jeans", "hair", "pursh", "shoes", "neckless", "crown", "earring" })
			typeof (SetAllImageToDoll).GetField (part).SetValue (all, Img (part, null, doll));
		// The Blank names match the painters' parts, so these are the same Sprite objects as
		// MakeUpScene's ChicksImage, LipsTickImage, EyeLinerImage and EyeShadowImage layers.
		all.ChickSprite = Blank ("Chicks");
		all.LipSprite = Blank ("LipsTick");
		all.eyelinerSprite = Blank ("EyeLiner");
		all.eyebackSprite = Blank ("EyeShadow");
		SetMakeUpHandler makeUp = Add<SetMakeUpHandler> (Make ("SetMakeUpHandler"));
		// SetMakeUpHandler gets the same Images and sprites, so both scripts act on one set of
		// doll parts.
		makeUp.Chicks = all.chicks;
		makeUp.Lip = all.lip;
		makeUp.EyeLiner = all.eyeLiner;
		makeUp.EyeBack = all.eyeBack;
		makeUp.RLens = all.rLens;
		makeUp.LLens = all.lLens;
		makeUp.ChickSprite = all.ChickSprite;
		makeUp.LipSprite = all.LipSprite;
		makeUp.eyelinerSprite = all.eyelinerSprite;
		makeUp.eyebackSprite = all.eyebackSprite;

		zoom.ZoomImage = (RectTransform)doll.transform;
		zoom.canvas = Add<Canvas> (Make ("Canvas"));
		BackGroundChange background = Add<BackGroundChange> (Make ("BackGroundChange"));
		background.BackGround = Arts ("BackGround", 4);
		background._particle = Many ("Particle", 4);
		// Only the first particle stays active, matching BGImage starting with BackGround[0].
		foreach (GameObject particle in background._particle.Skip (1))
			particle.SetActive (false);
		background.BGImage = Img ("BGImage", background.BackGround [0]);
		ScreenShot (Make ("MenuButton"), Make ("BackGroundButton"));
	}
}
