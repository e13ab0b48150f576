/*
 * Drives the game from typed lines on standard input. Start registers the scene builders, sets the
 * settings link, loads SplashScene and runs two frames. Each line then goes to Run until input
 * ends or a line reads "quit". Run takes the first word as the command; most commands change input
 * or device state and then advance one frame. Any exception becomes an "error:" reply, so the loop
 * keeps going.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part (scenes, frames) and the player's (typed commands, one a line).
/// </summary>
public static class Game
{
	public static void Main ()
	{
		Start ();
		string line;
		// Trim lets " quit " end the loop too; a null from ReadLine means input has ended.
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			string output = Run (line);
			if (output.Length > 0)
				Console.WriteLine (output);
		}
	}

	/// <summary>Registers the scenes and loads SplashScene, as a player's device would.</summary>
	public static void Start ()
	{
		Scenes.Register ();
		// A setting: the settings come from the data file beside the program, not the address the code names.
		PlayerManagment.OurAPIGetLink = new Uri (Path.Combine (AppContext.BaseDirectory, "api.json")).AbsoluteUri;
		SceneManager.LoadScene (PlayerManagment.SceneNames.SplashScene.ToString ());
		Engine.Frames (2);
	}

	/// <summary>Runs one command and returns what it prints besides the engine's reports; input runs a frame.</summary>
	public static string Run (string line)
	{
		// RemoveEmptyEntries keeps repeated spaces from making empty arguments; an empty line
		// leaves a with no entries and falls to the default case.
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// A command missing an argument throws when it indexes a, and the catch below reports
			// that as an error line.
			switch (a.Length == 0 ? string.Empty : a [0]) {
			case "load":
				SceneManager.LoadScene (a [1]);
				Engine.Frame ();
				break;
			case "call":
				// Words after the method name are joined again with single spaces, so "call Panel
				// SetName Big Red" passes "Big Red"; with fewer than four words the argument is
				// null.
				string result = Call (Find (a [1]), a [2], a.Length > 3 ? string.Join (" ", a.Skip (3)) : null);
				Engine.Frame ();
				return result;
			case "mouse":
				Input.mousePosition = new Vector3 (float.Parse (a [1]), float.Parse (a [2]));
				Engine.Frame ();
				break;
			case "up":
				Input.mouseReleased = true;
				Engine.Frame ();
				break;
			case "key":
				Input.keyReleased = Enum.Parse<KeyCode> (a [1]);
				Engine.Frame ();
				break;
			case "touch":
				// Every four numbers after "touch" make one touch: x, y, dx, dy. Integer division
				// drops an unfinished group, so "touch 10 20 0 0 30 40 5 0" gives finger 0 Began
				// (zero delta) and finger 1 Moved.
				Input.touches = Enumerable.Range (0, (a.Length - 1) / 4).Select (i => {
					var delta = new Vector2 (float.Parse (a [i * 4 + 3]), float.Parse (a [i * 4 + 4]));
					return new Touch { fingerId = i, position = new Vector2 (float.Parse (a [i * 4 + 1]), float.Parse (a [i * 4 + 2])), deltaPosition = delta, phase = delta.magnitude == 0 ? TouchPhase.Began : TouchPhase.Moved };
				}).ToArray ();
				Engine.Frame ();
				break;
			case "trigger":
				// Only the first letter is upper-cased, so "enter" is sent as "Enter" along with
				// the two named objects.
				if (!Engine.Trigger (char.ToUpper (a [1] [0]) + a [1].Substring (1), Find (a [2]), Find (a [3])))
					return "no contact: a collider is off";
				break;
			case "frames":
				Engine.Frames (int.Parse (a [1]));
				break;
			case "wait":
				// Seconds become frames at 60 a second, rounded up: 0.5 gives 30 and 1 gives 60.
				// Subtracting 1e-3 stops a float product just above a whole number from adding an
				// extra frame.
				Engine.Frames ((int)Math.Ceiling (float.Parse (a [1]) * 60 - 1e-3));
				break;
			case "pause":
			case "resume":
				Engine.Send ("OnApplicationPause", a [0] == "pause");
				break;
			case "platform":
				Application.platform = Enum.Parse<RuntimePlatform> (a [1]);
				break;
			case "offline":
			case "online":
				Application.internetReachability = a [0] == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "install":
				AndroidDevice.InstalledPackages.Add (a [1]);
				break;
			case "ad":
				bool close = a [1] == "close";
				// The Facebook interstitial is tried only when the AdMob call returns false.
				if (!(close ? GoogleMobileAds.Api.InterstitialAd.PlayerClose () || FacebookAds.FacebookInterstitial.PlayerClose ()
				            : GoogleMobileAds.Api.InterstitialAd.PlayerClick () || FacebookAds.FacebookInterstitial.PlayerClick ()))
					return "no interstitial on screen";
				Engine.Frame ();
				break;
			case "alert":
				MobileNativeAlert.Shown.Complete (int.Parse (a [1]));
				break;
			case "show":
				return Show (Find (a [1]));
			default:
				return "unknown command: " + line;
			}
		} catch (Exception e) {
			// Reflection wraps an exception thrown inside the invoked method, so the inner one is
			// reported instead.
			return "error: " + (e is TargetInvocationException ? e.InnerException : e).Message;
		}
		return string.Empty;
	}

	static GameObject Find (string name)
	{
		return Engine.Find (name) ?? throw new ArgumentException ("no object named " + name);
	}

	/// <summary>A UI button's On Click: a public method of a component on the object, its one argument parsed to the parameter's type.</summary>
	static string Call (GameObject target, string method, string arg)
	{
		// The first component, in GetComponents order, with a public instance method of that name
		// and at most one parameter is used.
		foreach (Component c in target.GetComponents<Component> ()) {
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null || m.GetParameters ().Length > 1)
				continue;
			Type p = m.GetParameters ().FirstOrDefault ()?.ParameterType;
			// An int parameter given "3" receives 3, and an enum is parsed by name. With no
			// argument, null is passed, which reflection turns into the default value for a
			// value-type parameter.
			object value = p == null || arg == null ? null : p.IsEnum ? Enum.Parse (p, arg) : Convert.ChangeType (arg, p);
			object result = m.Invoke (c, p == null ? new object[0] : new[] { value });
			return m.ReturnType == typeof (void) ? string.Empty : method + ": " + result;
		}
		return "no public method " + method + " on " + target.name;
	}

	/// <summary>What the player would see of an object.</summary>
	public static string Show (GameObject go)
	{
		string s = go.name + ": active " + go.activeInHierarchy;
		if (go.GetComponent<Image> () is Image image) {
			s += ", sprite " + image.sprite?.name + ", colour " + image.color;
			if (image.sprite != null)
				s += ", painted " + Painted (image.sprite.texture);
		}
		if (go.GetComponent<Text> () is Text text)
			s += ", text \"" + text.text + "\"";
		if (go.GetComponent<Scrollbar> () is Scrollbar bar)
			s += ", value " + bar.value;
		if (go.GetComponent<ScrollRect> () is ScrollRect scroll)
			s += ", horizontal " + scroll.horizontal;
		if (go.GetComponent<Animator> () is Animator animator)
			s += ", animator " + animator.state + (animator.enabled ? string.Empty : " (off)");
		if (go.GetComponent<Collider> () is Collider collider)
			s += ", collider " + (collider.enabled ? "on" : "off");
		if (go.GetComponent<Rigidbody> () is Rigidbody body)
			s += ", gravity " + body.useGravity;
		return s + ", position " + go.transform.localPosition + ", scale " + go.transform.localScale;
	}

	/// <summary>The pixels of a texture that are not fully transparent.</summary>
	public static int Painted (Texture2D texture)
	{
		// A blank transparent texture counts 0; each pixel drawn with alpha above zero adds one,
		// up to 262144 for a 512 square.
		return texture.GetPixels ().Count (p => p.a > 0f);
	}
}
