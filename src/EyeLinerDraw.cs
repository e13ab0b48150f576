/*
 * Paints an eyeliner layer on a UI image by copying pixels from a chosen preset texture under a
 * draggable brush, or clearing them under an eraser. LinerChange or LongPress sets LinerIndex and
 * the brush sprite, and ActiveLinerBrush turns on a mode. After that, Update stamps a circle at
 * the tool every frame. Picking a preset also starts a short animation that moves the brush from
 * the pointer to a rest point while turning it upright. This class has no release check of its
 * own: ChicksDraw.Update calls DeActiveLinerBrush when a long press ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EyeLinerDraw : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. ChicksDraw.Update reaches this component through it to end the liner mode on
    /// release.
    /// </summary>
    public static EyeLinerDraw Instance;
    public enum EyeLinerType
    {
        None,
        LinerBrush,
        Eraser,
    }
    /// <summary>
    /// Current tool mode, read by Update, Circle and DeActiveLinerBrush. None means nothing is
    /// painted.
    /// </summary>
    EyeLinerType ELT = EyeLinerType.None;
    public bool IsActiveLinerBrush;
    public Image EyeLinerImage;
    public GameObject LinerBrush, Eraser;
    public Sprite[] OriginalLiner;
    public Sprite[] EyeBrush;
    /// <summary>
    /// Index shared by EyeBrush, OriginalLiner and OriginalLinerBrush. It stays -1 until a preset
    /// is picked, and brush painting needs a valid value here.
    /// </summary>
    public int LinerIndex = -1;
    public GameObject[] OriginalLinerBrush;
    RectTransform LinerBrushPos, EraserPos, EyeLinerEmptyPos;
    public RectTransform EyeLinerEndAnimPos;
    Vector3 EyeLinerStartPoint;
    int Radius = 50;
    int x, y, px, nx, py, ny, d;
    private void Awake()
    {
        Instance = this;
        if (PlayerManagment.IsMakeUpReset)
        {
            // ResetImage writes pixels only, so Apply uploads the cleared texture.
            ResetImage();
            EyeLinerImage.sprite.texture.Apply();
        }
    }
    private void Start()
    {
        LinerBrushPos = LinerBrush.GetComponent<RectTransform>();
        EraserPos = Eraser.GetComponent<RectTransform>();
        // This is the same RectTransform as LinerBrushPos, so the animation moves the liner brush
        // itself.
        EyeLinerEmptyPos = LinerBrush.GetComponent<RectTransform>();
    }
    public void ResetImage()
    {
        Color[] mainImageColorArray = EyeLinerImage.sprite.texture.GetPixels();
        for (int i = 0; i < mainImageColorArray.Length; i++)
        {
            mainImageColorArray[i] = Color.clear;
        }
        EyeLinerImage.sprite.texture.SetPixels(mainImageColorArray);
    }
    public void LinerChange(int lIndex)
    {
        // Choosing the current preset again is a no-op and does not restart the animation.
        if (LinerIndex != lIndex)
        {
            LinerIndex = lIndex;
            LinerBrush.GetComponent<Image>().sprite = EyeBrush[lIndex];
            for (int i = 0; i < OriginalLinerBrush.Length; i++)
            {
                OriginalLinerBrush[i].SetActive(true);
            }
            OriginalLinerBrush[lIndex].SetActive(false);
            StartCoroutine(EyeLinerStartAnim());
        }
    }
    IEnumerator EyeLinerStartAnim()
    {
        yield return new WaitForSeconds(0.01f);
        // Moves the pointer to a centred origin using integer halves of the screen size; a width
        // of 1081 gives -540.
        EyeLinerStartPoint = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
        EyeLinerEmptyPos.localPosition = EyeLinerStartPoint;
        // The brush starts tilted 90 degrees around z, and the loop below turns it back toward 0.
        EyeLinerEmptyPos.localEulerAngles = new Vector3(EyeLinerEmptyPos.localEulerAngles.x, EyeLinerEmptyPos.localEulerAngles.y, 90);
        // The rest point is the end marker shifted by 200 and 100 times the scale; the loop runs
        // until both rounded axes reach it.
        while (Mathf.RoundToInt(EyeLinerEmptyPos.localPosition.x) != Mathf.RoundToInt(EyeLinerEndAnimPos.localPosition.x - 200 * ResoluationWiseSet.Instance.scal) || Mathf.RoundToInt(EyeLinerEmptyPos.localPosition.y) != Mathf.RoundToInt(EyeLinerEndAnimPos.localPosition.y - 100 * ResoluationWiseSet.Instance.scal))
        {
            // Grabbing the tool ends the animation so that Update alone controls the position.
            if (IsActiveLinerBrush)
            {
                break;
            }
            // The target is the end marker shifted by 200 and 100 times the scale. With a scale of
            // 1 and the marker at (400,-300), the target is (200,-400). The loop only ends when
            // this target matches the one in the while condition.
            EyeLinerEmptyPos.localPosition = Vector3.LerpUnclamped(EyeLinerEmptyPos.localPosition, new Vector3(EyeLinerEndAnimPos.localPosition.x - 200 * ResoluationWiseSet.Instance.scal, EyeLinerEndAnimPos.localPosition.y - 100 * ResoluationWiseSet.Instance.scal, EyeLinerEndAnimPos.localPosition.z), Time.deltaTime * 5);
            // The angle eases toward 0 at deltaTime*7 per frame. The exit test looks only at
            // position, so the angle stops wherever it is when the position arrives.
            EyeLinerEmptyPos.localEulerAngles = Vector3.LerpUnclamped(EyeLinerEmptyPos.localEulerAngles, new Vector3(EyeLinerEmptyPos.localEulerAngles.x, EyeLinerEmptyPos.localEulerAngles.y, 0), Time.deltaTime * 7);
            yield return null;
        }
    }
    public void ActiveLinerBrush(string item)
    {
        if (item == "LinerBrush")
        {
            IsActiveLinerBrush = true;
            ELT = EyeLinerType.LinerBrush;
        }
        else if (item == "Eraser")
        {
            IsActiveLinerBrush = true;
            ELT = EyeLinerType.Eraser;
        }
        // This runs for any item string, so horizontal scrolling stays locked while a tool is
        // held.
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = false;

    }
    public void DeActiveLinerBrush()
    {
        if (ELT == EyeLinerType.LinerBrush)
        {
            // This uses the same shifted rest point as the start animation, so a released brush
            // lands where the animation would have left it.
            LinerBrush.GetComponent<RectTransform>().localPosition = new Vector3(EyeLinerEndAnimPos.localPosition.x - 200 * ResoluationWiseSet.Instance.scal, EyeLinerEndAnimPos.localPosition.y - 100 * ResoluationWiseSet.Instance.scal, EyeLinerEndAnimPos.localPosition.z);
            IsActiveLinerBrush = false;
            ELT = EyeLinerType.None;
        }
        else if (ELT == EyeLinerType.Eraser)
        {
            // The eraser returns to the position and rotation stored on its InventoryTool.
            Eraser.GetComponent<RectTransform>().anchoredPosition = Eraser.GetComponent<InventoryTool>().OrignalPos;
            Eraser.transform.rotation = Eraser.GetComponent<InventoryTool>().OrignalRotation;
            IsActiveLinerBrush = false;
            ELT = EyeLinerType.None;
        }
        // Scrolling is turned back on even if no mode was active.
        ScrollSnapRect.Instance.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }
    public void LongPress(int Index)
    {
        if (LinerIndex != Index)
        {
            LinerIndex = Index;
            LinerBrush.GetComponent<Image>().sprite = EyeBrush[Index];
            for (int i = 0; i < OriginalLinerBrush.Length; i++)
            {
                OriginalLinerBrush[i].SetActive(true);
            }
            OriginalLinerBrush[Index].SetActive(false);
        }
        // The flag is read and cleared in ChicksDraw.Update, which ends this mode on mouse
        // release.
        PlayerManagment.isLongPress = true;
        ActiveLinerBrush("LinerBrush");
    }
    private void Update()
    {
        // Only the active mode is handled here; releasing the mouse does not stop painting unless
        // the long-press flag was set.
        if (!IsActiveLinerBrush)
            return;
        Vector2 pos = Vector2.zero;
        if (ELT == EyeLinerType.LinerBrush)
        {
            // The brush graphic sits 260 units left of the pointer and 10 below it, scaled. Its
            // anchoredPosition is the point converted into the image's local space.
            LinerBrushPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - new Vector3(260, 10) * ResoluationWiseSet.Instance.scal;
            pos = LinerBrushPos.anchoredPosition;

            // The liner stamp is smaller than the eraser's 100.
            Radius = 55;
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(EyeLinerImage.rectTransform, pos, Camera.main, out localPoint);

            Circle(Mathf.RoundToInt(localPoint.x), Mathf.RoundToInt(localPoint.y), Radius);
            // Apply uploads the whole texture every frame so the stroke shows during the drag.
            EyeLinerImage.sprite.texture.Apply();

        }
        else if (ELT == EyeLinerType.Eraser)
        {
            EraserPos.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition;
            pos = EraserPos.anchoredPosition;

            Radius = 100;
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(EyeLinerImage.rectTransform, pos, Camera.main, out localPoint);

            Circle(Mathf.RoundToInt(localPoint.x), Mathf.RoundToInt(localPoint.y), Radius);
            EyeLinerImage.sprite.texture.Apply();
        }
    }
    void Circle(int cx, int cy, int r)
    {
        // Fills a disc quadrant by quadrant. For each column x, d is the tallest y inside radius
        // r, rounded up; for example r=55 and x=33 give sqrt(1936)=44. Every point is mirrored
        // four ways.
        for (x = 0; x <= r; x++)
        {
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {
                if (ELT == EyeLinerType.LinerBrush)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // Copies the preset's pixel at the same coordinates, which reveals the chosen
                    // liner under the brush.
                    var c1 = OriginalLiner[LinerIndex].texture.GetPixel(px, py);
                    EyeLinerImage.sprite.texture.SetPixel(px, py, c1);

                    var c2 = OriginalLiner[LinerIndex].texture.GetPixel(nx, py);
                    EyeLinerImage.sprite.texture.SetPixel(nx, py, c2);

                    var c3 = OriginalLiner[LinerIndex].texture.GetPixel(px, ny);
                    EyeLinerImage.sprite.texture.SetPixel(px, ny, c3);

                    var c4 = OriginalLiner[LinerIndex].texture.GetPixel(nx, ny);
                    EyeLinerImage.sprite.texture.SetPixel(nx, ny, c4);
                }
                else if (ELT == EyeLinerType.Eraser)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    // The eraser writes transparent pixels at the four mirrored points.
                    EyeLinerImage.sprite.texture.SetPixel(px, py, Color.clear);
                    EyeLinerImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    EyeLinerImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    EyeLinerImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }
    }
}
