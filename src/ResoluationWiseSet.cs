/*
 * Scales and repositions listed UI objects from the screen width when the scene starts, using 1536
 * pixels as the width that gives a factor of 1. The factor is kept in the public scal field so
 * other scripts can clamp or size against it.
 */
using UnityEngine;

public class ResoluationWiseSet : MonoBehaviour
{
    public static ResoluationWiseSet Instance;
    public ResetObj[] gameArray;
    public GameObject Eraser;
    private float refrenceScal = 1.0f;
    private float refrencePos = 1024.0f;
    public float scal = 1.0f;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        ResizeItems();
    }

    public void ResizeItems()
    {
        // Example: a 768-pixel-wide screen gives scal = 768 * 1 / 1536 = 0.5.
        scal = Screen.width * refrenceScal / 1536;
        for (int i = 0; i < gameArray.Length; i++)
        {
            if (gameArray[i].IsScaleSet)
            {
                // Each entry's flags choose the work independently, so an entry can be scaled,
                // moved, both or neither.
                gameArray[i].gameObj.transform.localScale = new Vector3(scal, scal, scal);
            }
            if (gameArray[i].IsPosSet)
            {
                if (gameArray[i].IsScaleSet)
                {
                    Vector3 pos = gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition;
                    // Entries that are also scaled get a y fixed at 1024 times scal, ignoring
                    // their own y; with scal 0.5 that is 512.
                    gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x, (refrencePos) * scal, pos.z);
                }
                else
                {
                    Vector3 pos = gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition;
                    // Entries that are not scaled have their current y multiplied by scal, while x
                    // is kept.
                    gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x, (pos.y) * scal, pos.z);
                }
            }
        }
        // Eraser is optional; when set, both its x and y are multiplied by scal.
        if (Eraser != null)
        {
            Vector3 pos = Eraser.GetComponent<RectTransform>().anchoredPosition;
            Eraser.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x * scal, pos.y * scal, pos.z);
        }
    }
}
