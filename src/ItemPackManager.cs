/*
 * Decodes the item pack list with FBDecode. Field 127 holds the next refresh time and field 0
 * holds the pack count. Packs are read from fields 1 onward, and each ItemPack decodes its own
 * item count (field 1) and items (fields 2 onward) through InventoryItem.CreateItem.
 */
using UnityEngine;

public class ItemPackManager
{
    public const int PACKAGE_YOLO_COMON = 0;
    public const int PACKAGE_YOLO_CUSTOM_BODY = 1;
    public const int PACKAGE_YOLO_CUSTOM_WINGS = 2;
    public const int PACKAGE_YOLO_CUSTOM_GUN = 3;
    public const int PACKAGE_YOLO_CUSTOM_CAPTIAN = 4;
    public const int PACKAGE_YOLO_CUSTOM_ENGINE = 5;
    
    public long NextRefresh;
	public ItemPack[] ItemPacks;

    public void Decode(byte[] bin)
    {
        FBDecode fb = new FBDecode();

        // On bad data it logs and returns, leaving NextRefresh and ItemPacks as they were.
        if (!fb.decode(bin))
        {
            Utils.LogError("ItemPackManager decode error! wrong data");
            return;
        }

        NextRefresh = fb.getLong(127);

        int count = fb.getInt(0);
        ItemPacks = new ItemPack[count];
        for (int i = 0; i < count; i++)
        {
            ItemPacks[i] = new ItemPack();
            // Pack i is read from field 1 + i, so field 1 here is the first pack, not a count.
            ItemPacks[i].Decode(fb.getBinary(1 + i));
        }
    }
}

public class ItemPack
{
    public InventoryItem[] Items;

    public void Decode(byte[] bin)
    {
        FBDecode fb = new FBDecode();

        // On failure Items keeps its previous value.
        if (!fb.decode(bin))
        {
            Utils.LogError("ItemPack decode error! wrong data");
            return;
        }

        int count = fb.getInt(1);
        Items = new InventoryItem[count];
        for (int i = 0; i < count; i++)
        {
            Items[i] = InventoryItem.CreateItem(fb.getBinary(2 + i));
        }
    }
}
