/*
 * Switches a library screen between its grid of entries (libraryInfo) and a single-item detail
 * view (libraryItem), keeping only one of them visible. chooseTab and GoOut first close an open
 * detail view and restore the grid. GoOut returns true only when no detail view was open, after
 * starting the info panel's exit tween if it has one.
 */
using UnityEngine;

public class LibraryIndex : MonoBehaviour
{
	public const int MAX_COLLECTION = 9;

	public LibraryInfoIndex libraryInfo;

	public LibraryItemIndex libraryItem;

	public LibraryIndex()
	{
	}

	public void init()
	{
		this.libraryInfo.init();
		this.libraryItem.init();
		this.showLibrary();
	}

	public void chooseTab(int _tab)
	{
		if (this.libraryItem.gameObject.activeSelf)
		{
			this.libraryItem.goOut();
			this.libraryInfo.GridObject.SetActive(true);
			this.libraryItem.gameObject.SetActive(false);
		}
		this.libraryInfo.chooseTap(_tab);
	}

	public void updateItem(int _tab)
	{
	}

	public void showItem(InventoryItem ItemLibrary)
	{
		// The detail view opens only when it is not already showing, so a second call while it is
		// open is ignored.
		if (!this.libraryItem.gameObject.activeSelf)
		{
			this.libraryItem.gameObject.SetActive(true);
			this.libraryItem.ShowItemInfo(ItemLibrary);
			this.libraryInfo.GridObject.SetActive(false);
		}
	}

	public void showLibrary()
	{
		this.libraryInfo.gameObject.SetActive(true);
		this.libraryItem.gameObject.SetActive(false);
	}

	public bool GoOut()
	{
		if (!this.libraryItem.gameObject.activeSelf)
		{
			MenuTweenControler tween = this.libraryInfo.gameObject.GetComponent<MenuTweenControler>();
			if (tween != null)
			{
				tween.GoOut();
			}
			return true;
		}
		this.libraryItem.goOut();
		this.libraryInfo.GridObject.SetActive(true);
		this.libraryItem.gameObject.SetActive(false);
		return false;
	}
}
