// Stand-in for the game server's battle commands (server not available): enter battle (102), end battle (103),
// reborn (109), full stamina (117), buy/use boost item (118, 119), missions (133 update, 134 start, 135 complete,
// 141 complete for diamonds). Stamina costs come from the data folder's map stamina table (none: free).
using System;
using System.Collections.Generic;

public static partial class GameServer
{
	public const int MAIN_MAPS = WorldMapDef.MAP_ID.NORMAL_MAP_9;

	// The missions a new player gets, as many as the menu has cards (3): the first wins of maps 1 and 2, and a
	// counter.
	static void NewMissions(Player p)
	{
		for (int map = 1; map <= 2; map++)
			AddMission(p, Mission.ConvertMapIDtoMissionID(map), 1, map, 50 * map, 2, 100 * map);
		AddMission(p, DefineIDs.MISSION_ID_COLLECT_STARS, 500, -1, 100, 2, 0);
	}

	static void AddMission(Player p, int id, int total, int mapId, int exp, int diamond, int star)
	{
		p.missions.Add(new MissionState { pid = p.nextId++, id = id, totalQuantity = total, onMapId = mapId, rewardExp = exp, rewardDiamond = diamond, rewardStar = star });
	}

	// After a mission is completed: a map mission asks the next difficulty (gone after the last), another one
	// twice the count at the next level.
	static void NextMission(Player p, MissionState m)
	{
		m.crtQuantity = 0;
		if (m.onMapId > 0 && m.difficulty < DefineIDs.MAP_LEVEL_NIGHTMARE)
			m.difficulty++;
		else if (m.onMapId > 0)
			p.missions.Remove(m);
		else
		{
			m.level++;
			m.totalQuantity *= 2;
		}
	}

