// Stand-in for the game server's account commands (server not available): login (100), create role (101), free
// aircraft skin (132), Facebook register (127), tutorial (121, 136), achievements (120, 122), daily gift (129),
// video ad (131), Facebook broadcast (137), cheat credit (125), debug log (130). Answers as HTTPConnector reads them.
using System;
using System.Collections.Generic;

public static partial class GameServer
{
	public static readonly Random random = new Random();

	// Per aircraft skin (DefineIDs.AIRCRAFT_ID_*): fire damage, hp, fire rate in hundredths.
	static readonly int[] aircraft = { 10, 1000, 300, 12, 800, 350, 8, 1200, 280 };

	// The gifts of the daily scratch board; each day gives one, more are bought (129).
	static readonly List<Reward> dailyGifts = new List<Reward> {
		new Reward(DefineIDs.REWARD_TYPE_STAR, 100), new Reward(DefineIDs.REWARD_TYPE_STAR, 200),
		new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 2), new Reward(DefineIDs.REWARD_TYPE_STAMINA, 5),
		new Reward(DefineIDs.REWARD_TYPE_STAR, 500), new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 5),
		new Reward(DefineIDs.REWARD_TYPE_EXP, 100), new Reward(DefineIDs.REWARD_TYPE_STAMINA, 10),
		new Reward(DefineIDs.REWARD_TYPE_STAR, 1000),
	};

	static readonly List<Reward> connectFbRewards = new List<Reward> { new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 10) };

	static int Cmd100(FBDecode req, Player p, FBEncode res)
	{
		string id = req.getString(FUKeys.KEY_REQ_LOGIN_DEVICE_ID);
		int accType = req.getInt(FUKeys.KEY_REQ_LOGIN_USER_ACCOUNT_TYPE);
		long now = Now();
		p = null;
		foreach (Player known in players.Values)
			if (accType == DefineIDs.LOGIN_TYPE_FACEBOOK ? known.fbId == id : known.deviceId == id)
				p = known;
		bool isNew = p == null;
		if (isNew)
			p = NewPlayer(id, accType, now);
		p.session = Guid.NewGuid().ToString("N");
		p.Tick(now);
		NewDay(p, now);

		res.addString(FUKeys.KEY_CMD_USER_ID, p.userId);
		res.addString(FUKeys.KEY_CMD_SESSION, p.session);
		res.addString(StringKey.KEY_CLIENT_LATEST_VERSION, clientVersion);
		res.addBoolean(StringKey.KEY_IS_REGISTER_USER, isNew);
		res.addBinary(StringKey.KEY_EQUIP_DATA, p.EncodeInfo());
		res.addBinary(StringKey.KEY_STOCK_INFOS, p.EncodeStock());
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addString(StringKey.KEY_RESP_FACEBOOK_FRIEND_ID_LIST, p.fbFriends);
		res.addBinary(StringKey.KEY_WORD_MAP_INFO, p.EncodeWorldMap());
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addInt(StringKey.KEY_ACCOUNT_TYPE, p.accountType);
		res.addArrayInt(StringKey.KEY_ARR_BOOST_ITEM_COST, boostPrices);
		res.addArrayInt(StringKey.KEY_GAMEPRICING_ARRAY, gamePrices);
		res.addArrayInt(StringKey.KEY_IAP_PROMOTION, iapPromotion);
		res.addBoolean(StringKey.KEY_IS_NEW_DAY, p.isNewDay);
		res.addBinary(StringKey.KEY_DAILY_GIFT_INFO, Reward.EncodeList(dailyGifts));
		res.addArrayInt(StringKey.KEY_DAILY_GIFT_PRICING, p.dailyGiftGot.ToArray());
		res.addBinary(StringKey.KEY_REWARD_CONNECT_FB, Reward.EncodeList(connectFbRewards));
		if (p.loginDays <= 7)
			res.addInt(StringKey.KEY_7DAY_POPUP_STATUS, p.loginDays);
		res.addArrayInt(StringKey.KEY_RESP_UNLOCKED_AIRCRAFT, aircraft);
		res.addInt(StringKey.KEY_RESP_BANANA_BOX_COST, PriceValue(gamePrices, DefineIDs.GAME_PRICE_SHOP_BANANA_BOX));
		res.addLong(StringKey.KEY_CLIENT_SERVER_TIME, now);
		return OK;
	}

	// A new player: full stamina, some stars and diamonds, the first aircraft until one is chosen (132), map 1 open,
	// the first tutorial to do.
	public static Player NewPlayer(string id, int accType, long now)
	{
		Player p = new Player { userId = id, accountType = accType, staminaTime = now };
		if (accType == DefineIDs.LOGIN_TYPE_FACEBOOK)
			p.fbId = id;
		else
			p.deviceId = id;
		p.stamina = p.baseStamina;
		p.star = 500;
		p.diamondBonus = 20;
		p.freeReborn = 1;
		SetAircraft(p, DefineIDs.AIRCRAFT_ID_0);
		for (int i = 0; i < p.achiLevel.Length; i++)
			p.achiLevel[i] = 1;
		p.OpenMap(1, DefineIDs.MAP_LEVEL_EASY, 0);
		p.tutorialId = (int)Tutorial.TUTORIAL_BASIC_ID.PLAYMAP1;
		NewMissions(p);
		players[id] = p;
		return p;
	}

	static void SetAircraft(Player p, int skin)
	{
		p.avatarId = skin;
		p.baseFireDamage = aircraft[skin * 3];
		p.baseHp = aircraft[skin * 3 + 1];
		p.baseFireRate = aircraft[skin * 3 + 2];
	}

	// On the first login of a day: two free daily gifts (the board opens with two; buying starts at the third), and the next day of the 7-day starter gift.
	static void NewDay(Player p, long now)
	{
		long day = now / 86400;
		p.isNewDay = day != p.lastLoginDay;
		if (!p.isNewDay)
			return;
		p.lastLoginDay = day;
		p.dailyGiftGot.Clear();
		DrawDailyGift(p, now);
		DrawDailyGift(p, now);
		if (++p.loginDays > 7)
			return;
		byte[] table = Table(DataConst.ID_TEXTASSET_GAMESETTING_STARTER_7DAYS.NAME);
		Starter7DaysElem gift = table == null ? null : new Starter7DaysData(table).getGiftElem(p.loginDays);
		if (gift != null)
			foreach (ItemRewardID r in gift.listItem)
				p.AddMail(DefineIDs.INBOX_REASON_STARTER_LOGIN_7_DAYS, new int[] { p.loginDays }, StarterReward(r), now);
	}

	// A starter reward's item value is a row of the item reward table.
	static Reward StarterReward(ItemRewardID r)
	{
		byte[] table = Table(DataConst.ID_MENU_TEXTASSET_ITEM_REWARD.NAME);
		if (r.m_type != DefineIDs.REWARD_TYPE_ITEM || table == null)
			return new Reward(r.m_type, r.m_value);
		ItemRewardInfo info = new ItemRewardData(table).getRewardElem(r.m_value);
		return new Reward(r.m_type, info.m_ItemID, info.m_ItemColor);
	}

	static void DrawDailyGift(Player p, long now)
	{
		int gift;
		do
			gift = random.Next(dailyGifts.Count);
		while (p.dailyGiftGot.Contains(gift));
		p.dailyGiftGot.Add(gift);
		p.AddMail(DefineIDs.INBOX_REASON_DAILYGIFT, null, dailyGifts[gift], now);
	}

	static int Cmd101(FBDecode req, Player p, FBEncode res)
	{
		p.nickname = req.getString(FUKeys.KEY_REQ_CREATEROLE_NICKNAME);
		p.avatarId = req.getInt(FUKeys.KEY_REQ_CREATEROLE_AVATAR_ID);
		res.addString(StringKey.KEY_PLAYER_NAME, p.nickname);
		res.addInt(StringKey.KEY_AVATAR_ID, p.avatarId);
		return OK;
	}

	static int Cmd132(FBDecode req, Player p, FBEncode res)
	{
		int skin = req.getInt(101);
		if (p.chooseAvatar || skin < 0 || skin >= DefineIDs.AIRCRAFT_ID_TOTAL)
			return ServerErrorCode.HANDLE_IS_NULL;
		SetAircraft(p, skin);
		p.chooseAvatar = true;
		res.addInt(StringKey.KEY_BASE_HP, p.baseHp);
		res.addInt(StringKey.KEY_BASE_FIRE_RATE, p.baseFireRate);
		res.addInt(StringKey.KEY_BASE_FIRE_DAMAGE, p.baseFireDamage);
		res.addInt(StringKey.KEY_AVATAR_ID, p.avatarId);
		return OK;
	}

	// Links a Facebook id to the player. When another player holds it, the client chooses (force 1 keeps that
	// player's data for this device, 0 moves the id to this player) and logs in again.
	static int Cmd127(FBDecode req, Player p, FBEncode res)
	{
		string fbId = req.getString(FUKeys.KEY_REQ_REGISTER_FBACC_FACEBOOK_ID);
		int force = req.getInt(FUKeys.KEY_REQ_REGISTER_FBACC_CHOOSE_FORCE_ID);
		Player other = FbPlayer(fbId);
		if (other == p)
			other = null;
		if (other != null && force != 0 && force != 1)
		{
			res.addInt(StringKey.KEY_SOCIAL_ACCOUNT_CONFLICT, other.level);
			return ServerErrorCode.SOCIAL_ACCOUNT_CONFLICT;
		}
		if (other != null && force == 1)
		{
			other.deviceId = p.deviceId;
			p.deviceId = null;
		}
		else
		{
			if (other != null)
				other.fbId = null;
			else if (p.fbId != fbId)
				foreach (Reward r in connectFbRewards)
					p.AddMail(DefineIDs.INBOX_REASON_CONNECT_FB_SUCCESS, null, r, Now());
			p.fbId = fbId;
			p.accountType = DefineIDs.LOGIN_TYPE_FACEBOOK;
		}
		res.addBoolean(StringKey.KEY_RESP_SOCIAL_IS_CONFLICT, other != null);
		res.addBinary(StringKey.KEY_RESP_INBOX, p.EncodeInbox());
		return OK;
	}

	// Finishing the current basic tutorial moves to the next (none after the last); finishing the first one mails
	// a gun for the reward tutorial that follows. A trigger is added to the done list. While a basic tutorial is left,
	// all missions are active, as the client sets them on this answer.
	static int Cmd121(FBDecode req, Player p, FBEncode res)
	{
		int id = req.getInt(FUKeys.KEY_REQ_TUTORIAL_ADVANCE_TUTO_ID);
		if (req.getBoolean(FUKeys.KEY_REQ_TUTORIAL_IS_ADVANCE_TUTO))
		{
			if (!p.triggers.Contains(id))
				p.triggers.Add(id);
		}
		else if (id == p.tutorialId)
		{
			if (id == (int)Tutorial.TUTORIAL_BASIC_ID.PLAYMAP1 && Items() != null)
				foreach (InventoryCoreItem core in Items().listItem)
					if (core.m_type == DefineIDs.ITEM_TYPE_GUN)
					{
						p.AddMail(DefineIDs.INBOX_REASON_DONE_TUTOTRIAL2, null, new Reward(DefineIDs.REWARD_TYPE_ITEM, core.m_id), Now());
						break;
					}
			p.tutorialId = id < (int)Tutorial.TUTORIAL_BASIC_ID.NOTIFYMISSION ? id + 1 : -1;
		}
		if (p.tutorialId >= 0)
			p.missions.ForEach(m => m.isActive = true);
		res.addBoolean(StringKey.KEY_RESP_HAS_TUTORIAl, true);
		res.addBinary(StringKey.KEY_TUTORIAL_PROGRESS, p.EncodeTutorial());
		res.addBinary(StringKey.KEY_RESP_INBOX, p.EncodeInbox());
		return OK;
	}

	static int Cmd136(FBDecode req, Player p, FBEncode res)
	{
		Console.WriteLine("[GameServer] " + p.userId + " tutorial step " + req.getInt(FUKeys.KEY_REQ_TRACKING_STEP_ID));
		return OK;
	}

	static Reward AchiReward(int level)
	{
		return new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 5 * level);
	}

	// Adds counts (index = achievement id) and writes the achievement list; an achievement reaching its level's
	// total is unlocked: its reward is mailed, (id, level, total) goes to the unlocked list, the next level starts.
	public static bool AddAchievements(Player p, int[] counts, FBEncode res)
	{
		List<int> unlocked = new List<int>();
		for (int id = 0; counts != null && id < counts.Length && id < p.achiLevel.Length; id++)
		{
			int level = p.achiLevel[id];
			int total = Player.AchiTotal(level);
			if (counts[id] <= 0 || p.achiCount[id] >= total)
				continue;
			p.achiCount[id] = Math.Min(total, p.achiCount[id] + counts[id]);
			if (p.achiCount[id] < total)
				continue;
			unlocked.AddRange(new int[] { id, level, total });
			p.AddMail(DefineIDs.INBOX_REASON_ACHIEVEMENT, new int[] { id, level }, AchiReward(level), Now());
			if (level < 3)
			{
				p.achiLevel[id] = level + 1;
				p.achiCount[id] = 0;
			}
		}
		res.addBinary(StringKey.KEY_ACHIEVEMENTS_INFOS, p.EncodeAchievements());
		if (unlocked.Count > 0)
			res.addArrayInt(StringKey.KEY_RESP_ARR_UNLOCKED_ACHIEVEMENTS, unlocked.ToArray());
		return unlocked.Count > 0;
	}

	static int Cmd120(FBDecode req, Player p, FBEncode res)
	{
		int[] counts = new int[p.achiLevel.Length];
		int id = req.getInt(FUKeys.KEY_REQ_ACHIEVEMENT_ID);
		if (id < 0 || id >= counts.Length)
			return ServerErrorCode.HANDLE_IS_NULL;
		counts[id] = req.getInt(FUKeys.KEY_REQ_ACHIEVEMENT_QUANTITY);
		if (AddAchievements(p, counts, res))
			res.addBinary(StringKey.KEY_RESP_INBOX, p.EncodeInbox());
		return OK;
	}

	static int Cmd122(FBDecode req, Player p, FBEncode res)
	{
		int n = 0;
		for (int id = 0; id < p.achiLevel.Length; id++)
			for (int level = 1; level <= 3; level++)
			{
				FBEncode award = new FBEncode();
				award.addInt(StringKey.KEY_ID_ACHIEVEMENT, id);
				award.addInt(StringKey.KEY_AWARD_ID, level);
				award.addBinary(StringKey.KEY_AWARDS_REWARD, Reward.EncodeList(new List<Reward> { AchiReward(level) }));
				res.addBinary(StringKey.KEY_AWARDS_DATA_START + n++, award.toByteArray());
			}
		res.addInt(StringKey.KEY_AWARDS_LENGTH, n);
		return OK;
	}

	// One more gift of the day's scratch board; the price rises every two gifts (the slot the client shows for the
	// gifts got so far), at most seven a day.
	static int Cmd129(FBDecode req, Player p, FBEncode res)
	{
		if (p.dailyGiftGot.Count >= 7)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (!Pay(p, gamePrices, DefineIDs.GAME_PRICE_DAILYGIFT_1ST - 1 + p.dailyGiftGot.Count / 2))
			return NOT_ENOUGH;
		DrawDailyGift(p, Now());
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addBinary(StringKey.KEY_CREDIT_INFO, p.EncodeCredit());
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		res.addBinary(StringKey.KEY_DAILY_GIFT_INFO, Reward.EncodeList(dailyGifts));
		res.addArrayInt(StringKey.KEY_DAILY_GIFT_PRICING, p.dailyGiftGot.ToArray());
		return OK;
	}

	static int Cmd131(FBDecode req, Player p, FBEncode res)
	{
		const int adStamina = 5;
		p.stamina += adStamina;
		res.addInt(StringKey.KEY_WATCH_AD_STAMINA, adStamina);
		res.addInt(StringKey.KEY_ENERGY, p.stamina);
		return OK;
	}

	static int Cmd137(FBDecode req, Player p, FBEncode res)
	{
		Console.WriteLine("[GameServer] " + req.getString(FUKeys.KEY_REQ_BROADCASTFB_USER_NICKNAME) + " told friends " + req.getString(FUKeys.KEY_REQ_BROADCASTFB_FRIENDLIST));
		return OK;
	}

	static int Cmd125(FBDecode req, Player p, FBEncode res)
	{
		p.star += req.getInt(100);
		p.diamondBonus += req.getInt(101);
		res.addInt(StringKey.KEY_VAR_BABY, p.star);
		return OK;
	}

	static int Cmd130(FBDecode req, Player p, FBEncode res)
	{
		Console.WriteLine("[GameServer] client log: " + req.getString(0));
		return OK;
	}
}
