using System;
using UnityEngine;

/// <summary>
/// One entry of ResoluationWiseSet.gameArray: the object to fit to the screen and which of its
/// scale and position to change.
/// </summary>
[Serializable]
public class ResetObj
{
	public GameObject gameObj;
	public bool IsScaleSet;
	public bool IsPosSet;
}