	// Levels gained from the player's exp; each gives diamonds (by a level-up mail, as the client reloads the inbox
	// after each answer that can level up) and a stamina refill, listed as the level-up reward.
	public static void GainLevels(Player p, FBEncode res)
	{
		List<Reward> rewards = new List<Reward>();
		while (p.exp >= Player.MaxExp(p.level))
		{
			p.exp -= Player.MaxExp(p.level);
			p.level++;
			rewards.Add(new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 5));
			rewards.Add(new Reward(DefineIDs.REWARD_TYPE_STAMINA, p.baseStamina));
		}
		foreach (Reward r in rewards)
			if (r.type == DefineIDs.REWARD_TYPE_DIAMOND)
				p.AddMail(DefineIDs.INBOX_REASON_LEVEL_UP, new int[] { p.level }, r, Now());
			else
				p.Give(r);
		if (rewards.Count > 0)
			res.addBinary(StringKey.KEY_LEVEL_UP_REWARD, Reward.EncodeList(rewards));
	}

	static int MapCost(int mapId, int diff)
	{
		byte[] table = Table(DataConst.ID_TEXTASSET_GAMESETTING_MAPSTAMINA.NAME);
		return table == null ? 0 : new MapStamina(table).getEnegry(mapId, diff);
	}

	// Boosts used in a battle, counted per boost id, leave the stock.
	static void UseBoosts(Player p, int[] used)
	{
		for (int id = 0; used != null && id < used.Length && id < p.boosts.Length; id++)
			p.boosts[id] = Math.Max(0, p.boosts[id] - used[id]);
	}

	static int Cmd102(FBDecode req, Player p, FBEncode res)
	{
		int mapId = req.getInt(FUKeys.KEY_REQ_ENTERBLT_BTL_ID);
		int diff = req.getInt(FUKeys.KEY_REQ_ENTERBLT_BTL_LEVEL);
		MapState map = p.Map(mapId, diff);
		if (diff < 0 || diff > DefineIDs.MAP_LEVEL_NIGHTMARE || mapId < 100 && (map == null || map.priceUnlock > 0))
			return ServerErrorCode.HANDLE_IS_NULL;
		bool restart = req.getBoolean(FUKeys.KEY_REQ_ENTERBLT_IS_RESTART);
		int cost = MapCost(mapId, diff);
		if (p.stamina < cost)
		{
			res.addInt(StringKey.KEY_ENERGY, p.stamina);
			return ServerErrorCode.ACCOUNT_OUT_OF_STAMINAR;
		}
		p.stamina -= cost;
		if (restart)
			UseBoosts(p, req.getArrayInt(FUKeys.KEY_REQ_ENTERBLT_ITEMBOOSTUSE));
		p.battleKey = random.NextInt64(1, long.MaxValue);
		p.battleMap = mapId;
		p.battleDiff = diff;
		res.addLong(StringKey.KEY_PRIVATE_KEY, p.battleKey);
		res.addInt(StringKey.KEY_NUMBER_OF_GIFT_BOX_IN_MAP, Items() != null ? 1 : 0);
		AddAchievements(p, restart ? req.getArrayInt(FUKeys.KEY_REQ_ENTERBLT_ACHIEVEMENTINFOS) : null, res);
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addInt(StringKey.KEY_ENERGY, p.stamina);
		res.addBinary(StringKey.KEY_RESP_BOOST_ITEM_STOCK, p.EncodeBoosts());
		return OK;
	}

	// Ends the battle the private key names: adds the collected stars, exp and cats, takes the used boosts, gives
	// an item for a collected gift box; a win keeps the best score and opens the next difficulty and the next map,
	// and completes the active missions of that map up to that difficulty.
	static int Cmd103(FBDecode req, Player p, FBEncode res)
	{
		int mapId = req.getInt(FUKeys.KEY_REQ_ENDBLT_BTL_ID);
		int diff = req.getInt(FUKeys.KEY_REQ_ENDBLT_BTL_LEVEL);
		if (p.battleKey == -1 || req.getLong(FUKeys.KEY_REQ_ENDBLT_PRIVATE_KEY) != p.battleKey || mapId != p.battleMap || diff != p.battleDiff)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.battleKey = -1;
		bool win = req.getBoolean(FUKeys.KEY_REQ_ENDBLT_IS_WIN);
		p.star += req.getInt(FUKeys.KEY_REQ_ENDBLT_STAR_COLLECT);
		p.exp += req.getInt(FUKeys.KEY_REQ_ENDBLT_EXP_COLLECT);
		p.catAlive += req.getInt(FUKeys.KEY_REQ_ENDBLT_CAT_ALIVE);
		p.catCan += req.getInt(FUKeys.KEY_REQ_ENDBLT_CAT_CAN);
		UseBoosts(p, req.getArrayInt(FUKeys.KEY_REQ_ENDBLT_ITEMBOOSTUSE));

		InventoryItemData items = Items();
		if (req.getBoolean(FUKeys.KEY_REQ_ENDBLT_IS_RECEIVED_GIFT) && items != null && items.listItem.Length > 0)
		{
			InventoryCoreItem core = items.listItem[random.Next(items.listItem.Length)];
			Item item = p.Give(new Reward(DefineIDs.REWARD_TYPE_ITEM, core.m_id, random.Next(DefineIDs.ITEM_COLOR_YELLOW)));
			res.addBinary(StringKey.KEY_NEW_ITEM, item.Encode());
			res.addArrayInt(StringKey.KEY_NEW_ITEM_KNOWED, new int[] { item.pid });
		}
		if (win)
		{
			MapState map = p.OpenMap(mapId, diff, 0);
			map.completedPoint = Math.Max(map.completedPoint, req.getInt(FUKeys.KEY_REQ_ENDBLT_IS_RECEIVED_SCORE));
			if (mapId <= MAIN_MAPS && diff < DefineIDs.MAP_LEVEL_NIGHTMARE)
				p.OpenMap(mapId, diff + 1, 0);
			if (mapId < MAIN_MAPS)
				p.OpenMap(mapId + 1, DefineIDs.MAP_LEVEL_EASY, 0);
			foreach (MissionState m in p.missions)
				if (m.isActive && m.id == Mission.ConvertMapIDtoMissionID(mapId) && m.difficulty <= diff)
					m.crtQuantity = m.totalQuantity;
			res.addBinary(StringKey.KEY_WORD_MAP_INFO, p.EncodeWorldMap());
			res.addInt(StringKey.KEY_RESP_BANANA_BOX_COST, PriceValue(gamePrices, DefineIDs.GAME_PRICE_SHOP_BANANA_BOX));
		}
		GainLevels(p, res);
		AddAchievements(p, req.getArrayInt(FUKeys.KEY_REQ_ENDBLT_ACHIEVEMENTINFOS), res);
		res.addBoolean(StringKey.KEY_IS_WIN, win);
		res.addBinary(StringKey.KEY_EQUIP_DATA, p.EncodeInfo());
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		res.addBinary(StringKey.KEY_RESP_BOOST_ITEM_STOCK, p.EncodeBoosts());
		res.addBinary(StringKey.KEY_RESP_MISSION_STOCK, p.EncodeMissions());
		return OK;
	}

	// Revives the player in the running battle: a free revive first, then one for diamonds.
	static int Cmd109(FBDecode req, Player p, FBEncode res)
	{
		if (p.battleKey == -1)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (p.freeReborn > 0)
			p.freeReborn--;
		else if (!Pay(p, gamePrices, DefineIDs.GAME_PRICE_BATTLE_REBORN))
			return NOT_ENOUGH;
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addInt(StringKey.KEY_NUM_OF_FREE_REBORN, p.freeReborn);
		return OK;
	}

	static int Cmd117(FBDecode req, Player p, FBEncode res)
	{
		if (p.stamina >= p.baseStamina)
			return ServerErrorCode.FULL_STAMINA;
		if (!Pay(p, gamePrices, DefineIDs.GAME_PRICE_RECHARGE_STAMINAR))
			return NOT_ENOUGH;
		p.stamina = p.baseStamina;
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addInt(StringKey.KEY_ENERGY, p.stamina);
		return OK;
	}

	static int Cmd118(FBDecode req, Player p, FBEncode res)
	{
		int id = req.getInt(FUKeys.KEY_REQ_BOOST_ITEM_ID);
		int quantity = req.getInt(FUKeys.KEY_REQ_BOOST_ITEM_QUANTITY);
		if (id < 0 || id >= p.boosts.Length || quantity <= 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (!Pay(p, boostPrices, id, quantity))
			return NOT_ENOUGH;
		p.boosts[id] += quantity;
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		res.addInt(StringKey.KEY_RESP_BOOST_ITEM_TYPE, id);
		res.addBinary(StringKey.KEY_RESP_BOOST_ITEM_STOCK, p.EncodeBoosts());
		return OK;
	}

	static int Cmd119(FBDecode req, Player p, FBEncode res)
	{
		int id = req.getInt(FUKeys.KEY_REQ_USE_BOOST_ITEM_ID);
		if (id < 0 || id >= p.boosts.Length || p.boosts[id] <= 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.boosts[id]--;
		return OK;
	}

	static int MissionAnswer(MissionState m, FBEncode res)
	{
		if (m == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		res.addInt(StringKey.KEY_CMD_COMPLETE_MISSION_ID, m.id);
		res.addInt(StringKey.KEY_CMD_COMPLETE_MISSION_DIFF, m.difficulty);
		return OK;
	}

	// A mission's rewards: its exp, diamonds and stars, those it gives.
	static List<Reward> MissionRewards(MissionState m)
	{
		List<Reward> rewards = new List<Reward> { new Reward(DefineIDs.REWARD_TYPE_EXP, m.rewardExp), new Reward(DefineIDs.REWARD_TYPE_DIAMOND, m.rewardDiamond), new Reward(DefineIDs.REWARD_TYPE_STAR, m.rewardStar) };
		return rewards.FindAll(r => r.value > 0);
	}

	static MissionState RequestedMission(FBDecode req, Player p)
	{
		return p.Mission(req.getInt(FUKeys.KEY_REQ_MISSION_ID), req.getInt(FUKeys.KEY_REQ_MISSION_DIFFICULTY));
	}

	static int Cmd133(FBDecode req, Player p, FBEncode res)
	{
		MissionState m = RequestedMission(req, p);
		if (m != null)
			m.crtQuantity = Math.Min(m.totalQuantity, m.crtQuantity + req.getInt(FUKeys.KEY_REQ_MISSION_DELTA_QUANTITY));
		return MissionAnswer(m, res);
	}

	static int Cmd134(FBDecode req, Player p, FBEncode res)
	{
		MissionState m = RequestedMission(req, p);
		if (m != null)
			m.isActive = true;
		return MissionAnswer(m, res);
	}

	// Gives a done mission's rewards and sets it to its next step.
	static int Cmd135(FBDecode req, Player p, FBEncode res)
	{
		MissionState m = RequestedMission(req, p);
		if (m == null || !m.isActive || !m.IsDone)
			return ServerErrorCode.HANDLE_IS_NULL;
		MissionAnswer(m, res);
		foreach (Reward r in MissionRewards(m))
			p.Give(r);
		NextMission(p, m);
		GainLevels(p, res);
		res.addBinary(StringKey.KEY_EQUIP_DATA, p.EncodeInfo());
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addBinary(StringKey.KEY_RESP_INBOX, p.EncodeInbox());
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		return OK;
	}

	// Completes a mission not yet done for diamonds; its rewards are mailed.
	static int Cmd141(FBDecode req, Player p, FBEncode res)
	{
		MissionState m = RequestedMission(req, p);
		if (m == null || m.IsDone || !m.canBuy)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (!Pay(p, gamePrices, DefineIDs.GAME_PRICE_MISSION_AUTO_PASS))
			return NOT_ENOUGH;
		MissionAnswer(m, res);
		foreach (Reward r in MissionRewards(m))
			p.AddMail(DefineIDs.INBOX_REASON_MISSION, new int[] { m.level, m.difficulty }, r, Now());
		NextMission(p, m);
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addBinary(StringKey.KEY_RESP_MISSION_STOCK, p.EncodeMissions());
		return OK;
	}
}
