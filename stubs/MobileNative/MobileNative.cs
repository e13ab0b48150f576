// Stand-in for the native pop-up and share plug-in: no system dialog or share sheet. Alerts and
// shares are reported through Debug.Log, and the host answers the alert on screen by calling
// MobileNativeAlert.Shown.Complete with the player's pick.
using System;
using UnityEngine;

public class MobileNativeAlert
{
	/// <summary>
	/// The alert on screen, or null when none is waiting for an answer.
	/// </summary>
	public static MobileNativeAlert Shown;

	/// <summary>
	/// Raised once with the button picked: 0 the first (yes), 1 the second (no).
	/// </summary>
	public event Action<int> OnComplete;

	public void Complete (int button)
	{
		if (Shown == this) {
			Shown = null;
		}
		Debug.Log ("Alert answered: " + button);
		if (OnComplete != null) {
			OnComplete (button);
		}
	}
}

public static class MobileNativeUI
{
	public static MobileNativeAlert ShowTwoButtonAlert (string title, string message, string yes, string no)
	{
		MobileNativeAlert alert = new MobileNativeAlert ();
		MobileNativeAlert.Shown = alert;
		Debug.Log ("Alert shown: " + title + " | " + message + " | 0: " + yes + " | 1: " + no);
		return alert;
	}
}

public static class MobileNativeShare
{
	/// <summary>
	/// imagePath is empty when only text is shared.
	/// </summary>
	public static void ShareText (string text, string imagePath)
	{
		Debug.Log ("Share: text \"" + text + "\" image \"" + imagePath + "\"");
	}
}
