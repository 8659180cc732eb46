/*
 * Holds a player's daily-gift state: the reward list decoded through GiftRewards, the record of
 * gifts received, and a nine-slot board of gift positions. The constructor fills giftPosRandom
 * with 0..8, shuffles it and marks every giftPosSelect slot as -1. LoadData installs server data
 * and may then mark every received gift as opened. The static UpdateItem skins one reward cell
 * from a GiftRewardsElem, and ToString dumps the whole state as text.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class DailyGift
{
    /// <summary>
    /// Decoded reward list; it stays empty until LoadData receives a non-null binary.
    /// </summary>
    public GiftRewards gifts;

    /// <summary>
    /// Record of gifts already received; LoadData compares its Length with countOpen, and ToString
    /// prints each entry.
    /// </summary>
    public int[] dailyGiftsUserGot;

    /// <summary>
    /// Boxed ints 0..8 in shuffled order; entries are cast back to int when they are swapped.
    /// </summary>
    public ArrayList giftPosRandom;

    /// <summary>
    /// Nine slots, each -1 until set; LoadData writes i into slot i for every received gift it
    /// marks as opened.
    /// </summary>
    public int[] giftPosSelect;

    /// <summary>
    /// Number of gifts counted as opened; LoadData may raise it to the number received.
    /// </summary>
    public int countOpen;

    public int currentPos;

    public bool backFromInfoState;

    public DailyGift()
    {
        this.gifts = new GiftRewards();
        this.dailyGiftsUserGot = new int[0];
        this.giftPosRandom = new ArrayList();
        this.giftPosSelect = new int[9];
        for (int i = 0; i < 9; i++)
        {
            this.giftPosRandom.Add(i);
            this.giftPosSelect[i] = -1;
        }
        this.ShuffleGiftPos();
        this.countOpen = 0;
    }

    /// <summary>
    /// A null argument keeps the existing value, so a reload can pass only one of the two binaries.
    /// </summary>
    public void LoadData(byte[] bin1, int[] bin2)
    {
        if (bin1 != null)
        {
            this.gifts.LoadData(bin1);
        }
        if (bin2 != null)
        {
            this.dailyGiftsUserGot = bin2;
        }
        GameInstance.inbox.CountDailyGiftMail();
        // Marks every received gift as opened when the record is more than two ahead of countOpen,
        // or when nothing is open yet and the inbox reports fewer than two daily-gift mails.
        // Example: five received with countOpen 2 gives 5 - 2 = 3 > 2, so countOpen becomes 5 and
        // slots 0..4 get 0..4. With countOpen 0 and two received, 2 is not above 2, so only the
        // mail count decides.
        if (this.dailyGiftsUserGot.Length - this.countOpen > 2 || (this.countOpen == 0 && GameInstance.inbox.CountDailyGiftMail() < 2))
        {
            this.countOpen = this.dailyGiftsUserGot.Length;
            for (int i = 0; i < this.countOpen; i++)
            {
                this.giftPosSelect[i] = i;
            }
        }
    }

    /// <summary>
    /// Sets the background sprite, icon sprite and amount label found at fixed child paths, based
    /// on the reward type. Types 0, 3 and 4 show a fixed icon with the reward value as the amount.
    /// Type 2 shows an item chosen by fx and value. Any other type leaves the cell unchanged.
    /// </summary>
    public static void UpdateItem(ref GameObject item, GiftRewardsElem reward)
    {
        UISprite bg = item.transform.FindChild("BG").GetComponent<UISprite>();
        UISprite icon = item.transform.FindChild("BG/ItemGlow/ItemIcon").GetComponent<UISprite>();
        UILabel amount = item.transform.FindChild("BG/ItemGlow/ItemIcon/Amount").GetComponent<UILabel>();
        switch (reward.getType())
        {
            case 0:
                bg.spriteName = "BG_Rare02";
                icon.spriteName = "item-star-icon-pur";
                amount.text = reward.getValue().ToString();
                break;
            case 2:
                // fx values 0..4 pick one of five rarity backgrounds; any other fx keeps the
                // current background.
                switch (reward.getFx())
                {
                    case 0:
                        bg.spriteName = "BG_Rare01";
                        break;
                    case 1:
                        bg.spriteName = "BG_Rare02";
                        break;
                    case 2:
                        bg.spriteName = "BG_Rare03";
                        break;
                    case 3:
                        bg.spriteName = "BG_Rare04";
                        break;
                    case 4:
                        bg.spriteName = "BG_Rare05";
                        break;
                }
                icon.spriteName = "Body01";
                amount.text = "Lv." + 1 + "/20";
                // Item data is loaded from the bundle on first use and kept on GameCore for later
                // calls.
                if (GameCore.Instance.inventoryitemData == null)
                {
                    TextAsset binary = GameInstance.bundleBinary.Load(DataConst.ID_TEXTASSET_INVENTORY_ITEM.NAME, typeof(TextAsset)) as TextAsset;
                    GameCore.Instance.inventoryitemData = new InventoryItemData(binary.bytes);
                }
                // For type 2 the reward value is an item id, and its sprite replaces the
                // placeholder icon set above.
                InventoryCoreItem coreItem = GameCore.Instance.inventoryitemData.GetCoreItem(reward.getValue());
                icon.spriteName = coreItem.m_sprite_name;
                break;
            case 3:
                bg.spriteName = "BG_Rare02";
                icon.spriteName = "item-diamond-icon-pur";
                amount.text = reward.getValue().ToString();
                break;
            case 4:
                bg.spriteName = "BG_Rare02";
                icon.spriteName = "item-enegry-icon-pur";
                amount.text = reward.getValue().ToString();
                break;
        }
    }

    /// <summary>
    /// Builds multi-line debug text: each reward's type, value, fx and array values, then each
    /// received entry, countOpen and every giftPosSelect slot. An empty section prints a short
    /// placeholder line instead.
    /// </summary>
    public string ToString()
    {
        string text = string.Empty;
        if (!this.gifts.isEmpty())
        {
            GiftRewardsElem[] rewardElem = this.gifts.getRewardElem();
            text = string.Concat(new object[]
            {
                text,
                "Total gift: ",
                rewardElem.Length,
                "\n"
            });
            for (int i = 0; i < rewardElem.Length; i++)
            {
                text = string.Concat(new object[]
                {
                    text,
                    "    + Gift[",
                    i,
                    "]:\n"
                });
                text = string.Concat(new object[]
                {
                    text,
                    "        - Type : ",
                    rewardElem[i].getType(),
                    "\n"
                });
                text = string.Concat(new object[]
                {
                    text,
                    "        - Value: ",
                    rewardElem[i].getValue(),
                    "\n"
                });
                text = string.Concat(new object[]
                {
                    text,
                    "        - Fx   : ",
                    rewardElem[i].getFx(),
                    "\n"
                });
                if (rewardElem[i].getArrValues() != null)
                {
                    text += "        - ArrValues: ";
                    for (int j = 0; j < rewardElem[i].getArrValues().Length; j++)
                    {
                        text = text + rewardElem[i].getArrValues()[j] + " ";
                    }
                    text += "\n";
                }
                else
                {
                    text += "        - ArrValues: null\n";
                }
            }
        }
        else
        {
            text += "Gift empty!\n";
        }
        if (this.dailyGiftsUserGot != null && this.dailyGiftsUserGot.Length > 0)
        {
            text = string.Concat(new object[]
            {
                text,
                "Total recieve: ",
                this.dailyGiftsUserGot.Length,
                "\n"
            });
            for (int k = 0; k < this.dailyGiftsUserGot.Length; k++)
            {
                text = string.Concat(new object[]
                {
                    text,
                    "    + Pos[",
                    k,
                    "]: ",
                    this.dailyGiftsUserGot[k],
                    "\n"
                });
            }
        }
        else
        {
            text += "Recieve empty!\n";
        }
        text = string.Concat(new object[]
        {
            text,
            "Count open: ",
            this.countOpen,
            "\n"
        });
        text = string.Concat(new object[]
        {
            text,
            "Info gift: ",
            this.giftPosSelect.Length,
            "\n"
        });
        for (int l = 0; l < this.giftPosSelect.Length; l++)
        {
            text = string.Concat(new object[]
            {
                text,
                "    + Pos2[",
                l,
                "]: ",
                this.giftPosSelect[l],
                "\n"
            });
        }
        return text;
    }

    public void ShuffleGiftPos()
    {
        for (int i = 0; i < this.giftPosRandom.Count; i++)
        {
            // Chooses a swap partner for each index by rounding a random fraction of Count - 1.
            // With nine entries, a random value of 0.5 gives 0.5 * 8 = 4, so slot i swaps with
            // slot 4.
            int randomIndex = Mathf.RoundToInt(UnityEngine.Random.value * (this.giftPosRandom.Count - 1));
            int tmp = (int)this.giftPosRandom[i];
            this.giftPosRandom[i] = this.giftPosRandom[randomIndex];
            this.giftPosRandom[randomIndex] = tmp;
        }
    }
}
