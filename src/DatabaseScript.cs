using UnityEngine;

/// <summary>
/// Saved settings in PlayerPrefs, stored as text under the key's enum name (for example
/// "KRateUsVersion"); string.Empty when nothing is stored.
/// </summary>
public static class DatabaseScript
{
	public static string GetData (PhoenixDatabaseKey.DatabaseKey key)
	{
		return PlayerPrefs.GetString (key.ToString (), string.Empty);
	}

	/// <summary>
	/// IsSave writes PlayerPrefs to storage at once rather than when the app quits.
	/// </summary>
	public static void SetData (PhoenixDatabaseKey.DatabaseKey key, string value, bool IsSave)
	{
		PlayerPrefs.SetString (key.ToString (), value);
		if (IsSave) {
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// For keys made at run time rather than listed in DatabaseKey.
	/// </summary>
	public static string GetDataWithoutKey (string key)
	{
		return PlayerPrefs.GetString (key, string.Empty);
	}
}
