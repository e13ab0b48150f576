/*
 * Per-scene helper reached through the static Instance. It plays the button sound, sets and clears
 * the shared one-shot button flag in PlayerManagment, resets the drawing tools of the current
 * scene, checks connectivity, shares text and acts on the outcome of several popups. Awake clears
 * the flag, so each scene that loads this script starts with it false. Scene checks compare the
 * active scene name with SceneNames members turned into strings, so a scene whose name differs
 * from its member falls through every branch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AlneZo;

public class CommonScript : MonoBehaviour
{
    public static CommonScript Instance;
    private void Awake()
    {
        Instance = this;

        ResetButtonClickPress();
    }
    // Use this for initialization
    void Start()
    {
        // Multitouch is on only in ReadyScene. Every other scene turns it off, so a setting left
        // by the previous scene never carries over.
        if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.ReadyScene.ToString())
            Input.multiTouchEnabled = true;
        else
            Input.multiTouchEnabled = false;

        // The banner is requested only if IsAPILoad is already true when Start runs; nothing here
        // asks again later.
        if (PlayerManagment.IsAPILoad)
        {
            PhoenixAds.Instance.ShowBanner();
        }
    }



    public void ButtonClickSound()
    {
        // Skips the sound without error when no SoundManager exists, so any button can call this.
        if (SoundManager.Instance == null)
            return;
        SoundManager.Instance.PlaySound(SoundManager.Instance.buttonSound, true, 1.0f);
    }



    public bool IsButtonClickEnable()
    {
        // Returns the static flag that SetButtonClickEnable sets true and ResetButtonClickPress
        // clears; it keeps its value across scene loads.
        return PlayerManagment.isOneTimeButtonPressed;
    }



    public void SetButtonClickEnable()
    {
        PlayerManagment.isOneTimeButtonPressed = true;
    }


    public void ResetButtonClickPress()
    {

        PlayerManagment.isOneTimeButtonPressed = false;
    }

    // Use this where  we need to reset all position of tool depend on scene.
    public void ToolResetPosition()
    {
        // Only SpaScene and MakeUpScene have tools to reset; in any other scene this does nothing.
        if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.SpaScene.ToString())
        {
            SpaMaskScript.Instance.DeActiveBrush();
        }
        else if (SceneManager.GetActiveScene().name == PlayerManagment.SceneNames.MakeUpScene.ToString())
        {
            EyeLinerDraw.Instance.DeActiveLinerBrush();
            EyeShadowDraw.Instance.DeActiveShadowBrush();
            ChicksDraw.Instance.DeActiveChicksBrush();
            LipsTickDraw.Instance.DeActiveShadowBrush();
        }
    }

    public void VersionHardPopUpDone()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Stores this platform's server version under KHardPopUpVersion, which
            // VersionUpdater.CheckUpdateAvailable reads back as the last seen version. Every
            // non-Android platform, the editor included, stores the iOS value.
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersionAndroid, true);
        }
        else
        {
            DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersioniOS, true);
        }
    }

    public void HomeScreenRemovePopUpDone()
    {
        PhoenixIAPSystem.Instance.PurchaseButton(PlayerManagment.TypeOfPurchase.RemoveAds, 0);
    }
    public void HomeScreenMoreGamesPopUpDone()
    {
        // Only Android and iPhone open a store page; the editor and any other platform do nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(PlayerManagment.PlayStoreHomepage);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(PlayerManagment.AppStoreHomepage);
        }
    }


    public bool IsInternetConnected()
    {
        // Returns false whenever the network is unreachable, after showing a warning: a custom
        // in-game popup in the editor, or a native popup on devices.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
            {
                CustomPopUpScript.CustomPopUpTitle = PlayerManagment.Internettitle;
                CustomPopUpScript.CustomPopUpMsg = PlayerManagment.InternetMessage;
                CustomPopUpScript.CustomPopupButton = CustomPopUpScript.CustompopButtonType.OneButton;
                CustomPopUpScript.CustomPopUpButtonText0 = PlayerManagment.InternetButtonContent;
                CustomPopUpScript.CustomPopUpButtonClickEvent = string.Empty;
                CustomPopUpScript.Instance.CustomPopUp();
            }
            else
            {
                // NativeType is set before NativeRequest is called, so that call sees Internet as
                // the current popup kind.
                PlayerManagment.NativeType = PlayerManagment.NativePopType.Internet;
                MobileNativeRequest.NativeRequest();
            }

            return false;
        }
        else
            return true;
    }


    public void ShareMessage()
    {
        if (!Application.isEditor)
        {
            if (Application.platform == RuntimePlatform.Android)
            {

                // Builds an Android send intent of type text/plain carrying shareMsgAndroid and
                // starts it from the current activity. The empty using blocks dispose the objects
                // returned by the setter calls at once, while intentObject itself stays alive
                // until startActivity has run.
                using (var intentClass = new AndroidJavaClass("android.content.Intent"))
                {
                    using (var intentObject = new AndroidJavaObject("android.content.Intent"))
                    {
                        using (intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")))
                        {

                        }

                        using (intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), PlayerManagment.shareMsgAndroid))
                        {

                        }

                        using (intentObject.Call<AndroidJavaObject>("setType", "text/plain"))
                        {

                        }

                        using AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                        using AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");


                        currentActivity.Call("startActivity", intentObject);

                    }
                }
            }
            else
            {
                // Every non-Android device build shares the iOS message through MobileNativeShare,
                // passing an empty second argument.
                MobileNativeShare.ShareText(PlayerManagment.shareMsgiOS, string.Empty);

            }


        }
    }

}
