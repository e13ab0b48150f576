using UnityEngine;

/// <summary>
/// Sits on the make-up pager's object next to its ScrollRect; the make-up painters reach that
/// ScrollRect through Instance to lock paging while a brush is held.
/// </summary>
public class ScrollSnapRect : MonoBehaviour {

	public static ScrollSnapRect Instance;

	void Awake ()
	{
		Instance = this;
	}
}
