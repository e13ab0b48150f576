/*
 * Lets the player paint eye shadow onto the texture of an on-screen image, either with a circular
 * brush that reveals a stored shadow sprite or with a circular eraser. ShadowChange or LongPress
 * choose which shadow is revealed and swap the brush sprite. ShadowChange also slides the brush
 * from the pointer to its rest position. ActiveShadowBrush switches a tool on and locks horizontal
 * scrolling of the ScrollSnapRect; Update then moves the tool with the pointer and stamps a circle
 * every frame. DeActiveShadowBrush puts the tool back and unlocks scrolling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EyeShadowDraw : MonoBehaviour
{
    public static EyeShadowDraw Instance;
    /// <summary>
    /// Selects which tool Update and Circle act on; it returns to None in DeActiveShadowBrush.
    /// </summary>
    EyeShadBrushType EST;
    public bool IsActiveShadowBrush;
    public Image EyeShadowImage;
    public GameObject ShadBrush;
    public GameObject Eraser;
    public Sprite[] OriginalShadow;
    public Sprite[] EyeBrush;
    public GameObject[] OriginalShadBrush;
    RectTransform ShadBrushPos;
    RectTransform EraserPos;
    /// <summary>
    /// Brush radius in texture pixels, set by Update each frame: 50 for the shadow brush and 100
    /// for the eraser.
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
    /// <summary>
    /// Index into EyeBrush, OriginalShadow and OriginalShadBrush. -1 means nothing is chosen yet,
    /// so the first ShadowChange or LongPress always applies. Circle indexes OriginalShadow with
    /// it, so it must be set before the brush paints.
    /// </summary>
    public int EyeIndex = -1;
    /// <summary>
    /// After Start this is the same RectTransform as ShadBrushPos, so the intro animation moves the
    /// brush itself.
    /// </summary>
    RectTransform EyeShadowEmptyPos;
    public RectTransform EyeShadowEndAnimPos;
    Vector3 EyeShadowStartPoint;
    private void Awake()
    {
        Instance = this;
        // On a makeup reset the texture is cleared and uploaded here, because ResetImage alone
        // only changes the pixels held in memory.
        if (PlayerManagment.IsMakeUpReset == true)
        {
            ResetImage();
            EyeShadowImage.sprite.texture.Apply();
        }
    }
    private void Start()
    {
        ShadBrushPos = ShadBrush.GetComponent<RectTransform>();
        EraserPos = Eraser.GetComponent<RectTransform>();
        EyeShadowEmptyPos = ShadBrush.GetComponent<RectTransform>();
    }
    /// <summary>
    /// Fills every pixel of the sprite's texture with transparent colour; the caller must call
    /// Apply for the change to show.
    /// </summary>
    public void ResetImage()
    {
        Color[] Clear = EyeShadowImage.sprite.texture.GetPixels();
        for (int i = 0; i < Clear.Length; i++)
        {
            Clear[i] = Color.clear;
        }
        EyeShadowImage.sprite.texture.SetPixels(Clear);
    }
    public void ShadowChange(int sIndex)
    {
        // Choosing the shadow that is already selected does nothing, so the intro animation is not
        // restarted.
        if (EyeIndex != sIndex)
        {
            EyeIndex = sIndex;
            ShadBrush.GetComponent<Image>().sprite = EyeBrush[sIndex];
            // Shows every palette item, then hides the chosen one, since the brush now carries it.
            for (int i = 0; i < OriginalShadBrush.Length; i++)
            {
                OriginalShadBrush[i].SetActive(true);
            }
            OriginalShadBrush[sIndex].SetActive(false);
            StartCoroutine(EyeShadowStartAnim());
        }
    }
    IEnumerator EyeShadowStartAnim()
    {
        yield return new WaitForSeconds(0.01f);
        // Converts the pointer from screen pixels, which start at the bottom left, to coordinates
        // centred on the screen. For example, on a 1080x1920 screen a pointer at (540, 960) gives
        // (0, 0).
        EyeShadowStartPoint = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
        EyeShadowEmptyPos.localPosition = EyeShadowStartPoint;
        EyeShadowEmptyPos.localEulerAngles = new Vector3(EyeShadowEmptyPos.localEulerAngles.x, EyeShadowEmptyPos.localEulerAngles.y, 1);
        // The loop runs while x or y still differs from the target once rounded; it stops when
        // both match.
        while (Mathf.RoundToInt(EyeShadowEmptyPos.localPosition.x) != Mathf.RoundToInt(EyeShadowEndAnimPos.localPosition.x) || Mathf.RoundToInt(EyeShadowEmptyPos.localPosition.y) != Mathf.RoundToInt(EyeShadowEndAnimPos.localPosition.y))
        {
            if (IsActiveShadowBrush == true)
            {
                break;
            }
            else
            {
                // Each frame the brush covers deltaTime*5 of the remaining distance, about 0.08 at
                // 60 fps, so it slows as it nears the rest point. The rounded comparison is what
                // ends the loop.
                EyeShadowEmptyPos.localPosition = Vector3.LerpUnclamped(EyeShadowEmptyPos.localPosition, EyeShadowEndAnimPos.localPosition, Time.deltaTime * 5);
                yield return null;
            }
        }
    }
    public void ActiveShadowBrush(string item)
    {
        // Any other string leaves both the flag and the tool unchanged, but scrolling is still
        // locked below.
        if (item == "ShadBrush")
        {
            IsActiveShadowBrush = true;
            EST = EyeShadBrushType.ShadBrush;
        }
        else if (item == "Eraser")
        {
            IsActiveShadowBrush = true;
            EST = EyeShadBrushType.Eraser;
        }
        // Horizontal scrolling is turned off while a tool is held, so a drag paints instead of
        // swiping the page.
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }
    /// <summary>
    /// Makes the same selection as ShadowChange without the intro animation, marks a long press,
    /// and picks up the brush at once.
    /// </summary>
    public void LongPress(int Index)
    {
        if (EyeIndex != Index)
        {
            EyeIndex = Index;
            ShadBrush.GetComponent<Image>().sprite = EyeBrush[Index];
            for (int i = 0; i < OriginalShadBrush.Length; i++)
            {
                OriginalShadBrush[i].SetActive(true);
            }
            OriginalShadBrush[Index].SetActive(false);
        }
        PlayerManagment.isLongPress = true;
        ActiveShadowBrush("ShadBrush");
    }
    public void DeActiveShadowBrush()
    {

        // When no tool is active, the only effect is that scrolling is turned back on.
        if (EST == EyeShadBrushType.ShadBrush)
        {
            ShadBrush.GetComponent<RectTransform>().localPosition = EyeShadowEndAnimPos.localPosition;
            IsActiveShadowBrush = false;
            EST = EyeShadBrushType.None;
        }
        else if (EST == EyeShadBrushType.Eraser)
        {
            // The eraser goes back to the position and rotation stored on its InventoryTool.
            Eraser.GetComponent<RectTransform>().anchoredPosition = Eraser.GetComponent<InventoryTool>().OrignalPos;
            Eraser.transform.rotation = Eraser.GetComponent<InventoryTool>().OrignalRotation;
            IsActiveShadowBrush = false;
            EST = EyeShadBrushType.None;
        }
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }
    void Update()
    {
        if (IsActiveShadowBrush == false)
        {
            return;
        }
        Vector2 pos = Vector2.zero;
        if (EST == EyeShadBrushType.ShadBrush)
        {
            // The brush is drawn 110 units left of and 250 units above the pointer, both scaled by
            // ResoluationWiseSet's scal.
            ShadBrushPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - new Vector3(110f, -250f, 0f) * ResoluationWiseSet.Instance.scal;
            // The brush's anchoredPosition, not the raw pointer, is the point converted into the
            // image's local space, so painting follows the offset brush.
            pos = ShadBrushPos.anchoredPosition;
            Radius = 50;
            Vector2 localpos = Vector2.zero;
            
            
            RectTransformUtility.ScreenPointToLocalPointInRectangle(EyeShadowImage.rectTransform, pos, Camera.main, out localpos);
            // The rounded local coordinates are used directly as texture pixel coordinates.
            Circle(Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Radius);
            // Apply uploads this frame's pixel writes; without it the stamp would not appear on
            // screen.
            EyeShadowImage.sprite.texture.Apply();
        }
        else if (EST == EyeShadBrushType.Eraser)
        {
            EraserPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
            pos = EraserPos.anchoredPosition;
            // The eraser has no offset and twice the brush's radius.
            Radius = 100;
            Vector2 localpos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(EyeShadowImage.rectTransform, pos, Camera.main, out localpos);
            Circle(Mathf.RoundToInt(localpos.x), Mathf.RoundToInt(localpos.y), Radius);
            EyeShadowImage.sprite.texture.Apply();
        }
    }
    /// <summary>
    /// Stamps a filled disc of radius r around (cx, cy). For each column offset x it computes the
    /// half height d = ceil(sqrt(r² − x²)) and writes the four mirrored points for every y from 0
    /// to d. For example, with r = 50 and x = 30, d = ceil(sqrt(1600)) = 40. Pixels on the axes are
    /// written twice.
    /// </summary>
    void Circle(int cx, int cy, int r)
    {
        for (x = 0; x <= r; x++)
        {
            d = (int)Mathf.Ceil(Mathf.Sqrt((r * r) - (x * x)));
            for (y = 0; y <= d; y++)
            {
                if (EST == EyeShadBrushType.ShadBrush)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // The brush copies the same coordinate from the chosen original shadow, so
                    // painting reveals that sprite rather than laying down a flat colour.
                    Color OrigianlPixel = OriginalShadow[EyeIndex].texture.GetPixel(px, py);
                    EyeShadowImage.sprite.texture.SetPixel(px, py, OrigianlPixel);

                    Color OrigianlPixel2 = OriginalShadow[EyeIndex].texture.GetPixel(nx, py);
                    EyeShadowImage.sprite.texture.SetPixel(nx, py, OrigianlPixel2);

                    Color OrigianlPixel3 = OriginalShadow[EyeIndex].texture.GetPixel(px, ny);
                    EyeShadowImage.sprite.texture.SetPixel(px, ny, OrigianlPixel3);

                    Color OrigianlPixel4 = OriginalShadow[EyeIndex].texture.GetPixel(nx, ny);
                    EyeShadowImage.sprite.texture.SetPixel(nx, ny, OrigianlPixel4);
                }
                else if (EST == EyeShadBrushType.Eraser)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // The eraser sets all four mirrored points to transparent.
                    EyeShadowImage.sprite.texture.SetPixel(px, py, Color.clear);
                    EyeShadowImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    EyeShadowImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    EyeShadowImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }
    }
    /// <summary>
    /// None means no tool is held; Update skips everything unless IsActiveShadowBrush is true.
    /// </summary>
    public enum EyeShadBrushType
    {
        None,
        ShadBrush,
        Eraser
    }
}
