/*
 * Runs the shop screen. It fills box and pack prices, currency icons and promotions from
 * GameInstance.gamePrices and GameInstance.IAPPromotion, and gives menu ids to the purchase
 * buttons. FixedUpdate polls the item-pack refresh countdown every 0.1 seconds. Once server time
 * reaches NextRefresh, it asks the server for the current package and shows the waiting overlays.
 * Reloading one pack is a sequence: ScrollAndSelectItem records the pack and slot, then
 * UpdateNewPack decodes the reloaded data. About two seconds later FixedUpdate redraws that slot
 * and unlocks the buttons, and two seconds after that the item info panel refreshes.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Pairs a price label with its currency icon. Type 1 picks the diamond icon and 0 the star icon;
/// any other type leaves the current sprite unchanged.
/// </summary>
[System.Serializable]
public class ShopPriceLabel
{
    public UILabel txt_price;
    public UISprite icon;
    public void SetPrice(int price, int type)
    {
        txt_price.text = price.ToString();
        switch (type)
        {
            case 1: icon.spriteName = "shop_diamond-icon-pur"; break;
            case 0: icon.spriteName = "shop_star-icon-pur"; break;
        }
    }
}

public class ShopIndex : MonoBehaviour {

    public Transform bananaBox;
    public Transform yoloBox;

    public Transform btnPur_banana;
    public Transform btnPur_yolo;

    public UILabel price_banana;
    public UILabel price_yolo;
    public UISprite iconBanana;
    public UISprite iconYolo;

    public ShopPriceLabel[] costompackprice;

    public GameObject[] btn_packs;
    public GameObject[] iap_packs;
    public GameObject[] btn_star_pack;
    public GameObject[] star_pack;
    public GameObject[] yolo_custom_btns;

    public ItemArrayDisplay[] itempackdisplay;

    public UITabManagerNew ShopTab;

    public GameObject[] watings;

    public UILabel[] updatetime;

    /// <summary>
    /// Holds a BOXOPEN value as an int. Start sets it to ERROR, and after that it changes only
    /// through setBoxOpen.
    /// </summary>
    private int boxOpen;
    /// <summary>
    /// Time.time after which the countdown is redrawn again. It limits UpdateNextPackTime to one
    /// run per 0.1 seconds.
    /// </summary>
    private float lasttimecheck;

    /// <summary>
    /// Set by ScrollAndSelectItem and read later by UpdateNewPack, FixedUpdate and UpdateItemInfo.
    /// The selection must therefore be made before a reloaded pack is decoded.
    /// </summary>
    private int packindex;
    private int itemindex;
    /// <summary>
    /// A pending-refresh flag and its due time (timeupdateitem), both set by UpdateNewPack.
    /// </summary>
    private bool needupdateitem;
    private float timeupdateitem;

    public enum BOXOPEN
    {
        ERROR,
        BANANA,
        YOLO
    }

    public enum OPENBOX : int
    {
        STANDBY = 0,
        START,
        FINISH
    }

    public void SetTab(int tabid)
    {
        ShopTab.SetTabSelected(tabid);
    }

    void Start()
    {
        boxOpen = (int)ShopIndex.BOXOPEN.ERROR;
        InitPrice();
        InitIAPPromotion();
    }

    void FixedUpdate()
    {
        if (Time.time > lasttimecheck)
        {
            UpdateNextPackTime();

            lasttimecheck = Time.time + .1f;
        }
        // Fires once the two-second delay set by UpdateNewPack has passed. Clearing the flag keeps
        // the slot redraw and the button unlock from repeating on later ticks.
        if (needupdateitem && Time.time > timeupdateitem)
        {
            StartCoroutine(this.UpdateItemInfo(2f));
            this.itempackdisplay[this.packindex].Items[this.itemindex].SetItem(GameInstance.ItemPacksMng.ItemPacks[this.packindex].Items[this.itemindex], true);
            needupdateitem = false;
            LockButton(false);
        }
    }

    private void UpdateNextPackTime()
    {
        if (GameInstance.ItemPacksMng == null)
            return;
        // Time left before the shop packs refresh, measured against the server clock. At zero or
        // below, the package request is sent and the overlays open, and the countdown text is
        // still written afterwards.
        long delta = GameInstance.ItemPacksMng.NextRefresh - GameInstance.httpInst.getServertime();
        if (delta <= 0)
        {
            GameInstance.httpInst.SendAskShopCurrentPackage();
            OpenWaitingLayer(true);
        }
        string time = Utils.GetTimeInFormat(delta);
        for (int i = 0; i < updatetime.Length; i++)
        {
            // The NGUI colour markup around the time colours only the remaining-time part of the
            // text.
            updatetime[i].text = "Next pack [7AFE04]" + time + "[-]";
        }
    }
    public void UpdateItemPacks()
    {
        // Assumes itempackdisplay has at least as many entries as ItemPacks.
        for (int i = 0; i < GameInstance.ItemPacksMng.ItemPacks.Length; i++)
        {
            itempackdisplay[i].Display(GameInstance.ItemPacksMng.ItemPacks[i].Items);
        }
    }
    public void UpdateItemPack(int id)
    {
        itempackdisplay[id].Display(GameInstance.ItemPacksMng.ItemPacks[id].Items);
    }
    /// <summary>
    /// Decodes GameInstance.ReloadedItemPack into the pack at packindex. The on-screen refresh is
    /// left to FixedUpdate two seconds later.
    /// </summary>
    public void UpdateNewPack()
    {
        GameInstance.ItemPacksMng.ItemPacks[this.packindex].Decode(GameInstance.ReloadedItemPack);
        needupdateitem =  true;
        timeupdateitem = Time.time + 2f;
    }

    /// <summary>
    /// Matches slots by m_id. Each match sets itemindex and scrolls to that slot, so with
    /// duplicates the last match wins. With no match, itemindex keeps its earlier value.
    /// </summary>
    public void ScrollAndSelectItem(int packid, InventoryItem item)
    {
        this.packindex = packid;
        for (int i = 0; i < itempackdisplay[packid].Items.Length; i++)
        {
            if (item.m_id == itempackdisplay[packid].Items[i].GetItem().m_id)
            {
                this.itemindex = i;
                itempackdisplay[packid].GetComponent<UIScrollManager>().SetSelect(itempackdisplay[packid].Items[i].GetComponent<UIScrollElement>(), true);
            }
        }
    }

    public void FinishedScrollAndSelect()
    {
        StartCoroutine(GotoGetGift(1f));
    }

    private IEnumerator UpdateItemInfo(float time)
    {
        yield return new WaitForSeconds(time);
        itempackdisplay[this.packindex].ItemInfo.UpdateInfo();
    }

    private IEnumerator GotoGetGift(float time)
    {
        yield return new WaitForSeconds(time);
        MenuMng.Instance.setState(MenuDef.MENUSTATE.POPUP_GETGIFT);
    }

    private void InitIAPPromotion()
    {
        // Each IAP pack reads an odd promotion entry: iap_packs[0] uses IAPPromotion[1] and
        // iap_packs[1] uses IAPPromotion[3]. Star packs read gamePrices from index 5 upward, so
        // star_pack[2] uses gamePrices[7].
        for (int i = 0; i < iap_packs.Length; i++)
        {
            iap_packs[i].GetComponent<IAPPack>().UpdatePromtion(GameInstance.IAPPromotion[i * 2 + 1]);
        }
        int start = 5;
        for (int i = 0; i < star_pack.Length;i++ )
        {
            int m = (GameInstance.gamePrices[start + i] as PricingObject).getMatValue();
            int bonus = (GameInstance.gamePrices[start + i] as PricingObject).getBonus();
            star_pack[i].GetComponent<StarPack>().UpdateInfo(m, bonus);
        }
    }
  
    public void InitPrice()
    {
        // The Yolo box takes both its price and its icon from gamePrices[0]. The banana box shows
        // GameInstance.bananaBoxPrice but takes its icon from gamePrices[1].
        int matvalue = (GameInstance.gamePrices[0] as PricingObject).getMatValue();
        SetPriceValue(price_yolo, matvalue);

        SetPriceValue(price_banana, GameInstance.bananaBoxPrice);

        int matIdYoLo = (GameInstance.gamePrices[0] as PricingObject).getMatId();
        int matidBa = (GameInstance.gamePrices[1] as PricingObject).getMatId();

        SetPriceIcon(iconYolo, matIdYoLo);
        SetPriceIcon(iconBanana, matidBa);
        int i = 0; 
        // gamePrices entries 11 to 15 fill costompackprice[0] to [4], so that array needs at least
        // five elements.
        for (int id = 11; id <= 15; id++)
        {
            int price = (GameInstance.gamePrices[id] as PricingObject).getMatValue();
            int matid = (GameInstance.gamePrices[id] as PricingObject).getMatId();
            costompackprice[i].SetPrice(price, matid);
            i++;
        }
    }
    public void SetPriceValue(UILabel ui, int value)
    {
        ui.text = value.ToString();
    }
    public void SetPriceIcon(UISprite ui, int matId)
    {
        switch (matId)
        {
            case 1: ui.spriteName = "shop_diamond-icon-pur"; break;
            case 0: ui.spriteName = "shop_star-icon-pur"; break;
        }
    }
	public void SetUpButtonID()
	{
        setMenuButtonId(btnPur_banana, MenuDef.BUTTONID.PUR_BANANA);
        setMenuButtonId(btnPur_yolo, MenuDef.BUTTONID.PUR_YOLO);

        // Pack ids start one above PACK_START: btn_packs[0] gets PACK_START + 1 and btn_packs[2]
        // gets PACK_START + 3. Star buttons count the same way from BUYSTAR_COIN_START. Custom
        // buttons start at YOLOCUSTOM_1 itself.
        int id = (int)MenuDef.BUTTONID.PACK_START + 1;
        for (int i = 0; i < btn_packs.Length; i++)
            btn_packs[i].GetComponent<MenuButtonID>().setButtonId(id + i);
        id = (int)MenuDef.BUTTONID.BUYSTAR_COIN_START + 1;
        for (int i = 0; i < btn_star_pack.Length; i++)
            btn_star_pack[i].GetComponent<MenuButtonID>().setButtonId(id + i);

        int yolocustomid = (int)MenuDef.BUTTONID.YOLOCUSTOM_1;
        for (int i = 0; i < yolo_custom_btns.Length; i++)
            yolo_custom_btns[i].GetComponent<MenuButtonID>().setButtonId(yolocustomid + i);
        
	}
    /// <summary>
    /// Skips null objects, and calls SetActive only when the active state actually changes.
    /// </summary>
    public void HideObj(bool value, GameObject obj)
    {
        if (obj != null)
            if (value != obj.activeSelf)
                obj.SetActive(value);
    }
    /// <summary>
    /// Picks the PixmaRenderer animation named "0", "1" or "2" and refreshes it. STANDBY and START
    /// loop, while FINISH plays once. START also disables both purchase colliders;
    /// LockButton(false) turns them back on.
    /// </summary>
    public void PlayAnim(Transform obj, ShopIndex.OPENBOX id)
    {
        PixmaRenderer pixma = obj.GetComponent<PixmaRenderer>();
        if (pixma == null)
        {
            Utils.CLog("Error: Missing pixmaRender - " + obj.name);
            return;
        }
        switch (id)
        {
            case OPENBOX.STANDBY: pixma.name = "0"; pixma.loop = true; break;
            case OPENBOX.START:
                pixma.name = "1";
                pixma.loop = true;
            btnPur_banana.gameObject.GetComponent<BoxCollider>().enabled = false;
            btnPur_yolo.gameObject.GetComponent<BoxCollider>().enabled = false;
                break;
            case OPENBOX.FINISH: pixma.name = "2"; pixma.loop = false; break;
        }
        pixma.Refresh();
    }

    public void setBoxOpen(ShopIndex.BOXOPEN value)
    {
        boxOpen = (int)value;
    }    
    public int getBoxOpen()
    {
        return boxOpen;
    }

    #region private method
    private void setMenuButtonId(Transform obj, MenuDef.BUTTONID id)
    {
        int _id = (int)id;
        MenuButtonID menuObj = obj.GetComponent<MenuButtonID>();
        menuObj.setButtonId(_id);
    }
    private void HideMulObj(bool value, params GameObject[] obj)
    {
        for(int i =0;i<obj.Length;i++)
        {
            if(obj[i] != null)
                if(obj[i].activeSelf != value)
                    obj[i].SetActive(value);
        }
    }
    #endregion

    /// <summary>
    /// Switches the colliders of both box purchase buttons and every custom button together, so
    /// none can be tapped while isLocked is true.
    /// </summary>
    public void LockButton(bool isLocked)
    {
        btnPur_banana.collider.enabled = !isLocked;
        btnPur_yolo.collider.enabled = !isLocked;
        for (int i = 0; i < yolo_custom_btns.Length;i++ )
        {
            yolo_custom_btns[i].collider.enabled = !isLocked;
        }
    }
    /// <summary>
    /// Requests the package from the server when none is loaded or the loaded one has expired.
    /// Otherwise it redraws every pack from the data already held.
    /// </summary>
    public void CheckUpdateItemPack()
    {
        if (GameInstance.ItemPacksMng == null)
        {
            GameInstance.httpInst.SendAskShopCurrentPackage();
            OpenWaitingLayer(true);
        }
        else
        {
            long delta = GameInstance.ItemPacksMng.NextRefresh - GameInstance.httpInst.getServertime();
            if (delta <= 0)
            {
                GameInstance.httpInst.SendAskShopCurrentPackage();
                OpenWaitingLayer(true);
            }
            else
            {
                this.UpdateItemPacks();
            }
        }
    }

    /// <summary>
    /// Shows or hides every waiting overlay, and passes each one to DepthManager.setDepth with
    /// depth 10000.
    /// </summary>
    public void OpenWaitingLayer(bool istrue)
    {
        for (int i = 0; i < this.watings.Length; i++)
        {
            this.watings[i].SetActive(istrue);
            DepthManager.setDepth(this.watings[i], 10000, false);
        }
    }
}
