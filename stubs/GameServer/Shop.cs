// Stand-in for the game server's shop commands (server not available): gacha boxes (115), star packs (128), the
// shop's item packs (143) and the in-app purchase of diamond packs (123 verify, 124 complete). No billing server
// is rebuilt: a receipt of the billing stand-in's form ("test-receipt-<n>:<product id>") is accepted once.
using System;
using System.Collections.Generic;

public partial class Player
{
	// The shop's item packs (ItemPackManager.PACKAGE_*) and the server time they are drawn again.
	public List<Item>[] shopPacks;
	public long shopRefresh;
	// Diamond packs (iapPromotion rows) of receipts verified and not yet completed.
	public List<int> paidPacks = new List<int>();
}

public static partial class GameServer
{
	public const int PACK_ITEMS = 6;
	public const int PACK_SECONDS = 6 * 3600;
	public const string RECEIPT_PREFIX = "test-receipt-";

	static readonly HashSet<string> usedReceipts = new HashSet<string>();

	// Per gacha box (DefineIDs.SHOP_GACHA_ITEM_*): the price slot and the item pack it draws from.
	static readonly int[] gachaPrice = {
		DefineIDs.GAME_PRICE_SHOP_BANANA_BOX, DefineIDs.GAME_PRICE_SHOP_YOLO_BOX,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_BODY, DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_WINGS,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_GUN, DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_CAPTAIN,
		DefineIDs.GAME_PRICE_SHOP_YOLO_CUSTOM_PACK_ENGINE,
	};
	static readonly int[] gachaPack = {
		ItemPackManager.PACKAGE_YOLO_COMON, ItemPackManager.PACKAGE_YOLO_COMON,
		ItemPackManager.PACKAGE_YOLO_CUSTOM_BODY, ItemPackManager.PACKAGE_YOLO_CUSTOM_WINGS,
		ItemPackManager.PACKAGE_YOLO_CUSTOM_GUN, ItemPackManager.PACKAGE_YOLO_CUSTOM_CAPTIAN,
		ItemPackManager.PACKAGE_YOLO_CUSTOM_ENGINE,
	};

	// Stars of the two star packs (price slots GAME_PRICE_STAR_PACKAGE_1, _2), before the slot's bonus percent.
	static readonly int[] starPacks = { 1000, 6000 };

	// Diamonds of the six in-app packs (iapPromotion rows), before the row's promotion percent.
	static readonly int[] diamondPacks = { 60, 130, 300, 650, 1400, 3000 };
	// Their store ids: the last part of the product ids that MenuMng.PopupClicks.cs buys, in the same order.
	static readonly string[] diamondPackIds = { "lhtgg1y98g", "lny4gjygfm", "2p4b30ltg3", "c0xpvk0c4n", "ry3s4klggf", "c2hakbkwnp" };

	// A pack item: any equippable item for the common pack, else one of the custom pack's type, of random rarity.
	static Item PackItem(Player p, InventoryItemData items, int pack)
	{
		List<InventoryCoreItem> cores = new List<InventoryCoreItem>(items.listItem).FindAll(c => c.m_type < DefineIDs.ITEM_TYPE_TOTAL
			&& (pack == ItemPackManager.PACKAGE_YOLO_COMON || c.m_type == pack - 1));
		if (cores.Count == 0)
			return null;
		return Item.Create(p.nextId++, cores[random.Next(cores.Count)].m_id, random.Next(DefineIDs.ITEM_COLOR_TOTAL));
	}

	// Draws the packs again when their time has come (empty without the item table).
	static void RefreshPacks(Player p, long now)
	{
		if (p.shopPacks != null && now < p.shopRefresh)
			return;
		InventoryItemData items = Items();
		p.shopPacks = new List<Item>[ItemPackManager.PACKAGE_YOLO_CUSTOM_ENGINE + 1];
		for (int pack = 0; pack < p.shopPacks.Length; pack++)
		{
			p.shopPacks[pack] = new List<Item>();
			for (int i = 0; items != null && i < PACK_ITEMS; i++)
			{
				Item item = PackItem(p, items, pack);
				if (item != null)
					p.shopPacks[pack].Add(item);
			}
		}
		p.shopRefresh = now + PACK_SECONDS;
	}

	// One pack as ItemPack reads it: the count at key 1, the items from key 2.
	static byte[] EncodePack(List<Item> pack)
	{
		FBEncode e = new FBEncode();
		e.addInt(1, pack.Count);
		for (int i = 0; i < pack.Count; i++)
			e.addBinary(2 + i, pack[i].Encode());
		return e.toByteArray();
	}

