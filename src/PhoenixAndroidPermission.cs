using UnityEngine;
using AlneZo;

/// <summary>
/// Marketing-user check and this app's settings page on Android. Attached to the Global object.
/// </summary>
public class PhoenixAndroidPermission : MonoBehaviour
{
	public static PhoenixAndroidPermission Instance;

	void Awake ()
	{
		if (!PlayerManagment.IsOneTimePermissionLoad) {
			Instance = this;
			PlayerManagment.IsOneTimePermissionLoad = true;
		}
	}

	public bool CheckOurMarketingUser ()
	{
		return MarketingScript.MarketAppBundleID != string.Empty;
	}

	// Other platforms have no settings page to open.
	public void AndroidPermissionPage ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			AndroidUtil.CallJavaStaticMethod ("com.examplestudio.permission.AppSettingsPage", "openAppSettings", PlayerManagment.BundleId);
		}
	}
}
