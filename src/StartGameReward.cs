/*
 * Fills the start-game reward panel for a map and difficulty: item slots, the map's maximum
 * experience and stars, and a marker shown only for map 200. It then repositions the two grids and
 * asks the menu manager to update its reward scroll for that map. The experience and star tables
 * are loaded from the binary bundle on first use and cached on GameCore, so later calls reuse
 * them.
 */
using UnityEngine;

public class StartGameReward : MonoBehaviour {

    public GameObject[] itemreward;
    public GameObject expmap, starmap, catmap;
    public UIGrid grid1,grid2;

    public void UpdateRewardInfo(int mapid, int difficultlevel)
    {
        //update item-------------------------------

        InventoryCoreItem[] itemfoward = MenuResource.Instance.inventoryitemData.GetCollectionItem(mapid);
        // If the map has no collection, the item slots keep whatever state they had.
        if (itemfoward != null)
        {
            // Slots are matched by index to the collection items, so the collection needs at least
            // as many entries as there are slots; a null entry hides its slot.
            for (int i = 0; i < itemreward.Length; i++)
            {
                InventoryItemShortcut item = itemreward[i].GetComponent<InventoryItemShortcut>();
                if (item)
                {
                    if (itemfoward[i] != null)
                    {
                        itemreward[i].SetActive(true);
                        item.RefreshDisplay(itemfoward[i].m_sprite_name, difficultlevel, 1);
                    }
                    else
                    {
                        itemreward[i].SetActive(false);
                    }

                }
            }

        }
        //update map exp-------------------------
        if (expmap != null)
        {
            if (GameCore.Instance.mapExp == null)
            {
                TextAsset exp = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_GAMESETTING_MAPEXP.NAME, typeof(TextAsset)) as TextAsset;
                GameCore.Instance.mapExp = new MapEXP(exp.bytes);
            }
            int value = GameCore.Instance.mapExp.getMaxValue(mapid, difficultlevel);
            // A maximum of zero or less hides the panel, though its label is still written.
            expmap.SetActive(value > 0);
            expmap.transform.FindChild("BG/ItemGlow/ItemIcon/txt_exp").GetComponent<UILabel>().text = value.ToString();
        }
        if (starmap != null)
        {
            if (GameCore.Instance.mapStar == null)
            {
                TextAsset star = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_GAMESETTING_MAPSTAR.NAME, typeof(TextAsset)) as TextAsset;
                GameCore.Instance.mapStar = new MapStar(star.bytes);
            }
            int value = GameCore.Instance.mapStar.getMaxValue(mapid, difficultlevel);
            starmap.SetActive(value > 0);
            starmap.transform.FindChild("BG/ItemGlow/ItemIcon/txt_stars").GetComponent<UILabel>().text = value.ToString();
        }
        if (catmap != null)
        {
            // The marker is shown only for map 200 and hidden for all others.
            catmap.SetActive(mapid == 200);
        }
        SortPosObj();
        //------------------------set reward character
        MenuMng.Instance.setUpdateScrollStartReward(mapid);
    }

    void OnEnable()
    {
        // Repositions whenever the panel is enabled, so the layout holds after it is shown again.
        SortPosObj();
    }

    public void SortPosObj()
    {
        // Both grids are repositioned whenever grid1 is assigned.
        if (grid1 != null)
        {
            grid1.Reposition();
            grid2.Reposition();
        }
    }
}
