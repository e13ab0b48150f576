/*
 * Captures the main camera's view into a texture, shows it as a sprite on a preview panel, and
 * hands sharing to NativeSharehandler. Screenshot hides and disables the extra buttons and the
 * close tap, then starts CRCaptureScreenshot. That coroutine renders and reads the pixels, opens
 * the panel and restores the buttons, and CloseSSDelay re-enables the close tap 1.5 seconds later.
 * CloseSSPanel hides the panel and turns zoom back on.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
///
/// ScreenShotAndShare Class:
/// Capture ScreenShot And Share 
/// </summary>
public class ScreenShotAndShare : MonoBehaviour
{

    #region PUBLIC_VARS
    public static ScreenShotAndShare Instance;
    public Image ScreenShotImage;
    public GameObject ScreenShotPanel;
    public GameObject[] CloseOtherBtn;
    public GameObject MenuPanel;
    public GameObject TapClosePanel;

    /// <summary>
    /// Created on the first capture at that capture's size and reused by every later one, so all
    /// sprites made from it share the same pixels.
    /// </summary>
    public Texture2D CapturedScreenshot
    {
        get;
        private set;
    }
    #endregion

    #region PRIVATE_METHODS
    void Awake()
    {
        Instance = this;
    }


    #endregion

    #region PUBLIC_METHODS
    /// <summary>
    /// Screenshot method calls when user Taps on screenshot button
    /// </summary>
    public void Screenshot()
    {
        TapClosePanel.GetComponent<Button>().enabled = false;
        NativeSharehandler.Instance.CaptureScreenShot();
        StartCoroutine(CRCaptureScreenshot());
        MenuPanel.GetComponent<Animator>().enabled = false;
        for (int i = 0; i < CloseOtherBtn.Length; i++)
        {
            CloseOtherBtn[i].GetComponent<Button>().enabled = false;
            // Each button is made unclickable and fully transparent. Its child image fades too,
            // but only when it has exactly one child; with zero or several children, nothing below
            // it changes.
            CloseOtherBtn[i].GetComponent<Image>().color = new Color32(255, 255, 255, 0);
            int count = CloseOtherBtn[i].gameObject.transform.childCount;
            if (count == 1)
                CloseOtherBtn[i].gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }
    }


    /// <summary>
    /// CRCaptureScreenshot coroutines Method for capture screen shot
    /// </summary>
    /// <returns></returns>
    IEnumerator CRCaptureScreenshot()
    {
        yield return new WaitForEndOfFrame();

        // Camera.main renders straight into a temporary screen-sized render texture. The camera's
        // target is cleared a frame later, and the pixels are read the frame after that, while
        // tempRT is still held.
        RenderTexture tempRT = RenderTexture.GetTemporary(Screen.width, Screen.height);
        Camera.main.targetTexture = tempRT;
        Camera.main.Render();
        yield return null;
        Camera.main.targetTexture = null;

        yield return null;
        // ReadPixels copies from the active render texture, so tempRT is made active first, and
        // active is reset to null before the texture is released.
        RenderTexture.active = tempRT;

        if (CapturedScreenshot == null)
        {
            CapturedScreenshot = new Texture2D(tempRT.width, tempRT.height, TextureFormat.RGB24, false);
        }

        CapturedScreenshot.ReadPixels(new Rect(0, 0, tempRT.width, tempRT.height), 0, 0);
        CapturedScreenshot.Apply();

        RenderTexture.active = null;
        RenderTexture.ReleaseTemporary(tempRT);

        Texture2D texture = CapturedScreenshot;
        Sprite sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        ScreenShotImage.sprite = sprite;
        ScreenShotPanel.SetActive(true);

        // Zoom stays off while the preview is open, and the shared button flag is cleared.
        PlayerManagment.isZoomEnable = false;
        CommonScript.Instance.ResetButtonClickPress();
        if (PinchZoomPan.Instance)
        {
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceCamera;
        }
        for (int i = 0; i < CloseOtherBtn.Length; i++)
        {
            CloseOtherBtn[i].GetComponent<Button>().enabled = true;
            CloseOtherBtn[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            int count = CloseOtherBtn[i].gameObject.transform.childCount;
            if (count == 1)
                CloseOtherBtn[i].gameObject.transform.GetChild(0).GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        MenuPanel.GetComponent<Animator>().enabled = true;
        // The close tap was disabled in Screenshot and comes back only after CloseSSDelay's 1.5
        // seconds, so an early tap can't close the panel.
        StartCoroutine(CloseSSDelay());
    }

    /// <summary>
    /// TaptoShare method calls when user Taps on share button
    /// </summary>
    public void TaptoShare()
    {
       
            ShareButton();


    }

    /// <summary>
    /// ShareButton method gets call when user Taps on share button
    /// </summary>
    public void ShareButton()
    {

        // Sharing is skipped only in the Windows editor; every other platform calls Share.
        if (Application.platform != RuntimePlatform.WindowsEditor)
            NativeSharehandler.Instance.Share();

    }

    public void CloseSSPanel()
    {
        ScreenShotPanel.SetActive(false);
        PlayerManagment.isZoomEnable = true;
        // Only in ReadyScene does closing bring back the banner and switch the zoom canvas to
        // overlay, reversing the camera mode set after capture.
        if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.ReadyScene.ToString())
        {
            AlneZo.PhoenixAds.Instance.ShowBanner();
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        }
    }

    IEnumerator CloseSSDelay()
    {
        yield return new WaitForSeconds(1.5f);
        TapClosePanel.GetComponent<Button>().enabled = true;
    }

    #endregion
}
