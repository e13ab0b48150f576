/*
 * Runs the in-game menu: its open and close animation, scene navigation, reset and home requests,
 * music and sound toggles, and screenshots. Navigation and reset set PlayerManagment flags before
 * loading a scene, so the loaded scene can tell whether to reset its state or treat the load as a
 * return. Home, reset, more games and rating first set PlayerManagment.NativeType and call
 * MobileNativeRequest, while HomeButtonDone and ResetButtonDone perform the load. Most handlers
 * are guarded by CommonScript's button-click lock, taken before acting.
 */
using AlneZo;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIMenuHandler : MonoBehaviour
{
    public static UIMenuHandler Instance;

    public GameObject MenuOpenButton;

    public Image Musictoggle;
    public Image Soundtoggle;

    public Sprite BT_Music_Off;
    public Sprite BT_Music_On;
    public Sprite BT_Sound_Off;
    public Sprite BT_Sound_On;

    private string _resetScene;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Clears the button lock at scene start, since the navigation handlers take it before
        // loading a scene and do not release it.
        CommonScript.Instance.ResetButtonClickPress();
        MenuOpenButton.GetComponent<Animator>().enabled = true;
        // Plays the close clip at half speed so the menu starts out closed.
        MenuOpenButton.GetComponent<Animator>().speed = 0.5f;
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
        if (SoundManager.Instance.IsMusicOff())
        {
            Musictoggle.sprite = BT_Music_Off;
        }
        else
        {
            Musictoggle.sprite = BT_Music_On;
        }
        if (SoundManager.Instance.IsMuted())
        {
            Soundtoggle.sprite = BT_Sound_Off;
        }
        else
        {
            Soundtoggle.sprite = BT_Sound_On;
        }
    }

    public void MenuOpenClick()
    {
        // Turning the button off and on again restarts its Animator from the default state instead
        // of the close clip, now at speed 1.2.
        MenuOpenButton.SetActive(false);
        MenuOpenButton.SetActive(true);
        MenuOpenButton.GetComponent<Animator>().speed = 1.2f;
        MenuOpenButton.GetComponent<Animator>().enabled = true;
    }

    public void MenuCloseClick()
    {
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
    }

    public void PrivousButtonClick(string privousScene)
    {
        // A true result means a click is already being handled, so repeated taps are ignored until
        // the lock is cleared.
        if (CommonScript.Instance.IsButtonClickEnable())
        {
            return;
        }
        CommonScript.Instance.SetButtonClickEnable();
        // Going back clears all three reset flags so the earlier scene keeps what the player did,
        // and IsPrivousSceneLoad marks the load as a return.
        PlayerManagment.IsMakeUpReset = false;
        PlayerManagment.IsDressUpReset = false;
        PlayerManagment.IsSpaReset = false;
        PlayerManagment.IsPrivousSceneLoad = true;
        PlayerManagment.isSceneChange = true;
        SceneManager.LoadScene(privousScene);
    }

    public void NextButtonClick(string nextScene)
    {
        if (CommonScript.Instance.IsButtonClickEnable())
        {
            return;
        }
        CommonScript.Instance.SetButtonClickEnable();
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
        PlayerManagment.IsMakeUpReset = false;
        // IsMakeUpReset is cleared first, then only the target scene's reset flag is set; going to
        // MakeUpScene also clears the chosen lens, and going to DressUpScene selects its first
        // button.
        if (nextScene == PlayerManagment.SceneNames.DressUpScene.ToString())
        {
            PlayerManagment.DressUpButtonSelectedIndex = 0;
            PlayerManagment.IsDressUpReset = true;
        }
        else if (nextScene == PlayerManagment.SceneNames.MakeUpScene.ToString())
        {
            PlayerManagment.IsMakeUpReset = true;
            PlayerManagment.LensIndex = string.Empty;
        }
        else if (nextScene == PlayerManagment.SceneNames.SpaScene.ToString())
        {
            PlayerManagment.IsSpaReset = true;
        }
        PlayerManagment.IsPrivousSceneLoad = false;
        PlayerManagment.isSceneChange = true;
        SceneManager.LoadScene(nextScene);
    }

    public void HomeButtonClick()
    {
        // Only records the request type and raises the native request; HomeButtonDone does the
        // scene load.
        PlayerManagment.NativeType = PlayerManagment.NativePopType.GoHome;
        MobileNativeRequest.NativeRequest();
    }

    public void HomeButtonDone()
    {
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
        PlayerManagment.IsMakeUpReset = true;
        PlayerManagment.isSceneChange = true;
        SceneManager.LoadScene(PlayerManagment.SceneNames.SplashScene.ToString());
    }

    public void ResetButtonClick(string resetScene)
    {
        // The target scene is kept so ResetButtonDone can load it once the native request has been
        // answered.
        _resetScene = resetScene;
        PlayerManagment.NativeType = PlayerManagment.NativePopType.ResetPage;
        MobileNativeRequest.NativeRequest();
    }

    public void ResetButtonDone()
    {
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
        // Resets the active scene's selections and drawing objects before reloading it; Apply is
        // called on each drawn texture after its ResetImage, uploading pending pixel changes to
        // the GPU.
        if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.SpaScene.ToString())
        {
            PlayerManagment.SpaSelectedIndex = 0;
            PlayerManagment.IsSpaReset = true;
            SpaMaskScript.Instance.ResetImage();
            SpaMaskScript.Instance.mask.sprite.texture.Apply();
        }
        else if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.MakeUpScene.ToString())
        {
            PlayerManagment.LensIndex = string.Empty;
            PlayerManagment.MakeUpSelectedIndex = 0;
            PlayerManagment.IsMakeUpReset = true;
            LensChangeImageHandler.Instance.ResetImage();
            ChicksDraw.Instance.ResetImage();
            ChicksDraw.Instance.ChicksImage.sprite.texture.Apply();
            EyeShadowDraw.Instance.ResetImage();
            EyeShadowDraw.Instance.EyeShadowImage.sprite.texture.Apply();
            EyeLinerDraw.Instance.ResetImage();
            EyeLinerDraw.Instance.EyeLinerImage.sprite.texture.Apply();
            LipsTickDraw.Instance.ResetImage();
            LipsTickDraw.Instance.LipsTickImage.sprite.texture.Apply();
        }
        else if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.DressUpScene.ToString())
        {
            PlayerManagment.DressUpSelectedIndex = 0;
            PlayerManagment.DressUpButtonSelectedIndex = 0;
            PlayerManagment.IsDressUpReset = true;
        }
        // A reset reload counts as a fresh load, not a return.
        PlayerManagment.IsPrivousSceneLoad = false;
        SceneManager.LoadScene(_resetScene);
    }

    public void MoreGamesButtonClick()
    {
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
        // Unlike rating, this request is made without an internet check.
        PlayerManagment.NativeType = PlayerManagment.NativePopType.MoreGamesShow;
        MobileNativeRequest.NativeRequest();
    }

    public void RateUsButtonClick()
    {
        // Without a connection the tap does nothing and the menu stays open.
        if (!CommonScript.Instance.IsInternetConnected())
        {
            return;
        }
        MenuOpenButton.GetComponent<Animator>().Play("UIMenu_Panel_Close");
        PlayerManagment.NativeType = PlayerManagment.NativePopType.RatingButton;
        MobileNativeRequest.NativeRequest();
    }

    #region Setting Button

    public void MusicButtonClick(bool IsStart)
    {
        if (CommonScript.Instance.IsButtonClickEnable())
        {
            return;
        }
        CommonScript.Instance.SetButtonClickEnable();
        // Passing true only refreshes the icon from the current music state without toggling it.
        if (!IsStart)
        {
            SoundManager.Instance.ToggleMusic();
        }
        if (SoundManager.Instance.IsMusicOff())
        {
            Musictoggle.sprite = BT_Music_Off;
        }
        else
        {
            Musictoggle.sprite = BT_Music_On;
        }
        // Toggles release the lock right away, unlike the navigation handlers.
        CommonScript.Instance.ResetButtonClickPress();
    }

    public void SoundButtonClick(bool IsStart)
    {
        if (CommonScript.Instance.IsButtonClickEnable())
        {
            return;
        }
        CommonScript.Instance.SetButtonClickEnable();
        // Passing true only syncs the sound icon with the current mute state.
        if (!IsStart)
        {
            SoundManager.Instance.ToggleMute();
        }
        if (SoundManager.Instance.IsMuted())
        {
            Soundtoggle.sprite = BT_Sound_Off;
        }
        else
        {
            Soundtoggle.sprite = BT_Sound_On;
        }
        CommonScript.Instance.ResetButtonClickPress();
    }

    public void ScreenShotButtonClick()
    {
        if (CommonScript.Instance.IsButtonClickEnable())
        {
            return;
        }
        CommonScript.Instance.SetButtonClickEnable();
        SoundManager.Instance.PlaySound(SoundManager.Instance.ScreenShotSound, true, 1f);
        // In ReadyScene, ads are removed and the zoom canvas is switched to ScreenSpaceCamera
        // before capturing.
        if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.ReadyScene.ToString())
        {
            PhoenixAds.Instance.RemoveAds();
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceCamera;
            ScreenShotAndShare.Instance.Screenshot();
        }
        else if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.MakeUpScene.ToString())
        {
            // In MakeUpScene the lens panel is hidden before the capture if it is showing.
            if (LensChangeImageHandler.Instance.LensPanel.activeSelf)
            {
                LensChangeImageHandler.Instance.LensPanel.SetActive(false);
            }
            ScreenShotAndShare.Instance.Screenshot();
        }
        else
        {
            ScreenShotAndShare.Instance.Screenshot();
        }
    }

    #endregion
}