	static int Cmd143(FBDecode req, Player p, FBEncode res)
	{
		RefreshPacks(p, Now());
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_ITEMPACKAGEMANAGER_LENGTH, p.shopPacks.Length);
		for (int i = 0; i < p.shopPacks.Length; i++)
			e.addBinary(FUKeys.KEY_ITEMPACKAGEMANAGER_ELEMENT + i, EncodePack(p.shopPacks[i]));
		e.addLong(FUKeys.KEY_ITEMPACKAGEMANAGER_NEXT_REFRESH, p.shopRefresh);
		res.addBinary(StringKey.KEY_CUR_SHOP_PACKAGE, e.toByteArray());
		return OK;
	}

	// Opens one box: takes its price, moves a random item of its pack to the stock and puts a new one in its place.
	static int Cmd115(FBDecode req, Player p, FBEncode res)
	{
		int box = req.getInt(FUKeys.KEY_REQ_SHOPGACHA_ITEMS_TYPE);
		if (box < 0 || box >= gachaPrice.Length || req.getInt(FUKeys.KEY_REQ_SHOPGACHA_ITEMS_COUNT) != 1)
			return ServerErrorCode.HANDLE_IS_NULL;
		RefreshPacks(p, Now());
		List<Item> pack = p.shopPacks[gachaPack[box]];
		if (pack.Count == 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (!Pay(p, gamePrices, gachaPrice[box]))
			return NOT_ENOUGH;
		int at = random.Next(pack.Count);
		Item item = pack[at];
		p.stock.Add(item);
		pack[at] = PackItem(p, Items(), gachaPack[box]);

		int[] counts = new int[DefineIDs.ACHIEVEMENT_ID_TOTAL];
		counts[DefineIDs.ACHIEVEMENT_ID_SHOP_FARMER] = 1;
		AddAchievements(p, counts, res);
		if (box == DefineIDs.SHOP_GACHA_ITEM_BY_STAR)
			MissionProgress(p, DefineIDs.MISSION_ID_BUY_BANANABOX, res);
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addInt(StringKey.KEY_RESP_ARR_NEW_ITEM_LENGTH, 1);
		res.addBinary(StringKey.KEY_RESP_ARR_NEW_ITEM_START, item.Encode());
		res.addArrayInt(StringKey.KEY_NEW_ITEM_KNOWED, new int[] { item.pid });
		res.addInt(StringKey.KEY_RESP_ARR_DROP_LUCKY_BOX_ITEM_ID, gachaPack[box]);
		res.addBinary(StringKey.KEY_RESP_RELOAD_ITEM_PACK, EncodePack(pack));
		return OK;
	}

	// A star pack is named by its price slot's object id.
	static int Cmd128(FBDecode req, Player p, FBEncode res)
	{
		int slot = req.getInt(FUKeys.KEY_REQ_BUY_STAR_PACKAGE_ID);
		if (slot < DefineIDs.GAME_PRICE_STAR_PACKAGE_1 || slot > DefineIDs.GAME_PRICE_STAR_PACKAGE_2)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (!Pay(p, gamePrices, slot))
			return NOT_ENOUGH;
		int stars = starPacks[slot - DefineIDs.GAME_PRICE_STAR_PACKAGE_1];
		p.star += stars + stars * gamePrices[slot * 4 + 3] / 100;
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		return OK;
	}

	// The receipt names the product bought; the pack is the one whose store id ends the product id.
	static int Cmd123(FBDecode req, Player p, FBEncode res)
	{
		string receipt = req.getString(FUKeys.KEY_REQ_VERIFYPAYMENT_SIGNDATA);
		if (receipt == null || !receipt.StartsWith(RECEIPT_PREFIX) || !usedReceipts.Add(receipt))
			return ServerErrorCode.HANDLE_IS_NULL;
		int pack = Array.IndexOf(diamondPackIds, receipt.Substring(receipt.LastIndexOf('.') + 1));
		if (pack < 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.paidPacks.Add(pack);
		return OK;
	}

	// Credits the oldest verified pack: its diamonds as paid, its promotion as bonus.
	static int Cmd124(FBDecode req, Player p, FBEncode res)
	{
		if (p.paidPacks.Count == 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		int pack = p.paidPacks[0];
		p.paidPacks.RemoveAt(0);
		p.diamondPay += diamondPacks[pack];
		p.diamondBonus += diamondPacks[pack] * iapPromotion[pack * 2 + 1] / 100;
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		return OK;
	}
}
