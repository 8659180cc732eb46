// Stand-in for the game server's inventory commands (server not available): equip (104), take off (105), upgrade
// (106), sell (107), upgrade info (108), selling info (112), get inbox items (111). Answers as HTTPConnector reads
// them, from the player's stock, equipment, balance and inbox.
using System;
using System.Collections.Generic;

public static partial class GameServer
{
	public const int MAX_ITEM_LEVEL = 12;

	static Item StockItem(Player p, int pid)
	{
		return p.stock.Find(i => i.pid == pid);
	}

	// The item of a request that names a pid and whether it is in the stock (else equipped).
	static Item RequestedItem(FBDecode req, Player p)
	{
		int pid = req.getInt(FUKeys.KEY_REQ_ENHANCE_ITEM_PID);
		return req.getBoolean(FUKeys.KEY_REQ_ENHANCE_IS_STOCK) ? StockItem(p, pid) : Array.Find(p.equipped, i => i != null && i.pid == pid);
	}

	// The next level's cost as (material, amount) pairs: stars by level and rarity, rescued cats from level 4 on.
	static int[] UpgradeCost(Item item)
	{
		int stars = 100 * item.level * (item.rare + 1);
		if (item.level < 4)
			return new int[] { DefineIDs.MATERIAL_STAR, stars };
		return new int[] { DefineIDs.MATERIAL_STAR, stars, DefineIDs.MATERIAL_CAT_ALIVE, item.level - 3 };
	}

	// What the next level adds to each property, by property id: a tenth of its value, at least 1.
	static int[] UpgradeGain(Item item)
	{
		int[] gain = new int[EnhanceInfo.MAX_ENHANCE_PROPERTIES];
		foreach (ItemProperty prop in item.props)
			gain[prop.id] = Math.Max(1, prop.value / 10);
		return gain;
	}

	// The upgrade panel's fields: the cost pairs (none at the top level) and the gain per property id.
	static void UpgradeInfo(Item item, FBEncode res)
	{
		int[] cost = item.level < MAX_ITEM_LEVEL ? UpgradeCost(item) : new int[0];
		res.addInt(StringKey.KEY_RESP_ARR_CONSTS_LENGTH, cost.Length);
		for (int i = 0; i < cost.Length; i++)
			res.addInt(StringKey.KEY_RESP_ARR_CONSTS_VALUES_START + i, cost[i]);
		int[] gain = UpgradeGain(item);
		for (int i = 0; i < gain.Length; i++)
			res.addInt(StringKey.KEY_ENHANCE_PROPERTY_0 + i, gain[i]);
	}

	static int SellPrice(Item item)
	{
		return 50 * (item.rare + 1) * item.level;
	}

	// Counts one more action for the active missions that ask it; the mission list goes in the answer when one moved.
	static void MissionProgress(Player p, int missionId, FBEncode res)
	{
		bool moved = false;
		foreach (MissionState m in p.missions)
			if (m.isActive && m.id == missionId && !m.IsDone)
			{
				m.crtQuantity++;
				moved = true;
			}
		if (moved)
			res.addBinary(StringKey.KEY_RESP_MISSION_STOCK, p.EncodeMissions());
	}

	static void EquipmentAnswer(Player p, FBEncode res)
	{
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		res.addBinary(FUKeys.KEY_RESP_GAME_MYEQUIP_ITEMS, p.EncodeEquipped());
		res.addBinary(StringKey.KEY_BONUS, p.EncodeBonus());
		res.addInt(StringKey.KEY_TOTAL_POWER, p.TotalPower());
	}

	// Moves a stock item into the slot of its type; the item that was there goes back to the stock.
	static int Cmd104(FBDecode req, Player p, FBEncode res)
	{
		Item item = StockItem(p, req.getInt(FUKeys.KEY_REQ_EQUIP_ITEM_PID));
		if (item == null || item.itemId != req.getInt(FUKeys.KEY_REQ_EQUIP_ITEM_ID) || item.type >= Player.SLOTS)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.stock.Remove(item);
		if (p.equipped[item.type] != null)
			p.stock.Add(p.equipped[item.type]);
		p.equipped[item.type] = item;
		EquipmentAnswer(p, res);
		res.addBinary(StringKey.KEY_ACHIEVEMENTS_INFOS, p.EncodeAchievements());
		return OK;
	}

