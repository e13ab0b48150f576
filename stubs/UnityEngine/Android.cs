// Stand-in for the Android device behind Unity's Java bridge: a small in-memory device that answers
// the Java calls the game makes (the current activity, its package manager and installed packages,
// share intents, the UI thread) and reports activities started and static calls through Debug.Log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable ();

	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;
		internal readonly Dictionary<string, object> fields = new Dictionary<string, object> ();

		/// <summary>
		/// The arguments are ignored here; Unity passes them to the Java constructor.
		/// </summary>
		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		public void Call (string methodName, params object[] args)
		{
			AndroidDevice.Answer (this, methodName, args);
		}

		public T Call<T> (string methodName, params object[] args)
		{
			return (T)AndroidDevice.Answer (this, methodName, args);
		}

		/// <summary>
		/// Only logs the call, unlike Unity, which runs the Java static method.
		/// </summary>
		public void CallStatic (string methodName, params object[] args)
		{
			Debug.Log ("java: " + className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		/// <summary>
		/// Answers by field name alone, for any class name, unlike Unity, which reads that class's
		/// own field.
		/// </summary>
		public T GetStatic<T> (string fieldName)
		{
			return (T)AndroidDevice.Static (fieldName);
		}

		public T Get<T> (string fieldName)
		{
			return (T)fields [fieldName];
		}

		/// <summary>
		/// Does nothing here; Unity releases the Java reference.
		/// </summary>
		public void Dispose ()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}

	public static class AndroidDevice
	{
		/// <summary>The package names installed on the device, set by the host.</summary>
		public static readonly List<string> InstalledPackages = new List<string> ();

		internal static object Static (string field)
		{
			switch (field) {
			case "currentActivity":
				return new AndroidJavaObject ("android.app.Activity");
			case "ACTION_SEND":
				return "android.intent.action.SEND";
			case "EXTRA_TEXT":
				return "android.intent.extra.TEXT";
			}
			throw new ArgumentException ("no static field " + field);
		}

		internal static object Answer (AndroidJavaObject target, string method, object[] args)
		{
			switch (method) {
			case "getPackageManager":
				return new AndroidJavaObject ("android.content.pm.PackageManager");
			case "getInstalledPackages":
				var list = new AndroidJavaObject ("java.util.List");
				list.fields ["items"] = InstalledPackages.Select (p => {
					var info = new AndroidJavaObject ("android.content.pm.PackageInfo");
					info.fields ["packageName"] = p;
					return info;
				}).ToList ();
				return list;
			case "size":
				return ((List<AndroidJavaObject>)target.fields ["items"]).Count;
			case "get":
				return ((List<AndroidJavaObject>)target.fields ["items"]) [(int)args [0]];
			case "setAction":
			case "setType":
				target.fields [method.Substring (3).ToLowerInvariant ()] = args [0];
				return target;
			case "putExtra":
				target.fields [(string)args [0]] = args [1];
				return target;
			case "startActivity":
				var intent = (AndroidJavaObject)args [0];
				Debug.Log ("android: start activity " + string.Join (", ", intent.fields.Select (f => f.Key + "=" + f.Value)));
				return null;
			case "runOnUiThread":
				((AndroidJavaRunnable)args [0]) ();
				return null;
			}
			throw new ArgumentException ("the device does not answer " + target.className + "." + method);
		}
	}
}
