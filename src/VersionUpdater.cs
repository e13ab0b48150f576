using UnityEngine;
using System;
using AlneZo;

/// <summary>
/// This script updates the version if exist on server database
/// Attached exist on Global prefab
/// </summary>
public class VersionUpdater : MonoBehaviour
{






    #region Public Variable

    // This reference use only on startup
    public static VersionUpdater Instance;  
    #endregion


    #region Unity Functions

    // Wake function is called before Start call
    void Awake()
    {
        // The last VersionUpdater to wake wins; there is no duplicate check.
        Instance = this;
    }
    #endregion

    #region Public Functions

    // Call for when need update we using 3 places 1. Afetr API 2. Back in game 3. when open game from Back 
    public void CheckUpdateAvailable()
    {
        // Empty when no popup has been accepted yet.
        string oldName = DatabaseScript.GetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion);

        // comparing current and lastest version only if Has different
        if (oldName != Application.version)
        {
            // Every platform other than Android, editors included, takes the iOS branch below.
            if (Application.platform == RuntimePlatform.Android)
            {
                // Installed app if it's null content then abord.
                if (PlayerManagment.HardAnroidMsg == string.Empty)
                {
                    // An empty message turns the update check off for Android.
                    return;
                }

                // if database doesn't have any version then set up default 1.0
                if (PlayerManagment.VersionAndroid == string.Empty)
                    PlayerManagment.VersionAndroid = "1.0";

                // Empty text would make Convert.ToSingle throw, so "1.0" is used instead.
                // Installed and server versions must also parse as numbers.
                if (oldName == string.Empty)
                    oldName = "1.0";



                // check if the new version available on database and the visited popUp box isn't same as last time
                if (Convert.ToSingle(PlayerManagment.VersionAndroid) > Convert.ToSingle(Application.version) && Convert.ToSingle(oldName) <= Convert.ToSingle(PlayerManagment.VersionAndroid))
                {
                    // Reached only when the server version is above the installed one and not
                    // below the accepted one. For example, server 1.3, app 1.2 and accepted 1.2
                    // gives a popup. Versions compare as floats, so "1.10" equals "1.1". A value
                    // of "1" picks the hard popup; anything else picks the soft one.
                    if (PlayerManagment.HardAndroid == "1")
                    {
                        // NativeType is set before NativeRequest, so the request sees the chosen
                        // popup type.
                        PlayerManagment.NativeType = PlayerManagment.NativePopType.VersionHard;
                        MobileNativeRequest.NativeRequest();
                    }
                    else
                    {
                        PlayerManagment.NativeType = PlayerManagment.NativePopType.VersionSoft;
                        MobileNativeRequest.NativeRequest();
                    }
                }
            }
            else
            {
                // Installed app if it's null content then abord.
                if (PlayerManagment.HardiOSMsg == string.Empty)
                {
                    // An empty message turns the update check off for this branch.
                    return;
                }

                // if database doesn't have any version then set up default 1.0
                if (PlayerManagment.VersioniOS == string.Empty)
                    PlayerManagment.VersioniOS = "1.0";

                // Same "1.0" default as on Android, so the conversion below does not fail on empty
                // text.
                if (oldName == string.Empty)
                    oldName = "1.0";



                // check if the new version available on database and the visited popUp box isn't same as last time
                if (Convert.ToSingle(PlayerManagment.VersioniOS) > Convert.ToSingle(Application.version) && Convert.ToSingle(oldName) <= Convert.ToSingle(PlayerManagment.VersioniOS))
                {
                    // A value of "1" picks the hard popup; anything else picks the soft one.
                    if (PlayerManagment.HardiOS == "1")
                    {
                        PlayerManagment.NativeType = PlayerManagment.NativePopType.VersionHard;
                        MobileNativeRequest.NativeRequest();
                    }
                    else
                    {
                        PlayerManagment.NativeType = PlayerManagment.NativePopType.VersionSoft;
                        MobileNativeRequest.NativeRequest();
                    }
                }
            }
        }
    }


    #region App Pause & UnPause

    // Back to the game
    void OnApplicationPause(bool isPause)
    {
        // Runs only on resume (isPause false), not when the app goes to the background.
        if (!isPause)
            CheckUpdateAvailable();
    }

    #endregion


    #endregion
}
