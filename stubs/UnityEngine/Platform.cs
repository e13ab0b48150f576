// Stand-in for the Unity engine's view of the device: Application, Screen and Input (set by the
// host), PlayerPrefs kept in memory, WWW reading file:// URLs, a blank screen capture,
// and scene loading through builders that the host registers by scene name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static string version { get; set; } = "1.0";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor; } }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "game-data")).FullName; }
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("open url: " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("quit");
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 768;
		public static int height { get; set; } = 1024;
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>The pointer, touches and keys of this frame; releases and touches last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool multiTouchEnabled { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static bool mouseReleased { get; set; }
		public static KeyCode keyReleased { get; set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && mouseReleased;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key != KeyCode.None && key == keyReleased;
		}

		internal static void EndFrame ()
		{
			mouseReleased = false;
			keyReleased = KeyCode.None;
			touches = new Touch[0];
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static string GetString (string key, string defaultValue = "")
		{
			return values.TryGetValue (key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
		}
	}

	/// <summary>A web request, answered at once: a file:// URL is read from disk, any other answers an error.</summary>
	public class WWW
	{
		public string text { get; private set; }
		public string error { get; private set; }

		public WWW (string url)
		{
			try {
				var uri = new Uri (url);
				if (!uri.IsFile)
					throw new NotSupportedException ("only file:// URLs are read here");
				text = File.ReadAllText (uri.LocalPath);
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}
	}

	public static class ScreenCapture
	{
		/// <summary>Saves the screen, which the stand-in keeps blank, as an empty file.</summary>
		public static void CaptureScreenshot (string filename)
		{
			string path = Path.Combine (Application.persistentDataPath, filename);
			File.WriteAllBytes (path, new byte[0]);
			Debug.Log ("screenshot saved: " + path);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		internal static string active = string.Empty;

		/// <summary>Registers the code that builds a scene's objects, as a scene file would hold them.</summary>
		public static void AddBuilder (string sceneName, Action build)
		{
			builders [sceneName] = build;
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { name = active };
		}

		/// <summary>Destroys the active scene's objects, except those kept with DontDestroyOnLoad, and builds the named one.</summary>
		public static void LoadScene (string sceneName)
		{
			if (!builders.TryGetValue (sceneName, out Action build))
				throw new ArgumentException ("Scene '" + sceneName + "' is not registered");
			active = sceneName;
			Debug.Log ("scene: " + sceneName);
			Engine.LoadScene (build);
		}
	}
}
