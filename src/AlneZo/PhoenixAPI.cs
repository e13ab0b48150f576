using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Newtonsoft.Json;

namespace AlneZo
{
	/// <summary>
	/// Loads the settings server's answer once per run, then starts the banner, the update check and
	/// the interstitial cycle. Attached to the Global object.
	/// </summary>
	public class PhoenixAPI : MonoBehaviour
	{
		void Start ()
		{
			StartCoroutine (LoadAPI ());
		}

		IEnumerator LoadAPI ()
		{
			// The Global object is rebuilt on each SplashScene load; only the first load starts the
			// ad chain. Offline, nothing changes.
			if (Application.internetReachability == NetworkReachability.NotReachable || PlayerManagment.IsAPILoad) {
				yield break;
			}
			WWW www = new WWW (PlayerManagment.OurAPIGetLink);
			yield return www;
			if (!string.IsNullOrEmpty (www.error)) {
				yield break;
			}
			Dictionary<string, string> settings = null;
			try {
				settings = JsonConvert.DeserializeObject<Dictionary<string, string>> (www.text);
			} catch (JsonException) {
			}
			if (settings == null) {
				yield break;
			}

			// Each DatabaseKey name is stored, and also sets the static field named without the
			// leading K in PlayerManagment or FacebookAdsScript (bools from "1" or "true").
			foreach (KeyValuePair<string, string> setting in settings) {
				PhoenixDatabaseKey.DatabaseKey key;
				if (!Enum.TryParse (setting.Key, out key) || key.ToString () != setting.Key) {
					continue;
				}
				DatabaseScript.SetData (key, setting.Value, true);
				foreach (Type holder in new Type[] { typeof (PlayerManagment), typeof (FacebookAdsScript) }) {
					FieldInfo field = holder.GetField (setting.Key.Substring (1), BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
					if (field != null) {
						field.SetValue (null, field.FieldType == typeof (bool) ? (object)(setting.Value == "1" || string.Equals (setting.Value, "true", StringComparison.OrdinalIgnoreCase)) : setting.Value);
					}
				}
			}

			PlayerManagment.IsAPILoad = true;
			PhoenixAds.Instance.ShowBanner ();
			VersionUpdater.Instance.CheckUpdateAvailable ();
			PhoenixAds.Instance.WaitForInterstitialAds ();
		}
	}
}
