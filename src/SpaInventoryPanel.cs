using System;
using UnityEngine;

/// <summary>
/// One spa tool page for SpaInventoryTool: the page prefab and the tool prefabs placed on it.
/// </summary>
[Serializable]
public class SpaInventoryPanel
{
	public GameObject SpaInventoryPanelPrefab;
	public GameObject[] InventoryTool;
}
