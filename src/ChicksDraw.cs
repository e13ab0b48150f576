/*
 * Paints a cheek layer on a UI image. Under a draggable brush it copies pixels from a chosen
 * preset texture, and under an eraser it clears them. Picking a preset with ChicksChange or
 * LongPress sets CIndex and swaps the brush sprite. ActiveChicksBrush then turns on a mode, and
 * after that each Update moves the tool to the pointer, stamps a filled circle into the image
 * texture and uploads it. Releasing a long press ends the mode for this tool and for three sibling
 * drawing tools, puts each tool back in its rest pose and turns horizontal scrolling back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChicksDraw : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts reach this component through it, and so does the release
    /// handling in Update.
    /// </summary>
    public static ChicksDraw Instance;

    public enum ChicksBrushType
    {
        None,
        ChicksBrush,
        Eraser,
    }
    /// <summary>
    /// Current tool mode. Update, Circle and DeActiveChicksBrush branch on it, and None means
    /// nothing is painted or restored.
    /// </summary>
    ChicksBrushType cbt = ChicksBrushType.None;
    public bool IsActiveChicksBrush;
    public Image ChicksImage;
    public GameObject ChicksBrush, Eraser;
    public Sprite[] OriginalChicks;
    public Sprite[] Brush;
    /// <summary>
    /// Index shared by Brush, OriginalChicks and OriginalChicksBrush. It stays -1 until a preset is
    /// picked, and painting with the brush needs a valid value here.
    /// </summary>
    public int CIndex = -1;
    public GameObject[] OriginalChicksBrush;
    RectTransform ChicksBrushPos,EraserPos, ChickEmptyPos;
    public RectTransform ChickEndAnimPos;
    Vector3 ChickStartPoint;
    /// <summary>
    /// Loop counters and mirrored coordinates for Circle, kept as fields and overwritten on every
    /// call.
    /// </summary>
    int x, y, px, nx, py, ny, d;
    int Radius = 50;
    private void Awake()
    {
        Instance = this;
        if (PlayerManagment.IsMakeUpReset)
        {
            // ResetImage only writes the pixel array, so Apply is needed to upload the cleared
            // texture.
            ResetImage();
            ChicksImage.sprite.texture.Apply();
        }
    }
    private void Start()
    {
        ChicksBrushPos = ChicksBrush.GetComponent<RectTransform>();
        EraserPos = Eraser.GetComponent<RectTransform>();
        // This is the same RectTransform as ChicksBrushPos, so the start animation moves the brush
        // object itself.
        ChickEmptyPos = ChicksBrush.GetComponent<RectTransform>();
    }
    public void ResetImage()
    {
        // Every pixel is read only to get an array of the right length, and then each entry is
        // overwritten with transparent.
        Color[] mainImageColorArray = ChicksImage.sprite.texture.GetPixels();
        for (int i = 0; i < mainImageColorArray.Length; i++)
        {
            mainImageColorArray[i] = Color.clear;
        }
        ChicksImage.sprite.texture.SetPixels(mainImageColorArray);
    }
    public void ChicksChange(int Index)
    {
        // Picking the preset that is already selected does nothing, so the animation is not
        // restarted.
        if (CIndex != Index)
        {
            CIndex = Index;
            ChicksBrush.GetComponent<Image>().sprite = Brush[Index];
            for (int i = 0; i < OriginalChicksBrush.Length; i++)
            {
                OriginalChicksBrush[i].SetActive(true);
            }
            OriginalChicksBrush[Index].SetActive(false);
            StartCoroutine(ChickStartStartAnim());
        }
    }
    public void ActiveChicksBrush(string item)
    {
        if (item == "ChicksBrush")
        {
            IsActiveChicksBrush = true;
            cbt = ChicksBrushType.ChicksBrush;
        }
        else if (item == "Eraser")
        {
            IsActiveChicksBrush = true;
            cbt = ChicksBrushType.Eraser;
        }
        // This runs for any item string, even one that matches neither mode, so scrolling stays
        // locked while a tool follows the pointer.
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }
    IEnumerator ChickStartStartAnim()
    {
        yield return new WaitForSeconds(0.01f);
        // Moves the pointer from a bottom-left screen origin to a centred one. The division is on
        // integers, so a screen 1081 wide gives an offset of -540.
        ChickStartPoint = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
        ChickEmptyPos.localPosition = ChickStartPoint;
        ChickEmptyPos.localEulerAngles = new Vector3(ChickEmptyPos.localEulerAngles.x, ChickEmptyPos.localEulerAngles.y, 1);
        // The loop runs while the rounded x or the rounded y still differs from the rest point,
        // so it stops once both match.
        while (Mathf.RoundToInt(ChickEmptyPos.localPosition.x) != Mathf.RoundToInt(ChickEndAnimPos.localPosition.x) || Mathf.RoundToInt(ChickEmptyPos.localPosition.y) != Mathf.RoundToInt(ChickEndAnimPos.localPosition.y))
        {
            // Once the tool is grabbed, the animation stops so that it does not fight Update over
            // the position.
            if (IsActiveChicksBrush)
            {
                break;
            }
            // Each frame covers deltaTime*5 of the remaining distance, which is about 8% at 60
            // fps, so the motion eases out. Because the lerp is unclamped, a frame longer than 0.2
            // s overshoots the target.
            ChickEmptyPos.localPosition = Vector3.LerpUnclamped(ChickEmptyPos.localPosition, ChickEndAnimPos.localPosition, Time.deltaTime * 5);
            yield return null;
        }
    }
    public void LongPress(int Index)
    {
        if (CIndex != Index)
        {
            CIndex = Index;
            ChicksBrush.GetComponent<Image>().sprite = Brush[Index];
            for (int i = 0; i < OriginalChicksBrush.Length; i++)
            {
                OriginalChicksBrush[i].SetActive(true);
            }
            OriginalChicksBrush[Index].SetActive(false);
        }
        // Marks the press so that the next mouse-button release in Update ends the drawing mode.
        PlayerManagment.isLongPress = true;
        ActiveChicksBrush("ChicksBrush");
    }
    public void DeActiveChicksBrush()
    {
        if (cbt == ChicksBrushType.ChicksBrush)
        {
            // The brush goes back to the same rest point that the start animation ends at. The
            // eraser goes back to the pose stored on its InventoryTool.
            ChicksBrush.GetComponent<RectTransform>().localPosition = ChickEndAnimPos.localPosition;
            IsActiveChicksBrush = false;
            cbt = ChicksBrushType.None;
        }
        else if (cbt == ChicksBrushType.Eraser)
        {
            Eraser.GetComponent<RectTransform>().anchoredPosition  = Eraser.GetComponent<InventoryTool>().OrignalPos;
            Eraser.transform.rotation = Eraser.GetComponent<InventoryTool>().OrignalRotation;
            IsActiveChicksBrush = false;
            cbt = ChicksBrushType.None;
        }
        // Scrolling is turned back on even when no mode was active.
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }
    private void Update()
    {
        // This component handles the release for all four makeup tools, and the shared long-press
        // flag is cleared only after every tool has been deactivated.
        if (Input.GetMouseButtonUp(0) && PlayerManagment.isLongPress)
        {
            DeActiveChicksBrush();
            EyeShadowDraw.Instance.DeActiveShadowBrush();
            EyeLinerDraw.Instance.DeActiveLinerBrush();
            LipsTickDraw.Instance.DeActiveShadowBrush();
            PlayerManagment.isLongPress = false;
        }
        if (!IsActiveChicksBrush)
            return;
        Vector2 pos = Vector2.zero;
        if (cbt == ChicksBrushType.ChicksBrush)
        {
            // The brush graphic sits 190 units left of the pointer and 300 above it, scaled. Its
            // anchoredPosition is then the point converted into the image's local space.
            ChicksBrushPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - new Vector3(190, -300) * ResoluationWiseSet.Instance.scal;
            pos = ChicksBrushPos.anchoredPosition;

            Radius = 80;
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(ChicksImage.rectTransform, pos, Camera.main, out localPoint);

            Circle(Mathf.RoundToInt(localPoint.x), Mathf.RoundToInt(localPoint.y), Radius);
            // Apply uploads the whole texture every frame, so the stroke shows while the tool is
            // dragged.
            ChicksImage.sprite.texture.Apply();


        }
        else if (cbt == ChicksBrushType.Eraser)
        {
            EraserPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
            pos = EraserPos.anchoredPosition;

            Radius = 100;
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(ChicksImage.rectTransform, pos, Camera.main, out localPoint);

            Circle(Mathf.RoundToInt(localPoint.x), Mathf.RoundToInt(localPoint.y), Radius);
            ChicksImage.sprite.texture.Apply();
        }
    }
    void Circle(int cx, int cy, int r)
    {
        // Walks one quadrant. For each column x up to r, d is the tallest y inside the circle,
        // rounded up; for example r=80 and x=48 give sqrt(4096)=64. Each (x,y) is mirrored into
        // four quadrants, so points on an axis are written twice.
        for (x = 0; x <= r; x++)
        {
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {
                if (cbt == ChicksBrushType.ChicksBrush)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // Copies the preset's pixel at the same coordinates, so the brush reveals the
                    // preset instead of painting a flat colour. This needs the preset and the
                    // canvas to share one pixel layout.
                    var c1 = OriginalChicks[CIndex].texture.GetPixel(px, py);
                    ChicksImage.sprite.texture.SetPixel(px, py, c1);

                    var c2 = OriginalChicks[CIndex].texture.GetPixel(nx, py);
                    ChicksImage.sprite.texture.SetPixel(nx, py, c2);

                    var c3 = OriginalChicks[CIndex].texture.GetPixel(px, ny);
                    ChicksImage.sprite.texture.SetPixel(px, ny, c3);

                    var c4 = OriginalChicks[CIndex].texture.GetPixel(nx, ny);
                    ChicksImage.sprite.texture.SetPixel(nx, ny, c4);
                }
                else if (cbt == ChicksBrushType.Eraser)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // The eraser writes transparent pixels at the same four mirrored points.
                    ChicksImage.sprite.texture.SetPixel(px, py, Color.clear);
                    ChicksImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    ChicksImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    ChicksImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }
    }
}
