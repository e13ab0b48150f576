/*
 * Lets the player use one tool at a time on a face image. ActiveBrush picks a tool by name,
 * records it in tp, raises IsActiveBrush and switches the colliders, sounds and icons that tool
 * needs. DeActiveBrush undoes those changes for the same tool. Each frame Update moves the active
 * tool to the cursor; for soap, brush and eraser it also paints a disk into the mask sprite's
 * texture with Circle and uploads it with Apply. ResetImage clears the mask at Start and whenever
 * PlayerManagment.IsSpaReset is raised, while EyeBlink blinks Eye only while IsEyeBlink holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

public class SpaMaskScript : MonoBehaviour {
	public static SpaMaskScript Instance;
	/// <summary>
	/// Tool chosen by ActiveBrush. Update and Circle branch on it, and DeActiveBrush uses it to
	/// decide what to undo before setting it back to None.
	/// </summary>
	BrushType tp;
	/// <summary>
	/// Gates all per-frame tool movement and painting in Update.
	/// </summary>
	bool IsActiveBrush = false;
	/// <summary>
	/// mask is the Image whose sprite texture is painted; that texture must be readable and
	/// writable for GetPixels and SetPixel to work.
	/// </summary>
	public Image mask,body;
	/// <summary>
	/// Source pixels that Soap strokes copy into the mask at the same coordinates; ResetImage also
	/// sizes its clear buffer from this texture.
	/// </summary>
	public Sprite OriginalMask;
	/// <summary>
	/// Source pixels that Brush strokes copy into the mask.
	/// </summary>
	public Sprite OriginalCreamMask;

	/// <summary>
	/// Each tool pairs a moving object with an Original icon. The icon is hidden while the tool is
	/// active and shown again by DeActiveBrush.
	/// </summary>
	public GameObject Soap;
	public GameObject OriginalSoap;
	public GameObject Shower;
	public GameObject OriginalShower;
	public GameObject OriginalCreamShower;
	public GameObject Brush;
	public GameObject OriginalBrush;
	public GameObject Steam;
	public GameObject OriginalSteam;
	public GameObject PimpleRemover;
	public GameObject OriginalPimpleRemover;
	public GameObject EyeBrowRemover;
	public GameObject OriginalEyeBrowRemover;
	public GameObject Cotton;
	public GameObject OriginalCotton;
	public GameObject Erasher;

	/// <summary>
	/// One value per tool, plus None for the idle state that DeActiveBrush restores.
	/// </summary>
	public enum BrushType
	{
		None,
		Eraser,
		Soap,
		Shower,
		Brush,
		Steam,
		PimpleRemover,
		EyeBrowRemover,
		Cotton

	}

	/// <summary>
	/// Stroke radius in texture pixels. Update sets it to 100 for soap and eraser and 80 for brush
	/// before each Circle call, so the initial 50 never reaches painting.
	/// </summary>
	int Rds = 50;
	/// <summary>
	/// Scratch values for Circle: loop offsets, column height d and the four mirrored coordinates.
	/// </summary>
	int x; int y;
	int px = 0;int nx = 0; int py = 0; int ny = 0;

	int d = 0;
	 
	/// <summary>
	/// Cached in Start so Update can move tools without a GetComponent call each frame.
	/// </summary>
	RectTransform SoapPos;
	RectTransform EraserPos;
	RectTransform ShowerPos;
	RectTransform BrushPos;
	RectTransform SteamPos;
	RectTransform PimplePos;
	RectTransform EyeBrowPos;
	RectTransform CottonPos;

	public Sprite Pimple_2;

	public GameObject Eye;

	/// <summary>
	/// Read by EyeBlink on each tick; ActiveBrush clears it and DeActiveBrush sets it again.
	/// </summary>
	public bool IsEyeBlink = true;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		// Start runs before the first Update, so these caches are filled before any tool is moved.
		SoapPos = Soap.GetComponent<RectTransform> ();
		EraserPos = Erasher.GetComponent<RectTransform>();
		ShowerPos = Shower.GetComponent<RectTransform> ();
		BrushPos = Brush.GetComponent<RectTransform> ();
		SteamPos = Steam.GetComponent<RectTransform> ();
		PimplePos = PimpleRemover.GetComponent<RectTransform> ();
		EyeBrowPos = EyeBrowRemover.GetComponent<RectTransform> ();
		CottonPos = Cotton.GetComponent<RectTransform> ();

		//Resetbutton
		CommonScript.Instance.ResetButtonClickPress ();
		// Lowered here so Update does not repeat the reset done just below.
		PlayerManagment.IsSpaReset = false;
		ResetImage ();

		// Apply uploads the cleared pixels; SetPixels changes are not shown until it runs.
		mask.sprite.texture.Apply ();

		// Starts the blink loop, which reschedules itself.
		EyeBlink ();
    }

	/// <summary>
	/// Nm selects the tool; a name that matches no branch leaves the current tool and flags
	/// unchanged.
	/// </summary>
	public void ActiveBrush(string Nm)
	{
		if (Nm == "Soap") {
			// A mask that has faded below full alpha is cleared first and then made opaque again
			// before painting starts.
			if (mask.color.a < 1) {
				ResetImage ();
				mask.sprite.texture.Apply ();
			}
			mask.color = new Color32 (255, 255, 255, 255);
			mask.gameObject.SetActive (false);
			mask.gameObject.SetActive (true);
			OriginalSoap.SetActive (false);
			Eye.SetActive (true);
			IsEyeBlink = false;
		
			IsActiveBrush = true;
			tp = BrushType.Soap;
		} else if (Nm == "Eraser") {
			IsActiveBrush = true;
            IsEyeBlink = false;
            Eye.SetActive (true);
			tp = BrushType.Eraser;
		} else if (Nm == "Shower") {
			mask.gameObject.GetComponent<BoxCollider> ().enabled = true;
			SoundManager.Instance.StopClockSound();
			SoundManager.Instance.PlayClockSound (SoundManager.Instance.WaterShowerSound);
			OriginalShower.SetActive (false);
			OriginalCreamShower.SetActive (false);
			IsEyeBlink = false;
		
			IsActiveBrush = true;
			Shower.transform.GetChild (0).gameObject.SetActive (true);
			tp = BrushType.Shower;

			// If either open eye is showing, both are swapped for the covered eyes.
			if (EyeCoverScript.Instance.EyeLeft.activeSelf || EyeCoverScript.Instance.EyeRight.activeSelf) {
				EyeCoverScript.Instance.EyeLeft.SetActive (false);
				EyeCoverScript.Instance.EyeRight.SetActive (false);
				EyeCoverScript.Instance.CoverLeft.SetActive (true);
				EyeCoverScript.Instance.CoverRight.SetActive (true);
			}
			Eye.SetActive (true);
		} else if (Nm == "Brush") {
			if (mask.color.a < 1) {
				ResetImage ();
				mask.sprite.texture.Apply ();
			}
			mask.color = new Color32 (255, 255, 255, 255);
			mask.gameObject.SetActive (false);
			mask.gameObject.SetActive (true);
			IsEyeBlink = false;

		
			OriginalBrush.SetActive (false);
			// Eye is shown only while neither EyeLeft nor EyeRight is active.
			if (!EyeCoverScript.Instance.EyeLeft.activeSelf && !EyeCoverScript.Instance.EyeRight.activeSelf) {
				Eye.SetActive (true);
			}
			IsActiveBrush = true;
			tp = BrushType.Brush;
		} else if (Nm == "Steam") {

			// Enables every pimple collider; the Steam and PimpleRemover branches of DeActiveBrush
			// disable them again.
			for (int i = 0; i < PimpleRemoverTool.Instance.pimpleImg.Length; i++) {
				PimpleRemoverTool.Instance.pimpleImg[i].GetComponent<BoxCollider> ().enabled = true;
			}
			SoundManager.Instance.StopClockSound();
			SoundManager.Instance.PlayClockSound (SoundManager.Instance.SteamWaterSound);
			OriginalSteam.SetActive (false);
			Eye.SetActive (true);
			IsActiveBrush = true;
			Steam.transform.GetChild (0).gameObject.SetActive (true);
			IsEyeBlink = false;
			tp = BrushType.Steam;
		}else if (Nm == "PimpleRemover") {

			for (int i = 0; i < PimpleRemoverTool.Instance.pimpleImg.Length; i++) {
				PimpleRemoverTool.Instance.pimpleImg[i].GetComponent<BoxCollider> ().enabled = true;
			}
            
			OriginalPimpleRemover.SetActive (false);
			IsEyeBlink = false;

			Eye.SetActive (true);
			IsActiveBrush = true;
			tp = BrushType.PimpleRemover;
		}else if (Nm == "EyeBrowRemover") {

			// Pimple colliders go off and eyebrow colliders on, so only the eyebrow colliders are
			// enabled for this tool.
			for (int i = 0; i < PimpleRemoverTool.Instance.pimpleImg.Length; i++) {
				PimpleRemoverTool.Instance.pimpleImg[i].GetComponent<BoxCollider> ().enabled = false;
			}

			for (int i = 0; i < EyeBrowRemoverTool.Instance.EyeBrowImage.Length; i++) {
				EyeBrowRemoverTool.Instance.EyeBrowImage[i].GetComponent<BoxCollider> ().enabled = true;
			}

			IsEyeBlink = false;
			OriginalEyeBrowRemover.SetActive (false);
			Eye.SetActive (true);
			IsActiveBrush = true;
			tp = BrushType.EyeBrowRemover;
			
		}else if (Nm == "Cotton") {
			// The PowderTool body collider is enabled only while the cotton tool is active.
			PowderTool.Instance.body.GetComponent<BoxCollider> ().enabled = true;
			IsEyeBlink = false;

			OriginalCotton.SetActive (false);
			Eye.SetActive (true);
			IsActiveBrush = true;
			Cotton.transform.GetChild (0).gameObject.SetActive (true);
			tp = BrushType.Cotton;
		}
	}

	/// <summary>
	/// Undoes ActiveBrush for the current tool and does nothing when tp is None. Each branch
	/// returns the tool to the anchored position and rotation its InventoryTool captured in Start,
	/// so every tool object needs that component.
	/// </summary>
	public void DeActiveBrush()
	{
		if (tp == BrushType.Soap) {
			Soap.GetComponent<RectTransform> ().anchoredPosition = Soap.GetComponent<InventoryTool> ().OrignalPos;
			Soap.transform.rotation = Soap.GetComponent<InventoryTool> ().OrignalRotation;
			IsEyeBlink = true;
			IsActiveBrush = false;


			OriginalSoap.SetActive (true);
			Eye.SetActive (false);
			tp = BrushType.None;
		} else if (tp == BrushType.Eraser) {
			Erasher.GetComponent<RectTransform>().anchoredPosition = Erasher.GetComponent<InventoryTool>().OrignalPos;
			Erasher.transform.rotation = Erasher.GetComponent<InventoryTool>().OrignalRotation;
			IsEyeBlink = true;

			Eye.SetActive (false);
			IsActiveBrush = false;
			tp = BrushType.None;
		} else if (tp == BrushType.Shower) {
			// Shower also turns off the mask's collider and Animator and stops its looping sound.
			mask.gameObject.GetComponent<BoxCollider> ().enabled = false;
			mask.gameObject.GetComponent<Animator> ().enabled = false;
			SoundManager.Instance.StopClockSound();
			Shower.GetComponent<RectTransform> ().anchoredPosition = Shower.GetComponent<InventoryTool> ().OrignalPos;
			Shower.transform.rotation = Shower.GetComponent<InventoryTool> ().OrignalRotation;
			IsEyeBlink = true;
		
			Eye.SetActive (false);
			IsActiveBrush = false;
			OriginalShower.SetActive (true);
			OriginalCreamShower.SetActive (true);
			Shower.transform.GetChild (0).gameObject.SetActive (false);
			tp = BrushType.None;

		} else if (tp == BrushType.Brush) {
			Brush.GetComponent<RectTransform> ().anchoredPosition = Brush.GetComponent<InventoryTool> ().OrignalPos;
			Brush.transform.rotation = Brush.GetComponent<InventoryTool> ().OrignalRotation;
			// Blinking resumes only if no open eye is showing, the same check ActiveBrush uses.
			if (!EyeCoverScript.Instance.EyeLeft.activeSelf && !EyeCoverScript.Instance.EyeRight.activeSelf) {
				IsEyeBlink = true;
			}

			Eye.SetActive (false);
			IsActiveBrush = false;
			OriginalBrush.SetActive (true);
			tp = BrushType.None;
		} else if (tp == BrushType.Steam) {
			for (int i = 0; i < PimpleRemoverTool.Instance.pimpleImg.Length; i++) {
				PimpleRemoverTool.Instance.pimpleImg[i].GetComponent<BoxCollider> ().enabled = false;
			}
			
			SoundManager.Instance.StopClockSound();
			Steam.GetComponent<RectTransform> ().anchoredPosition = Steam.GetComponent<InventoryTool> ().OrignalPos;
			Steam.transform.rotation = Steam.GetComponent<InventoryTool> ().OrignalRotation;
			IsEyeBlink = true;

			Eye.SetActive (false);
			IsActiveBrush = false;
			Steam.transform.GetChild (0).gameObject.SetActive (false);
			OriginalSteam.SetActive (true);
			tp = BrushType.None;
		}
		else if (tp == BrushType.PimpleRemover) {
			for (int i = 0; i < PimpleRemoverTool.Instance.pimpleImg.Length; i++) {
				PimpleRemoverTool.Instance.pimpleImg[i].GetComponent<BoxCollider> ().enabled = false;
			}
			PimpleRemover.GetComponent<RectTransform> ().anchoredPosition = PimpleRemover.GetComponent<InventoryTool> ().OrignalPos;
			PimpleRemover.transform.rotation = PimpleRemover.GetComponent<InventoryTool> ().OrignalRotation;
			IsEyeBlink = true;

			Eye.SetActive (false);
			IsActiveBrush = false;
			OriginalPimpleRemover.SetActive (true);
			tp = BrushType.None;
		}else if (tp == BrushType.EyeBrowRemover) {
			for (int i = 0; i < EyeBrowRemoverTool.Instance.EyeBrowImage.Length; i++) {
				EyeBrowRemoverTool.Instance.EyeBrowImage[i].GetComponent<BoxCollider> ().enabled = false;
			}
			EyeBrowRemover.GetComponent<RectTransform> ().anchoredPosition = EyeBrowRemover.GetComponent<InventoryTool> ().OrignalPos;
			EyeBrowRemover.transform.rotation = EyeBrowRemover.GetComponent<InventoryTool> ().OrignalRotation;
			IsEyeBlink = true;
			Eye.SetActive (false);
			IsActiveBrush = false;
			OriginalEyeBrowRemover.SetActive (true);
			tp = BrushType.None;
		} else if (tp == BrushType.Cotton) {
			PowderTool.Instance.body.GetComponent<BoxCollider> ().enabled = false;
			Cotton.GetComponent<RectTransform> ().anchoredPosition = Cotton.GetComponent<InventoryTool> ().OrignalPos;
			Cotton.transform.rotation = Cotton.GetComponent<InventoryTool> ().OrignalRotation;
			IsEyeBlink = true;
			Eye.SetActive (false);
			IsActiveBrush = false;
			Cotton.transform.GetChild (0).gameObject.SetActive (false);
			OriginalCotton.SetActive (true);
			tp = BrushType.None;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Reset requests arrive through this static flag; lowering it after one clear wipes the
		// texture once per request.
		if (PlayerManagment.IsSpaReset == true) {
			ResetImage ();
			mask.sprite.texture.Apply ();
			PlayerManagment.IsSpaReset = false;
		}
		if (IsActiveBrush) {
			Vector2 pos=Vector2.zero;
				
		
			if (tp == BrushType.Soap) {
				// Input.mousePosition has its origin at the bottom-left corner, and subtracting
				// half the screen size centers it: on 1920x1080 a cursor at (960, 540) gives local
				// position (0, 0). Screen.width / 2 is integer division.
				SoapPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
				// The tool's anchored position becomes the point that is mapped into mask space
				// below.
				pos = SoapPos.anchoredPosition;
				Rds = 100;
			} else if (tp == BrushType.Eraser) {
				EraserPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
				pos = EraserPos.anchoredPosition;
				Rds = 100;
			} else if (tp == BrushType.Shower) {	
				ShowerPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
			} else if (tp == BrushType.Brush) {
				// The brush is also shifted by (80, -260) times the resolution scale: at scale 1 a
				// centered cursor puts it at (-80, 260), left of and above the cursor.
				BrushPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - new Vector3 (80 , -260 ) * ResoluationWiseSet.Instance.scal ;
				pos = BrushPos.anchoredPosition;
				Rds = 80;
			}
			else if (tp == BrushType.Steam) {	
				SteamPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
			}
			else if (tp == BrushType.PimpleRemover) {	
				PimplePos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
			}else if (tp == BrushType.EyeBrowRemover) {	
				EyeBrowPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
			}else if (tp == BrushType.Cotton) {	
				CottonPos.localPosition = new Vector3 (-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
			}
			// Soap, brush and eraser paint each frame; Circle writes what the tool calls for (the
			// eraser clears to transparent).
			if (tp == BrushType.Soap || tp == BrushType.Brush || tp == BrushType.Eraser) {
				Vector2 localpos = Vector2.zero;
				// Maps pos into the mask rect's local space through the main camera; Circle uses
				// the rounded result directly as texture pixel coordinates.
				RectTransformUtility.ScreenPointToLocalPointInRectangle (mask.rectTransform, pos, Camera.main, out localpos);

				Circle (Mathf.RoundToInt (localpos.x), Mathf.RoundToInt (localpos.y), Rds);
				// One Apply per frame uploads all the pixels Circle changed.
				mask.sprite.texture.Apply ();
			} 

		}
	}


	/// <summary>
	/// Builds one transparent entry per OriginalMask pixel and writes the whole buffer over the
	/// mask texture, so both textures must have the same pixel count. Callers still need to call
	/// Apply.
	/// </summary>
	public void ResetImage()
	{
		Color[] cl = OriginalMask.texture.GetPixels ();

		for (int i = 0; i < cl.Length; i++) {
			cl [i] = Color.clear;
		}

		mask.sprite.texture.SetPixels (cl);
	}


	/// <summary>
	/// Fills a disk of radius r around (cx, cy) by walking one quadrant and mirroring each point
	/// into all four. Each column x gets height d = ceil(sqrt(r*r - x*x)): with r = 100 and x = 60,
	/// d = 80, so y runs 0..80. Soap copies from OriginalMask, Brush from OriginalCreamMask and
	/// Eraser writes transparent; other tools write nothing.
	/// </summary>
	void Circle(int cx, int cy, int r )
	{

		for (x = 0; x <= r; x++) {
			d = (int) Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
			for ( y = 0; y <= d; y++) {
				
				if (tp == BrushType.Soap) {
					px = cx + x;
					nx = cx - x;
					py = cy + y;
					ny = cy - y;
				
					Color col = OriginalMask.texture.GetPixel (px, py);
					mask.sprite.texture.SetPixel (px, py, col);
					Color col_2 = OriginalMask.texture.GetPixel (nx, py);
					mask.sprite.texture.SetPixel (nx, py, col_2);
					Color col_3 = OriginalMask.texture.GetPixel (px, ny);
					mask.sprite.texture.SetPixel (px, ny, col_3);
					Color col_4 = OriginalMask.texture.GetPixel (nx, ny);
					mask.sprite.texture.SetPixel (nx, ny, col_4);
				} else if (tp == BrushType.Brush){
					px = cx + x;
					nx = cx - x;
					py = cy + y;
					ny = cy - y;


					Color col = OriginalCreamMask.texture.GetPixel (px, py);
					mask.sprite.texture.SetPixel (px, py, col);
					Color col_2 = OriginalCreamMask.texture.GetPixel (nx, py);
					mask.sprite.texture.SetPixel (nx, py, col_2);
					Color col_3 = OriginalCreamMask.texture.GetPixel (px, ny);
					mask.sprite.texture.SetPixel (px, ny, col_3);
					Color col_4 = OriginalCreamMask.texture.GetPixel (nx, ny);
					mask.sprite.texture.SetPixel (nx, ny, col_4);
				}else if(tp == BrushType.Eraser)  {
					 px = cx + x;
					 nx = cx - x ;
					 py = cy + y ;
					 ny = cy - y ;

					mask.sprite.texture.SetPixel (px ,py , Color.clear);
					mask.sprite.texture.SetPixel (nx , py, Color.clear );
					mask.sprite.texture.SetPixel (px , ny , Color.clear);
					mask.sprite.texture.SetPixel (nx , ny , Color.clear);

				}
			

			}
		}
	}
		
	/// <summary>
	/// Runs once from Start and then reschedules itself every five seconds with Invoke whatever
	/// IsEyeBlink is. The flag only decides whether a given tick blinks.
	/// </summary>
	public void EyeBlink()
	{
		if (IsEyeBlink == true) {
			StartCoroutine (EyeBlinking ());	
		}
		Invoke ("EyeBlink", 5);
	}


    /// <summary>
    /// Shows and hides Eye twice over half a second: on at 0.1 s, off at 0.25 s, on at 0.35 s and
    /// off at 0.5 s.
    /// </summary>
    public IEnumerator EyeBlinking()
    {
        yield return new WaitForSeconds(0.1f);
        Eye.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        Eye.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Eye.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        Eye.SetActive(false);
    }
}