	static int Cmd105(FBDecode req, Player p, FBEncode res)
	{
		int slot = req.getInt(FUKeys.KEY_REQ_TAKEOFF_ITEM_SLOTID);
		if (slot < 0 || slot >= Player.SLOTS || p.equipped[slot] == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.stock.Add(p.equipped[slot]);
		p.equipped[slot] = null;
		EquipmentAnswer(p, res);
		return OK;
	}

	static int Cmd108(FBDecode req, Player p, FBEncode res)
	{
		Item item = RequestedItem(req, p);
		if (item == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		UpgradeInfo(item, res);
		return OK;
	}

	// Takes the next level's cost and raises the item one level, adding the gain to its properties' bonus.
	static int Cmd106(FBDecode req, Player p, FBEncode res)
	{
		Item item = RequestedItem(req, p);
		if (item == null || item.level >= MAX_ITEM_LEVEL)
			return ServerErrorCode.HANDLE_IS_NULL;
		int[] cost = UpgradeCost(item);
		for (int i = 0; i < cost.Length; i += 2)
			if (p.Amount(cost[i]) < cost[i + 1])
				return ServerErrorCode.INSUFFICENT_MATERIALS;
		for (int i = 0; i < cost.Length; i += 2)
			p.Spend(cost[i], cost[i + 1]);
		int[] gain = UpgradeGain(item);
		foreach (ItemProperty prop in item.props)
			prop.bonus += gain[prop.id];
		item.level++;

		bool inStock = req.getBoolean(FUKeys.KEY_REQ_ENHANCE_IS_STOCK);
		res.addBoolean(StringKey.KEY_USE_STOCK, inStock);
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		res.addInt(StringKey.KEY_VAR_MOM, p.catAlive);
		res.addBinary(StringKey.KEY_ITEM_DATA, item.Encode());
		if (inStock)
			res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		else
			EquipmentAnswer(p, res);
		if (item.level < MAX_ITEM_LEVEL)
			UpgradeInfo(item, res);
		res.addBinary(StringKey.KEY_ACHIEVEMENTS_INFOS, p.EncodeAchievements());
		MissionProgress(p, DefineIDs.MISSION_ID_UPGRADE_ITEMS, res);
		return OK;
	}

	// Only stock items can be sold; an equipped one is refused.
	static int Cmd112(FBDecode req, Player p, FBEncode res)
	{
		Item item = req.getBoolean(FUKeys.KEY_REQ_ASK_SELLING_ITEM_ISSTOCK) ? StockItem(p, req.getInt(FUKeys.KEY_REQ_ASK_SELLING_ITEM_PID)) : null;
		if (item == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		res.addInt(StringKey.KEY_SELL_INFO_TYPE, SellPrice(item));
		return OK;
	}

	static int Cmd107(FBDecode req, Player p, FBEncode res)
	{
		Item item = StockItem(p, req.getInt(FUKeys.KEY_REQ_SELLING_ITEM_PID));
		if (item == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.stock.Remove(item);
		p.star += SellPrice(item);
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		MissionProgress(p, DefineIDs.MISSION_ID_SELL_ITEMS, res);
		return OK;
	}

	// Gives the attachments of the named mails (an item goes to the stock and is listed as new; a message mail gives
	// nothing) and removes them.
	static int Cmd111(FBDecode req, Player p, FBEncode res)
	{
		int[] ids = req.getArrayInt(FUKeys.KEY_REQ_INBOX_ITEM_PIDS) ?? new int[0];
		List<Mail> taken = p.inbox.FindAll(m => Array.IndexOf(ids, m.id) >= 0);
		if (taken.Count == 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		List<int> newItems = new List<int>();
		foreach (Mail m in taken)
		{
			Item item = m.reward == null ? null : p.Give(m.reward);
			if (item != null)
				newItems.Add(item.pid);
			p.inbox.Remove(m);
		}
		GainLevels(p, res);
		res.addBinary(StringKey.KEY_EQUIP_DATA, p.EncodeInfo());
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		if (newItems.Count > 0)
			res.addArrayInt(StringKey.KEY_NEW_ITEM_KNOWED, newItems.ToArray());
		res.addBinary(StringKey.KEY_ACHIEVEMENTS_INFOS, p.EncodeAchievements());
		return OK;
	}
}
