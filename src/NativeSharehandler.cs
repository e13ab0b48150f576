using System.IO;
using UnityEngine;

/// <summary>
/// Saves the screen to a file and shares it with the platform's share message.
/// </summary>
public class NativeSharehandler : MonoBehaviour
{
	public static NativeSharehandler Instance;

	const string ScreenShotName = "ScreenShot.png";

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Each capture overwrites the previous file. On the device the engine puts the file name
	/// under Application.persistentDataPath and writes it at the end of the frame.
	/// </summary>
	public void CaptureScreenShot ()
	{
		ScreenCapture.CaptureScreenshot (ScreenShotName);
	}

	/// <summary>
	/// Shares the last capture; any platform other than Android gets the iOS text.
	/// </summary>
	public void Share ()
	{
		string message = PlayerManagment.shareMsgiOS;
		if (Application.platform == RuntimePlatform.Android) {
			message = PlayerManagment.shareMsgAndroid;
		}
		MobileNativeShare.ShareText (message, ScreenShotPath ());
	}

	string ScreenShotPath ()
	{
		return Path.Combine (Application.persistentDataPath, ScreenShotName);
	}
}
