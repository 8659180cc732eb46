/*
 * Drives one item slot in a library grid. It holds an InventoryItem, paints the background sprite,
 * glow colour and icon on request, and forwards clicks to MenuMng. Call SetItem or SetItemCore
 * before RefreshDisplay; with no item held, RefreshDisplay shows the empty-slot look.
 */
using UnityEngine;
public class InventoryItemLibrary : MonoBehaviour 
{
    public const string SHORTCUT_BG_1 = "BG_Rare01";
    public const string SHORTCUT_BG_2 = "BG_Rare02";
    public const string SHORTCUT_BG_3 = "BG_Rare03";
    public const string SHORTCUT_BG_4 = "BG_Rare04";
    public const string SHORTCUT_BG_5 = "BG_Rare05";
    public  GameObject m_background;
    public  GameObject m_backgroundGlow;
    public GameObject m_icon;
	public GameObject m_HL;
    public GameObject m_Alpha;

	private InventoryItem m_item;

	[HideInInspector]
	public int m_itemid;
    Color C_NORMAL = new Color(1, 1, 1);
    Color C_UNCOMMON = new Color(154f / 255, 249f / 255, 1);
    Color C_RARE = new Color(219f / 255, 1, 154f / 255);
    Color C_EPIC = new Color(252f / 255, 1, 127f / 255);
    Color C_LEGENDARY = new Color(1, 249f / 255, 174f / 255);
    Color C_MYTHICAL = new Color(251f / 255, 174f / 255, 1);
	/// <summary>
	/// Passing null clears the item but leaves m_itemid at its previous value.
	/// </summary>
	public void SetItem(InventoryItem item)
	{
		m_item = item;
		if (m_item != null)
		{
			m_itemid = m_item.m_id;
		}
	}
    /// <summary>
    /// Items built here have m_id -1 and null properties. GetBGGlow therefore returns C_NORMAL for
    /// them whatever the rarity, while the background sprite still follows rare.
    /// </summary>
    public void SetItemCore(InventoryCoreItem itemcore,int rare)
    {
        m_Alpha.SetActive(false);
        InventoryItem tempitem = InventoryItem.CreateItem(itemcore,rare);
        m_item = tempitem;
        m_itemid = m_item.m_id;
    }
	public InventoryItem GetItem()
	{
		return m_item;
	}
	public bool IsAvailable()
	{
		if (m_item == null) return false;
		return true;
	}
	// RreshDisplay for sprite_name background and icon
	public void RefreshDisplay()
	{
        UISprite bg = m_background.GetComponent<UISprite>();
        UISprite bgGlow = m_backgroundGlow.GetComponent<UISprite>();
		UISprite icon = m_icon.GetComponent<UISprite>();
		
		// These checks use Unity's object truth test, so a missing UISprite is skipped instead of
		// throwing.
		if (bg) bg.spriteName = m_item != null ? GetBGSprite() : SHORTCUT_BG_1;
        if (bgGlow) bgGlow.color = m_item != null ? GetBGGlow() : C_NORMAL;
        if (icon) icon.spriteName = m_item != null ? m_item.m_sprite_name : null;
	}
    /// <summary>
    /// Rare 1 to 4 select BG_Rare02 to BG_Rare05; 0 and any other value use BG_Rare01. m_item must
    /// be set.
    /// </summary>
    public string GetBGSprite()
    {
        string value = SHORTCUT_BG_1;
        switch (m_item.m_rare)
        { 
            case 1:
                value = SHORTCUT_BG_2;
                break;
            case 2:
                value = SHORTCUT_BG_3;
                break;
            case 3:
                value = SHORTCUT_BG_4;
                break;
            case 4:
                value = SHORTCUT_BG_5;
                break;
        }
        return value;
    }
    public Color GetBGGlow()
    {
        if (m_item.m_properties == null)
        {
            Utils.Log("item properties null");
            return C_NORMAL;
        }
        Color value = C_NORMAL;
        switch (m_item.m_rare)
        {
            case 1:
                value = C_UNCOMMON;
                break;
            case 2:
                value = C_RARE;
                break;
            case 3:
                value = C_EPIC;
                break;
            case 4:
                value = C_LEGENDARY;
                break;
        }
        return value;
    }
	// Listen for click on this button
	void OnClick()
	{
        // Plays the select sound, then passes the held item, which may be null, to the menu.
        SoundManager.instance.Play((int)commonDef.SOUND.SELECT, 1f);

        MenuMng.Instance.onClickItemInLibrary(m_item);
	}
	
	// Use for HL effect only
	public void SetSelect(bool isselect)
	{
		if (m_HL)
		{
			m_HL.SetActive(isselect);
		}
	}
    /// <summary>
    /// The alpha overlay is shown while the slot is disabled.
    /// </summary>
    public void SetEnable(bool istrue)
    {
        m_Alpha.SetActive(!istrue);
    }
}
