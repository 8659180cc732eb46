// Stand-in for the game server's social commands (server not available): Facebook friend ranking (110), top 5 of a
// map (114), Facebook share (126), energy gift to a friend (138), a friend's equipment (139), survey (140), unlock a
// map difficulty (142), invite rewards (144). Friends are the players whose Facebook id is in the player's list.
using System;
using System.Collections.Generic;

public partial class Player
{
	// The day (server time / 86400) an energy gift last went to each friend's Facebook id.
	public Dictionary<string, long> giftDay = new Dictionary<string, long>();

	public List<string> Friends()
	{
		return new List<string>(fbFriends.Split(';', StringSplitOptions.RemoveEmptyEntries));
	}
}

public static partial class GameServer
{
	public const int GIFT_STAMINA = 1;

	static readonly Reward giftBack = new Reward(DefineIDs.REWARD_TYPE_STAR, 50);
	static readonly Reward surveyReward = new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 5);

	// The rewards of each invite step (REWARD_ID_INVITE_FB_FRIENDS_5.._30); the data folder's invite table gives
	// the friends each asks.
	static readonly List<Reward>[] inviteRewards = {
		new List<Reward> { new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 10) },
		new List<Reward> { new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 20) },
		new List<Reward> { new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 50), new Reward(DefineIDs.REWARD_TYPE_STAR, 2000) },
		new List<Reward> { new Reward(DefineIDs.REWARD_TYPE_DIAMOND, 100), new Reward(DefineIDs.REWARD_TYPE_STAR, 5000) },
	};

	static Player FbPlayer(string fbId)
	{
		foreach (Player known in players.Values)
			if (known.fbId != null && known.fbId == fbId)
				return known;
		return null;
	}

	// The reward of a price slot (material and amount) as a reward type.
	static Reward PriceReward(int slot)
	{
		int[] rewardOf = { DefineIDs.REWARD_TYPE_STAR, DefineIDs.REWARD_TYPE_DIAMOND, DefineIDs.REWARD_TYPE_CAT_ALIVE, DefineIDs.REWARD_TYPE_CAT_CAN };
		return new Reward(rewardOf[gamePrices[slot * 4 + 1]], gamePrices[slot * 4 + 2]);
	}

	static int BestScore(Player p, Predicate<MapState> maps)
	{
		int best = 0;
		foreach (MapState m in p.maps.FindAll(maps))
			best = Math.Max(best, m.completedPoint);
		return best;
	}

	// The campaign score: the best scores of the main maps, added up.
	static int Campaign(Player who)
	{
		int campaign = 0;
		foreach (MapState m in who.maps)
			if (m.mapId <= MAIN_MAPS)
				campaign += m.completedPoint;
		return campaign;
	}

	// One ranking row: "me" for the player, else the friend's Facebook id; the score; the friend's rankings.
	static byte[] RankRow(Player who, Player me, int score)
	{
		FBEncode e = new FBEncode();
		e.addString(StringKey.KEY_RESP_ONE_PLAYER_ID, who == me ? StringKey.USER_ME : who.fbId);
		e.addInt(StringKey.KEY_RESP_ONE_PLAYER_SCORE, score);
		e.addInt(StringKey.KEY_RESP_ONE_PLAYER_AIRCRAFT_MODEL, who.avatarId);
		e.addString(StringKey.KEY_RESP_ONE_PLAYER_THREE_ITEMS, string.Empty);
		e.addArrayInt(StringKey.KEY_RESP_ONE_PLAYER_RANKING_INFOS, new int[] { who.level, who.TotalPower(), BestScore(who, m => m.mapId == WorldMapDef.MAP_ID.SUB_MAP_500) });
		return e.toByteArray();
	}

	// The player and the friends who play, best score first, at most max rows.
	static void Ranking(Player p, Func<Player, int> score, int max, FBEncode res)
	{
		List<Player> rows = new List<Player> { p };
		foreach (string id in p.Friends())
		{
			Player friend = FbPlayer(id);
			if (friend != null && !rows.Contains(friend))
				rows.Add(friend);
		}
		rows.Sort((a, b) => score(b).CompareTo(score(a)));
		if (rows.Count > max)
			rows.RemoveRange(max, rows.Count - max);
		res.addInt(StringKey.KEY_RESP_TOP_FB_RANKING_LENGTH, rows.Count);
		for (int i = 0; i < rows.Count; i++)
			res.addBinary(StringKey.KEY_RESP_TOP_FB_RANKING_DATA_START + i, RankRow(rows[i], p, score(rows[i])));
	}

	// Takes the friends that came and went into the player's list, then ranks them by campaign score.
	static int Cmd110(FBDecode req, Player p, FBEncode res)
	{
		List<string> friends = p.Friends();
		friends.AddRange(req.getString(FUKeys.KEY_REQ_RANING_FACEBOOK_FRIENDLIST_PLUS).Split(';', StringSplitOptions.RemoveEmptyEntries));
		foreach (string gone in req.getString(FUKeys.KEY_REQ_RANING_FACEBOOK_FRIENDLIST_MINUS).Split(';', StringSplitOptions.RemoveEmptyEntries))
			friends.Remove(gone);
		p.fbFriends = friends.Count == 0 ? string.Empty : string.Join(";", friends) + ";";
		p.inviteTotal = friends.Count;
		if (req.getBoolean(FUKeys.KEY_REQ_RANING_FACEBOOK_REQUEST_REWARDS_INFOS))
		{
			res.addInt(StringKey.KEY_RESP_INVITE_FB_FRIENDS_REWARDS_LENGTH, inviteRewards.Length);
			for (int i = 0; i < inviteRewards.Length; i++)
				res.addBinary(StringKey.KEY_RESP_INVITE_FB_FRIENDS_REWARDS_DATA_START + i, Reward.EncodeList(inviteRewards[i]));
		}
		res.addInt(StringKey.KEY_RESP_INVITE_FB_FRIENDS_COMPLETED, p.inviteTotal);
		Ranking(p, Campaign, int.MaxValue, res);
		return OK;
	}

	static int Cmd114(FBDecode req, Player p, FBEncode res)
	{
		int mapId = req.getInt(FUKeys.KEY_REQ_ASKFBRANKING_MAP_ID);
		int diff = req.getInt(FUKeys.KEY_REQ_ASKFBRANKING_MAP_LEVEL);
		Ranking(p, who => BestScore(who, m => m.mapId == mapId && m.level == diff), 5, res);
		return OK;
	}

	// Each share mails the share reward (price slot GAME_PRICE_FEED_FACEBOOK) and is counted.
	static int Cmd126(FBDecode req, Player p, FBEncode res)
	{
		p.fbShared++;
		p.AddMail(DefineIDs.INBOX_REASON_SHARE_FACEBOOK, null, PriceReward(DefineIDs.GAME_PRICE_FEED_FACEBOOK), Now());
		res.addInt(StringKey.KEY_RESP_FB_FEED_COMPLETED, p.fbShared);
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		return OK;
	}

	// Gives one of the player's energy to a friend who plays, once a day per friend, by mail; the player gets a
	// gift back by mail.
	static int Cmd138(FBDecode req, Player p, FBEncode res)
	{
		string fbId = req.getString(FUKeys.KEY_REQ_SENDGIFT_STAMINA_FRIEND_FB_ID);
		Player friend = FbPlayer(fbId);
		long now = Now();
		long sent;
		if (friend == null || friend == p)
			return ServerErrorCode.HANDLE_IS_NULL;
		if (p.giftDay.TryGetValue(fbId, out sent) && sent == now / 86400)
			return ServerErrorCode.ALREADY_SENT_STAMINA;
		friend.Tick(now);
		if (friend.stamina >= friend.baseStamina)
			return ServerErrorCode.FULL_STAMINA;
		if (p.stamina < GIFT_STAMINA)
			return ServerErrorCode.NOT_ENOUGH_STAMINA;
		p.stamina -= GIFT_STAMINA;
		p.giftDay[fbId] = now / 86400;
		friend.AddMail(DefineIDs.INBOX_REASON_GIFT_FROM_FRIEND, null, new Reward(DefineIDs.REWARD_TYPE_STAMINA, GIFT_STAMINA), now).message = req.getString(FUKeys.KEY_REQ_SENDGIFT_STAMINA_MY_NICKNAME);
		p.AddMail(DefineIDs.INBOX_REASON_GIFT_BACK_WHEN_SEND_TO_FRIEND, null, giftBack, now);
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		return OK;
	}

	static int Cmd139(FBDecode req, Player p, FBEncode res)
	{
		string fbId = req.getString(FUKeys.KEY_REQ_FRIENDINFOS_FRIEND_ID);
		Player friend = fbId == StringKey.USER_ME ? p : FbPlayer(fbId);
		if (friend == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		res.addBinary(FUKeys.KEY_RESP_FRIEND_INFOS_EQUIP_ITEMS, friend.EncodeEquipped());
		res.addInt(FUKeys.KEY_RESP_FRIEND_INFOS_POWER, friend.TotalPower());
		res.addInt(StringKey.KEY_VAR_SCORE, friend.level);
		return OK;
	}

	// A survey newer than the last one answered: its answers are logged and its reward mailed.
	static int Cmd140(FBDecode req, Player p, FBEncode res)
	{
		int id = req.getInt(FUKeys.KEY_REQ_SUBMIT_SURVEY_ID);
		int[] answers = req.getArrayInt(FUKeys.KEY_REQ_SUBMIT_SURVEY_CONTENT);
		if (id <= p.surveyId || answers == null)
			return ServerErrorCode.HANDLE_IS_NULL;
		Console.WriteLine("[GameServer] " + p.userId + " survey " + id + ": " + string.Join(",", answers));
		p.surveyId = id;
		p.AddMail(DefineIDs.INBOX_REASON_SUBMIT_SURVEY, null, surveyReward, Now());
		res.addInt(StringKey.KEY_SURVEY_ID, p.surveyId);
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		return OK;
	}

	// Opens a difficulty that asks stars; the client checks the map mission stars, which the server does not keep.
	static int Cmd142(FBDecode req, Player p, FBEncode res)
	{
		MapState map = p.Map(req.getInt(FUKeys.KEY_REQ_UNLOCKMAP_MAP_ID), req.getInt(FUKeys.KEY_REQ_UNLOCKMAP_MAP_DIFFICULTY));
		if (map == null || map.priceUnlock <= 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		map.priceUnlock = 0;
		res.addBinary(StringKey.KEY_WORD_MAP_INFO, p.EncodeWorldMap());
		return OK;
	}

	// Mails invite reward n once the player's list has its friends; bit n+1 of the flag marks it taken.
	static int Cmd144(FBDecode req, Player p, FBEncode res)
	{
		int n = req.getInt(FUKeys.KEY_REQ_GGFROM_INV_FRIENDS_ID);
		byte[] table = Table(DataConst.ID_TEXTASSET_GAMESETTING_INVITE_FRIENDS.NAME);
		InvFriendsCell[] steps = table == null ? new InvFriendsCell[0] : new InvFriendsConst(table).cells;
		if (n < 0 || n >= inviteRewards.Length || n >= steps.Length || p.Friends().Count < steps[n].numFriends || (p.inviteFlag & (1 << (n + 1))) != 0)
			return ServerErrorCode.HANDLE_IS_NULL;
		p.inviteFlag |= 1 << (n + 1);
		foreach (Reward r in inviteRewards[n])
			p.AddMail(DefineIDs.INBOX_REASON_INVITE_FB_FRIENDS, new int[] { steps[n].numFriends }, r, Now());
		res.addBinary(StringKey.KEY_INBOX, p.EncodeInbox());
		res.addInt(StringKey.KEY_INVITE_STATUS, p.inviteFlag);
		return OK;
	}
}
