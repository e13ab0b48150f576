/*
 * Switches the dress-up screen between item categories and records item picks in PlayerManagment's
 * static fields. ToolSelection resets the category's scrollbar to 0 and starts a coroutine that
 * later shows only that category's panel and sets IsScrolllerp. Update then slides that scrollbar
 * toward 1 until the flag clears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DreesUpToolSelection : MonoBehaviour {
	public static   DreesUpToolSelection Instance;
    internal static bool             IsScrollDelay = true;

	public GameObject DressBtn, HairBtn, PrushBtn, ShoesBtn, NecklessBtn, Crownbtn, Eairring;
	public GameObject[] DressUpTool;
	Scrollbar scrollbarSidePanel;
	public Scrollbar[] BottomScroll;
	public GameObject SideItemPanel;
	public int itemIndex = -1;

	void Awake () {
		Instance = this;
	}

	void Start () {
		scrollbarSidePanel = BottomScroll[0];
		// Because itemIndex starts at -1, this first call is only skipped when the stored index is
		// also -1.
		ToolSelection (PlayerManagment.DressUpButtonSelectedIndex);
	}

	void Update () {
		if (PlayerManagment.IsScrolllerp) {
			scrollbarSidePanel.value = Mathf.MoveTowards (scrollbarSidePanel.value, 1, Time.deltaTime * 3);
			// MoveTowards at 3 units per second takes a scrollbar from 0 to 1 in about a third of
			// a second.
			if (scrollbarSidePanel.value >= 0.99999) {
				PlayerManagment.IsScrolllerp = false;
			}
		}
	}

    public void ToolSelection(int toolIndex)
    {
		// Re-selecting the open category keeps its scroll position.
		if (itemIndex == toolIndex)
		{
			return;
		}
		itemIndex = toolIndex;
		PlayerManagment.DressUpButtonSelectedIndex = toolIndex;
		PlayerManagment.IsScrolllerp = false;
		scrollbarSidePanel = BottomScroll[toolIndex];
		scrollbarSidePanel.value = 0;
		StartCoroutine(SideItemOpen());	
	}

	// An item button of the open category stores the player's choice for the doll on ReadyScene.
	public void ItemSelection(int index)
	{
		// Category indices outside 0 to 6 match no case, so the pick is discarded.
		switch (itemIndex)
		{
			case 0: PlayerManagment.dressIndx = index; break;
			case 1: PlayerManagment.hairIndx = index; break;
			case 2: PlayerManagment.purshIndx = index; break;
			case 3: PlayerManagment.shoesIndx = index; break;
			case 4: PlayerManagment.necklessIndx = index; break;
			case 5: PlayerManagment.crownIndx = index; break;
			case 6: PlayerManagment.earringIndx = index; break;
		}
	}

	IEnumerator SideItemOpen()
	{
		// The panel swap is deferred until the coroutine resumes on a later frame.
		yield return new WaitForSeconds(0);

		for (int a = 0; a < DressUpTool.Length; a++)
		{
			if (DressUpTool[a].activeSelf)
			{
				DressUpTool[a].SetActive(false);
			}
		}
		DressUpTool[itemIndex].SetActive(true);
		SideItemPanel.SetActive(true);
		PlayerManagment.IsScrolllerp = true;
	}
}
