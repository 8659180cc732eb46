/*
 * Builds a fixed 45-slot library grid once and refills it from MenuResource collection data
 * whenever a tab is chosen. init prepares the tab manager, creates the slots on the first call
 * only, and then shows tab 0. chooseTap resets the scroll panel, loads that tab's collection and
 * writes each entry across a row of five slots, then restarts the effect object.
 */
using System;
using UnityEngine;

public class LibraryInfoIndex : MonoBehaviour
{
	public GameObject itemObject;

	private InventoryItemLibrary[] listItem;

	public UITab2Mng tabMng;

	public GameObject GridObject;

	public Transform panelItem;

	public GameObject effect;

	public LibraryInfoIndex()
	{
	}

	public void init()
	{
		this.tabMng.Init();
		if (this.listItem == null)
		{
			this.initItemObject();
		}
		this.chooseTap(0);
		this.tabMng.setTap(0);
	}

	public void initItemObject()
	{
		for (int i = 0; i < this.GridObject.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(this.GridObject.transform.GetChild(i).gameObject);
		}
		// The 45 slots form 9 rows of 5. Slot j sits at column j % 5 and row j / 5, 130 units
		// apart, so j = 7 lands at (260, -130) before UIGrid.Reposition arranges the children.
		int itemCount = 45;
		this.listItem = new InventoryItemLibrary[itemCount];
		for (int j = 0; j < itemCount; j++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.itemObject, Vector3.zero, Quaternion.identity) as GameObject;
			gameObject.transform.parent = this.GridObject.transform;
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			gameObject.transform.localPosition = new Vector3(0f + (float)(j % 5) * 130f, 0f - (float)(j / 5) * 130f, 0f);
			this.listItem[j] = gameObject.GetComponent<InventoryItemLibrary>();
		}
		this.GridObject.transform.GetComponent<UIGrid>().Reposition();
	}

	public void chooseTap(int tap)
	{
		this.onRefreshPaneItem();
		InventoryCoreItem[] collectionItemByType = MenuResource.Instance.inventoryitemData.GetCollectionItemByType(tap);
		// This needs init to have run and at least nine collection entries. Slot i * 5 + j gets
		// entry i with variant j, so i = 2, j = 3 fills slot 13.
		for (int i = 0; i < 9; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				this.listItem[i * 5 + j].SetItemCore(collectionItemByType[i], j);
				this.listItem[i * 5 + j].RefreshDisplay();
			}
		}
		// Turning the effect off and then on re-enables it, so it plays again for the new tab.
		this.effect.SetActive(false);
		this.effect.SetActive(true);
	}

	public void onRefreshPaneItem()
	{
		this.panelItem.localPosition = new Vector3(0f, -40f, 0f);
		this.panelItem.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);
	}
}
