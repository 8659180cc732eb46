/*
 * Shows the rarity of the shortcut's item as text on an optional label. SetLabelItem reads m_rare
 * from the item held by the base class and writes the matching name to labelItem.
 */
using UnityEngine;

public class GetGiftBox : InventoryItemShortcut
{
    private const string itemNormal = "NORMAL";

    private const string itemUncommon = "UNCOMMON";

    private const string itemRare = "RARE";

    private const string itemEpic = "EPIC";

    private const string itemLegendary = "LEGENDARY";

    private const string itemMythical = "MYTHICAL";

    private const string itemArcana = "ARCANA";

    private const string itemSupperRare = "SUPER RARE";

    public UILabel labelItem;

    private enum itemLength
    {
        itemNormal = 1,
        itemUncommon,
        itemRare,
        itemEpic,
        itemMythical,
        itemLegendary,
        itemArcana
    }

    public void SetLabelItem()
    {
        // Nothing happens when no label is assigned.
        if (this.labelItem != null)
        {
            string text = string.Empty;
            // Rarity values 0..4 map to names, and values 1..4 are wrapped in NGUI colour tags,
            // where [RRGGBB] opens a colour and [-] closes it. Any other rarity writes an empty
            // string.
            switch (base.GetItem().m_rare)
            {
                case 0:
                    text = "NORMAL";
                    break;
                case 1:
                    text = "[4994FF]UNCOMMON[-]";
                    break;
                case 2:
                    text = "[7AFE04]RARE[-]";
                    break;
                case 3:
                    text = "[FEAF00]EPIC[-]";
                    break;
                case 4:
                    text = "[FC0A0A]LEGENDARY[-]";
                    break;
            }
            this.labelItem.text = text;
        }
    }
}
