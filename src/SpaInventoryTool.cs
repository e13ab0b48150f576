/*
 * Builds a paged inventory of spa tools when the scene starts and moves between pages by setting a
 * scrollbar value. SpaInventoryMainScrollBar creates one panel for each SpaInventoryMainPanel
 * entry under the scroll content and fills it with that entry's tool prefabs.
 * NextInventoryToolItem and PreviousInventoryToolItem step NumberOfInventoryPanel by one and turn
 * it into a scrollbar position. Horizontal dragging on the ScrollRect is switched off, so paging
 * happens only through these methods and the scrollbar.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpaInventoryTool : MonoBehaviour
{
    public static SpaInventoryTool Instance;
    public GameObject SpaInventoryScrollPanel;
    public GameObject SpaInventoryToolScrollPanel;
    public Scrollbar SpaInventoryScrollbar;
    public SpaInventoryPanel[] SpaInventoryMainPanel;
    private GameObject InventoryPanel;
    private GameObject InventoryToolItem;
    private int NumberOfInventoryPanel;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        SpaInventoryMainScrollBar();
        StartCoroutine(ScrollbarLoad());
    }

    public void NextInventoryToolItem()
    {
        // At the last page the index stays put, but the scrollbar value is still rewritten.
        if (NumberOfInventoryPanel == SpaInventoryMainPanel.Length - 1)
        {
        }
        else
        {
            NumberOfInventoryPanel += 1;
        }
        // Each page is 1 / (n - 1) of the scrollbar; with 5 panels, page 2 gives 2 * 0.25 = 0.5.
        float divider = 1f / (SpaInventoryMainPanel.Length - 1);
        float scroll = NumberOfInventoryPanel * divider ;
        SpaInventoryScrollbar.value = scroll;
    }

    public void PreviousInventoryToolItem()
    {
        // At the first page the index stays at 0, and the scrollbar is set back to 0.
        if (NumberOfInventoryPanel == 0)
        {
        }
        else
        {
            NumberOfInventoryPanel -= 1;
        }
        float divider = 1f / (SpaInventoryMainPanel.Length - 1);
        float scroll = NumberOfInventoryPanel * divider;
        SpaInventoryScrollbar.value = scroll;
    }

    public void SpaInventoryMainScrollBar()
    {
        for (int i = 0; i < SpaInventoryMainPanel.Length; i++)
        {
            InventoryPanel = (GameObject)Instantiate(SpaInventoryMainPanel[i].SpaInventoryPanelPrefab);
            InventoryPanel.transform.parent = SpaInventoryToolScrollPanel.transform;
            InventoryPanel.transform.localScale = new Vector3(1f, 1f, 1f);
            // Each page is as wide as the screen, so one page fills the view at a time.
            InventoryPanel.transform.GetComponent<LayoutElement>().preferredWidth = Screen.width;

            for (int j = 0; j < SpaInventoryMainPanel[i].InventoryTool.Length; j++)
            {
                InventoryToolItem = (GameObject)Instantiate(SpaInventoryMainPanel[i].InventoryTool[j]);
                InventoryToolItem.transform.parent = InventoryPanel.transform;
                InventoryToolItem.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        // With dragging off, the scrollbar value set by the paging methods decides which page
        // shows.
        SpaInventoryScrollPanel.GetComponent<ScrollRect>().horizontal = false;
    }

    IEnumerator ScrollbarLoad()
    {
        // Resets the scrollbar to the first page after a short delay rather than right after the
        // panels are built.
        yield return new WaitForSeconds(0.01f);
        SpaInventoryScrollbar.value = 0;
    }
}
