/*
 * Lets the player paint lipstick onto the texture of an on-screen image, either with a circular
 * stick that reveals a stored lip sprite or with a circular eraser. LipsTickChange or LongPress
 * choose which lip colour is revealed and show the matching stick. LipsTickChange also animates
 * the stick from the pointer to its rest position while turning it upright. ActiveShadowBrush
 * switches a tool on and locks horizontal scrolling; Update then stamps a circle at the tool every
 * frame. DeActiveShadowBrush puts the tool back and unlocks scrolling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LipsTickDraw : MonoBehaviour
{
    public static LipsTickDraw Instance;
    /// <summary>
    /// Selects which tool Update and Circle act on; it returns to None in DeActiveShadowBrush.
    /// </summary>
    LipsTickType LST;
    public bool IsActiveLipsTick;
    public Image LipsTickImage;
    public GameObject LipStick;
    public GameObject Eraser;
    public Sprite[] OriginalLip;
    public Sprite[] Lipstick;
    public GameObject[] OriginalLipstick;
    RectTransform LipStickPos;
    RectTransform EraserPos;
    /// <summary>
    /// Stamp radius in texture pixels, set by Update each frame: 40 for the lipstick and 100 for
    /// the eraser.
    /// </summary>
    int Radius = 50;
    /// <summary>
    /// These loop counters and mirrored coordinates are used only inside Circle.
    /// </summary>
    int x;
    int y;
    int px;
    int nx;
    int py;
    int ny;
    int d;
    Vector3 LipstickStartPoint;
    /// <summary>
    /// After Start this is the same RectTransform as LipStickPos, so the intro animation moves the
    /// stick itself.
    /// </summary>
    RectTransform LipStickEmptyPos;
    public RectTransform LipstickEndAnimPos;
    /// <summary>
    /// Index into Lipstick, OriginalLip and OriginalLipstick. -1 means nothing is chosen yet, and
    /// Circle needs a valid value before the stick paints.
    /// </summary>
    public int LipstickIndex = -1;
    private void Awake()
    {
        Instance = this;
        // The cleared texture is uploaded here, because ResetImage only changes the pixels held in
        // memory.
        if (PlayerManagment.IsMakeUpReset == true)
        {
            ResetImage();
            LipsTickImage.sprite.texture.Apply();
        }
    }
    /// <summary>
    /// Fills every pixel of the sprite's texture with transparent colour; the caller must call
    /// Apply for the change to show.
    /// </summary>
    public void ResetImage()
    {
        Color[] Clear = LipsTickImage.sprite.texture.GetPixels();
        for (int i = 0; i < Clear.Length; i++)
        {
            Clear[i] = Color.clear;
        }
        LipsTickImage.sprite.texture.SetPixels(Clear);
    }
    private void Start()
    {
        LipStickPos = LipStick.GetComponent<RectTransform>();
        EraserPos = Eraser.GetComponent<RectTransform>();
        LipStickEmptyPos = LipStick.GetComponent<RectTransform>();
    }
    public void LipsTickChange(int lipIndex)
    {
        if (LipstickIndex != lipIndex)
        {
            LipstickIndex = lipIndex;
            // The stick object is switched on before its sprite is set. The chosen palette item is
            // then hidden below because the stick now carries that colour.
            LipStick.SetActive(true);
            LipStick.GetComponent<Image>().sprite = Lipstick[lipIndex];
            for (int i = 0; i < OriginalLipstick.Length; i++)
            {
                OriginalLipstick[i].SetActive(true);
            }
            OriginalLipstick[lipIndex].SetActive(false);
            StartCoroutine(LipstickStartAnim());
        }
    }
    IEnumerator LipstickStartAnim()
    {
        yield return new WaitForSeconds(0.01f);
        // Converts the pointer to coordinates centred on the screen. For example, on a 1080x1920
        // screen a pointer at (540, 960) gives (0, 0).
        LipstickStartPoint = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
        LipStickEmptyPos.localPosition = LipstickStartPoint;
        // The stick starts turned 90 degrees about z and is eased upright inside the loop.
        LipStickEmptyPos.localEulerAngles = new Vector3(LipStickEmptyPos.localEulerAngles.x, LipStickEmptyPos.localEulerAngles.y, 90);
        // The loop ends when both rounded axes match the target, or when the player starts
        // painting.
        while (Mathf.RoundToInt(LipStickEmptyPos.localPosition.x) != Mathf.RoundToInt(LipstickEndAnimPos.localPosition.x) || Mathf.RoundToInt(LipStickEmptyPos.localPosition.y) != Mathf.RoundToInt(LipstickEndAnimPos.localPosition.y))
        {
            if (IsActiveLipsTick == true)
            {
                break;
            }
            else
            {
                LipStickEmptyPos.localPosition = Vector3.LerpUnclamped(LipStickEmptyPos.localPosition, new Vector3(LipstickEndAnimPos.localPosition.x, LipstickEndAnimPos.localPosition.y, LipstickEndAnimPos.localPosition.z), Time.deltaTime * 5);
                // The rotation eases at deltaTime*7 against deltaTime*5 for position, so the stick
                // straightens faster than it travels.
                LipStickEmptyPos.localEulerAngles = Vector3.LerpUnclamped(LipStickEmptyPos.localEulerAngles, new Vector3(LipStickEmptyPos.localEulerAngles.x, LipStickEmptyPos.localEulerAngles.y, 0), Time.deltaTime * 7);
                yield return null;
            }
        }
    }
    /// <summary>
    /// Picks up the lipstick or the eraser. Any other string leaves the state unchanged, but
    /// scrolling is still locked.
    /// </summary>
    public void ActiveShadowBrush(string item)
    {
        if (item == "LipStick")
        {
            IsActiveLipsTick = true;
            LST = LipsTickType.LipStick;
        }
        else if (item == "Eraser")
        {
            IsActiveLipsTick = true;
            LST = LipsTickType.Eraser;
        }
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }
    /// <summary>
    /// Makes the same selection as LipsTickChange without the intro animation, marks a long press,
    /// and picks up the lipstick at once.
    /// </summary>
    public void LongPress(int Index)
    {
        if (LipstickIndex != Index)
        {
            LipstickIndex = Index;
            LipStick.SetActive(true);
            LipStick.GetComponent<Image>().sprite = Lipstick[Index];
            for (int i = 0; i < OriginalLipstick.Length; i++)
            {
                OriginalLipstick[i].SetActive(true);
            }
            OriginalLipstick[Index].SetActive(false);
        }
        PlayerManagment.isLongPress = true;
        ActiveShadowBrush("LipStick");
    }
    public void DeActiveShadowBrush()
    {
        // When no tool is active, the only effect is that scrolling is turned back on.
        if (LST == LipsTickType.LipStick)
        {
            LipStick.GetComponent<RectTransform>().localPosition = new Vector3(LipstickEndAnimPos.localPosition.x, LipstickEndAnimPos.localPosition.y, LipstickEndAnimPos.localPosition.z);
            IsActiveLipsTick = false;
            LST = LipsTickType.None;
        }
        else if (LST == LipsTickType.Eraser)
        {
            // The eraser goes back to the position and rotation stored on its InventoryTool.
            Eraser.GetComponent<RectTransform>().anchoredPosition = Eraser.GetComponent<InventoryTool>().OrignalPos;
            Eraser.transform.rotation = Eraser.GetComponent<InventoryTool>().OrignalRotation;
            IsActiveLipsTick = false;
            LST = LipsTickType.None;
        }
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }
    void Update()
    {
        if (IsActiveLipsTick == false)
        {
            return;
        }
        Vector2 pos = Vector2.zero;
        if (LST == LipsTickType.LipStick)
        {
            // The stick is drawn 130 units left of and 250 units above the pointer, both scaled by
            // ResoluationWiseSet's scal.
            LipStickPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - new Vector3(130f, -250f, 0f) * ResoluationWiseSet.Instance.scal;
            // The stick's anchoredPosition is the point converted into the image's local space, so
            // painting follows the offset stick.
            pos = LipStickPos.anchoredPosition;
            Radius = 40;
            Vector2 localpos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(LipsTickImage.rectTransform, pos, Camera.main, out localpos);
            Circle(Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Radius);
            // Apply uploads this frame's pixel writes so the stroke appears.
            LipsTickImage.sprite.texture.Apply();
        }
        else if (LST == LipsTickType.Eraser)
        {
            EraserPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
            pos = EraserPos.anchoredPosition;
            // The eraser has no offset and a larger radius than the lipstick.
            Radius = 100;
            Vector2 localpos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(LipsTickImage.rectTransform, pos, Camera.main, out localpos);
            Circle(Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Radius);
            LipsTickImage.sprite.texture.Apply();
        }
    }

    /// <summary>
    /// Stamps a filled disc of radius r around (cx, cy) by writing four mirrored points for each x
    /// from 0 to r and each y from 0 to ceil(sqrt(r² − x²)). For example, with r = 40 and x = 24,
    /// sqrt(1600 − 576) = 32, so y runs from 0 to 32.
    /// </summary>
    void Circle(int cx, int cy, int r)
    {
        for (x = 0; x <= r; x++)
        {
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {
                if (LST == LipsTickType.LipStick)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // The lipstick copies the same coordinate from the chosen original lip sprite,
                    // so strokes reveal that image.
                    Color OrigianlPixel = OriginalLip[LipstickIndex].texture.GetPixel(px, py);
                    LipsTickImage.sprite.texture.SetPixel(px, py, OrigianlPixel);

                    Color OrigianlPixel2 = OriginalLip[LipstickIndex].texture.GetPixel(nx, py);
                    LipsTickImage.sprite.texture.SetPixel(nx, py, OrigianlPixel2);

                    Color OrigianlPixel3 = OriginalLip[LipstickIndex].texture.GetPixel(px, ny);
                    LipsTickImage.sprite.texture.SetPixel(px, ny, OrigianlPixel3);

                    Color OrigianlPixel4 = OriginalLip[LipstickIndex].texture.GetPixel(nx, ny);
                    LipsTickImage.sprite.texture.SetPixel(nx, ny, OrigianlPixel4);
                }
                else if (LST == LipsTickType.Eraser)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // The eraser sets all four mirrored points to transparent.
                    LipsTickImage.sprite.texture.SetPixel(px, py, Color.clear);
                    LipsTickImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    LipsTickImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    LipsTickImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }
    }
    /// <summary>
    /// None means no tool is held; Update skips everything unless IsActiveLipsTick is true.
    /// </summary>
    public enum LipsTickType
    {
        None,
        LipStick,
        Eraser
    }
}
