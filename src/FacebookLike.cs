/*
 * On Android, opens the game's Facebook link, using the app link when the Facebook package is
 * installed and the page link otherwise. Other platforms do nothing. Also plays a button sound
 * when a SoundManager exists.
 */
using UnityEngine;
using System;
using AlneZo;

public class FacebookLike : MonoBehaviour
{
	public void FaceookButton ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			if (checkPackageAppIsPresent ("com.facebook.katana")) {
				Application.OpenURL (PlayerManagment.FbAppAndroidId);
			} else {
				Application.OpenURL (PlayerManagment.FacebookPageLink);
			}
		} else {
		}
	}

	/// <summary>
	/// Walks the installed-package list through JNI and compares each packageName exactly with the
	/// argument; always false off Android. Each using declaration releases its Java reference at
	/// the end of its scope.
	/// </summary>
	internal static bool checkPackageAppIsPresent (string package)
	{
		if (Application.platform == RuntimePlatform.Android) {
			using AndroidJavaClass up = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			using AndroidJavaObject ca = up.GetStatic<AndroidJavaObject> ("currentActivity");
			using AndroidJavaObject packageManager = ca.Call<AndroidJavaObject> ("getPackageManager");
			using AndroidJavaObject appList = packageManager.Call<AndroidJavaObject> ("getInstalledPackages", 0);
			int num = appList.Call<int> ("size");
			for (int i = 0; i < num; i++) {
				using AndroidJavaObject appInfo = appList.Call<AndroidJavaObject> ("get", i);
				string packageNew = appInfo.Get<string> ("packageName");
				if (packageNew.CompareTo (package) == 0) {
					return true;
				}
			}
		} else {
		}
		return false;
	}

	public void ButtonClickSound ()
	{
		if (SoundManager.Instance == null) {
			return;
		}
		SoundManager.Instance.PlaySound (SoundManager.Instance.buttonSound, true, 1f);
	}
}
