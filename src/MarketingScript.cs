using System;
using UnityEngine;

/// <summary>
/// Rules for marketing users: a user with the marketing app installed and a task for today counts
/// interstitial impressions.
/// </summary>
public static class MarketingScript
{
	// PlayerPrefs keys made outside DatabaseKey, read with DatabaseScript.GetDataWithoutKey.
	internal const string KInterstitialCount = "KInterstitialCount";
	internal const string KMTodayAPI = "KMTodayAPI";

	internal static bool IsTaskErrorCorrection = false;
	internal static bool IsImpression = false;
	internal static string ImpressionUTC = string.Empty;

	internal static string MarketAppBundleID {
		get { return DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KMarketBundleID); }
	}

	internal static string MarketInterCount {
		get { return DatabaseScript.GetData (PhoenixDatabaseKey.DatabaseKey.KMarketInterCnt); }
	}

	// The stored task day is in dd-MM-yyyy form.
	internal static bool TodayTaskAvailable {
		get { return DatabaseScript.GetDataWithoutKey (KMTodayAPI) == DateTime.Now.ToString ("dd-MM-yyyy"); }
	}

	internal static bool checkPackageAppIsPresent (string package)
	{
		return FacebookLike.checkPackageAppIsPresent (package);
	}

	// Counts one impression; the pop-up's button resumes the interstitial wait.
	internal static void ImpressionShow ()
	{
		string stored = DatabaseScript.GetDataWithoutKey (KInterstitialCount);
		int count = (stored == string.Empty ? 0 : Convert.ToInt32 (stored)) + 1;
		PlayerPrefs.SetString (KInterstitialCount, count.ToString ());
		if (count > Convert.ToInt32 (MarketInterCount)) {
			PlayerManagment.NativeType = PlayerManagment.NativePopType.SuccessImp;
		} else {
			PlayerManagment.NativeType = PlayerManagment.NativePopType.OneImp;
		}
		MobileNativeRequest.NativeRequest ();
	}
}
