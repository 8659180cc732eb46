// Stand-in for the game server's player records (server not available): the in-memory state of one player and
// its encoders into the sub-records the client decodes (PlayerInfo.INFOINDEX object, ItemStock, InventoryItem,
// CreditInfos, MailBox, WorldMapInfo, ItemBoostStock, Achievements, Tutorial, Mission, RewardLevelUp). Every
// sub-record is a complete FBEncode message; lists carry the count at key 0 and the elements at keys 1..n.
using System.Collections.Generic;

public partial class Player
{
	public const int STAMINA_SECONDS = 300;
	public const int SLOTS = DefineIDs.ITEM_TYPE_TOTAL;
	public const int BONUS_LENGTH = (int)Constant.BONUS_PROPERTIES_INDEX.BONUSMISS + 1;

	public string userId;
	public string session;
	public string deviceId;
	public string fbId;
	public int accountType;
	public string fbFriends = string.Empty;
	public string nickname = string.Empty;
	public int avatarId;
	public bool chooseAvatar;
	public int level = 1;
	public int exp;
	public int star;
	public int diamondPay;
	public int diamondBonus;
	public int catAlive;
	public int catCan;
	public int stamina;
	public int baseStamina = 30;
	public long staminaTime;
	public int baseHp;
	public int baseFireRate;
	public int baseFireDamage;
	public List<Item> stock = new List<Item>();
	public Item[] equipped = new Item[SLOTS];
	public int[] boosts = new int[DefineIDs.ITEMBOOST_ID_TOTAL];
	public List<MapState> maps = new List<MapState>();
	public List<Mail> inbox = new List<Mail>();
	public int nextId = 1;
	public int tutorialId;
	public List<int> triggers = new List<int>();
	public int[] achiLevel = new int[DefineIDs.ACHIEVEMENT_ID_TOTAL];
	public int[] achiCount = new int[DefineIDs.ACHIEVEMENT_ID_TOTAL];
	public List<MissionState> missions = new List<MissionState>();
	public int freeReborn;
	public int fbShared;
	public int surveyId = -1;
	public int inviteFlag;
	public int inviteTotal;
	public long lastLoginDay = -1;
	public bool isNewDay;
	public int loginDays;
	public List<int> dailyGiftGot = new List<int>();
	public long battleKey = -1;
	public int battleMap;
	public int battleDiff;

	public int Diamonds
	{
		get { return diamondPay + diamondBonus; }
	}

	// Adds the stamina regained since staminaTime, one point per STAMINA_SECONDS, up to baseStamina.
	public void Tick(long now)
	{
		if (stamina >= baseStamina)
		{
			staminaTime = now;
			return;
		}
		long gained = (now - staminaTime) / STAMINA_SECONDS;
		stamina = (int)System.Math.Min(baseStamina, stamina + gained);
		staminaTime += gained * STAMINA_SECONDS;
	}

	// What the player has of a material (DefineIDs.MATERIAL_*).
	public int Amount(int matId)
	{
		switch (matId)
		{
		case DefineIDs.MATERIAL_STAR: return star;
		case DefineIDs.MATERIAL_DIAMOND: return Diamonds;
		case DefineIDs.MATERIAL_CAT_ALIVE: return catAlive;
		case DefineIDs.MATERIAL_CAT_CAN: return catCan;
		}
		return 0;
	}

	// Takes an amount of a material; false, and nothing taken, when there is not enough.
	public bool Spend(int matId, int amount)
	{
		if (Amount(matId) < amount)
			return false;
		switch (matId)
		{
		case DefineIDs.MATERIAL_STAR:
			star -= amount;
			break;
		case DefineIDs.MATERIAL_DIAMOND:
			int fromBonus = System.Math.Min(diamondBonus, amount);
			diamondBonus -= fromBonus;
			diamondPay -= amount - fromBonus;
			break;
		case DefineIDs.MATERIAL_CAT_ALIVE:
			catAlive -= amount;
			break;
		case DefineIDs.MATERIAL_CAT_CAN:
			catCan -= amount;
			break;
		}
		return true;
	}

	// Gives a reward (DefineIDs.REWARD_TYPE_*) at once; an item reward goes to the stock and is returned.
	public Item Give(Reward r)
	{
		switch (r.type)
		{
		case DefineIDs.REWARD_TYPE_STAR:
			star += r.value;
			break;
		case DefineIDs.REWARD_TYPE_EXP:
			exp += r.value;
			break;
		case DefineIDs.REWARD_TYPE_DIAMOND:
			diamondBonus += r.value;
			break;
		case DefineIDs.REWARD_TYPE_STAMINA:
			stamina += r.value;
			break;
		case DefineIDs.REWARD_TYPE_CAT_ALIVE:
			catAlive += r.value;
			break;
		case DefineIDs.REWARD_TYPE_CAT_CAN:
			catCan += r.value;
			break;
		case DefineIDs.REWARD_TYPE_ITEM:
			Item item = Item.Create(nextId++, r.value, r.fx);
			stock.Add(item);
			return item;
		}
		return null;
	}

	// Puts a reward in the inbox (DefineIDs.INBOX_REASON_* with its parameters).
	public Mail AddMail(int reason, int[] reasonParams, Reward r, long now)
	{
		Mail m = new Mail();
		m.id = nextId++;
		m.reason = reason;
		m.reasonParams = reasonParams ?? new int[0];
		m.reward = r;
		m.type = r == null ? DefineIDs.INBOX_ITEM_TYPE_MESSAGE : Mail.TypeOf(r.type);
		m.message = string.Empty;
		m.date = now;
		inbox.Add(m);
		return m;
	}

	public MapState Map(int mapId, int diff)
	{
		foreach (MapState m in maps)
			if (m.mapId == mapId && m.level == diff)
				return m;
		return null;
	}

	public MapState OpenMap(int mapId, int diff, int price)
	{
		MapState m = Map(mapId, diff);
		if (m == null)
		{
			m = new MapState { mapId = mapId, level = diff, priceUnlock = price };
			maps.Add(m);
		}
		return m;
	}

	public MissionState Mission(int id, int diff)
	{
		foreach (MissionState m in missions)
			if (m.id == id && m.difficulty == diff)
				return m;
		return null;
	}

	public static int MaxExp(int level)
	{
		return 100 * level * level;
	}

	// Sums the properties (value plus enhance bonus) of the equipped items, by property id.
	public int[] Bonus()
	{
		int[] bonus = new int[BONUS_LENGTH];
		foreach (Item item in equipped)
			if (item != null)
				foreach (ItemProperty prop in item.props)
					bonus[prop.id] += prop.value + prop.bonus;
		return bonus;
	}

	public int TotalPower()
	{
		int power = baseHp + baseFireDamage + baseFireRate / 10;
		foreach (int v in Bonus())
			power += v;
		return power;
	}

	public byte[] EncodeInfo()
	{
		FBEncode e = new FBEncode();
		e.addString(FUKeys.KEY_GAME_USERID, userId);
		e.addString(FUKeys.KEY_GAME_NICKNAME, nickname);
		e.addInt(FUKeys.KEY_GAME_AVATAR_ID, avatarId);
		e.addBoolean(FUKeys.KEY_GAME_IS_SET_AIRCRAFT_FREE, chooseAvatar);
		e.addInt(FUKeys.KEY_GAME_LEVEL, level);
		e.addInt(FUKeys.KEY_GAME_EXP, exp);
		e.addInt(FUKeys.KEY_GAME_EXP_NEED_FOR_CRT_LEVEL, MaxExp(level));
		e.addInt(FUKeys.KEY_GAME_STAR, star);
		e.addInt(FUKeys.KEY_GAME_CAT_ALIVE, catAlive);
		e.addInt(FUKeys.KEY_GAME_CAT_CAN, catCan);
		e.addInt(FUKeys.KEY_GAME_STAMINAR, stamina);
		e.addInt(FUKeys.KEY_GAME_BASE_STAMINAR, baseStamina);
		e.addInt(FUKeys.KEY_GAME_BASEHP, baseHp);
		e.addInt(FUKeys.KEY_GAME_BASEFIRERATE, baseFireRate);
		e.addInt(FUKeys.KEY_GAME_BASEFIREDAMAGE, baseFireDamage);
		e.addBinary(FUKeys.KEY_GAME_BONUS_PROPERTIES, EncodeBonus());
		e.addBinary(FUKeys.KEY_GAME_MY_EQUIP_ITEMS, EncodeEquipped());
		e.addInt(FUKeys.KEY_GAME_MY_GIFT_CODE_FLAG, -1);
		e.addInt(FUKeys.KEY_GAME_MY_POWER, TotalPower());
		e.addBinary(FUKeys.KEY_GAME_BOOST_ITEMS, EncodeBoosts());
		e.addBinary(FUKeys.KEY_GAME_ACHIEVEMENTS, EncodeAchievements());
		e.addBinary(FUKeys.KEY_GAME_TUTORIALS, EncodeTutorial());
		e.addInt(FUKeys.KEY_GAME_FREE_REBORN_COUNTER, freeReborn);
		e.addInt(FUKeys.KEY_GAME_SHARE_FACEBOOK_COUNTER, fbShared);
		e.addBinary(FUKeys.KEY_GAME_MISSIONS, EncodeMissions());
		e.addInt(FUKeys.KEY_GAME_SURVEY_ID, surveyId);
		e.addInt(FUKeys.KEY_GAME_FLAG_INVITE_FRIENDS, inviteFlag);
		e.addInt(FUKeys.KEY_GAME_TOTAL_FB_FRIENDS, inviteTotal);
		return e.toByteArray();
	}

	public byte[] EncodeStock()
	{
		return EncodeList(stock.ConvertAll(i => i.Encode()));
	}

	// One record per slot, by item type; an empty slot is a record with pid and item id -1.
	public byte[] EncodeEquipped()
	{
		List<byte[]> list = new List<byte[]>();
		for (int slot = 0; slot < SLOTS; slot++)
			list.Add(equipped[slot] != null ? equipped[slot].Encode() : new Item { pid = -1, itemId = -1, type = slot }.Encode());
		return EncodeList(list);
	}

	public byte[] EncodeBonus()
	{
		FBEncode e = new FBEncode();
		int[] bonus = Bonus();
		e.addInt(0, bonus.Length);
		for (int i = 0; i < bonus.Length; i++)
			e.addInt(1 + i, bonus[i]);
		return e.toByteArray();
	}

	public byte[] EncodeCredit()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_CREDIT_COIN_PAYMENT, diamondPay);
		e.addInt(FUKeys.KEY_CREDIT_COIN_BONUS, diamondBonus);
		return e.toByteArray();
	}

	public byte[] EncodeBoosts()
	{
		List<byte[]> list = new List<byte[]>();
		for (int id = 0; id < boosts.Length; id++)
		{
			FBEncode e = new FBEncode();
			e.addInt(FUKeys.KEY_ITEMBOOST_ID, id);
			e.addInt(FUKeys.KEY_ITEMBOOST_COUNTER, boosts[id]);
			list.Add(e.toByteArray());
		}
		return EncodeList(list);
	}

	public byte[] EncodeInbox()
	{
		return EncodeList(inbox.ConvertAll(m => m.Encode()));
	}

	public byte[] EncodeWorldMap()
	{
		return EncodeList(maps.ConvertAll(m => m.Encode()));
	}

	public byte[] EncodeMissions()
	{
		return EncodeList(missions.ConvertAll(m => m.Encode()));
	}

	public byte[] EncodeTutorial()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_TUTORIAL_BASIC_ID, tutorialId);
		e.addArrayInt(FUKeys.KEY_TUTORIAL_ADVANCE_ID_LIST, triggers.ToArray());
		return e.toByteArray();
	}

	public byte[] EncodeAchievements()
	{
		List<byte[]> list = new List<byte[]>();
		for (int id = 0; id < achiLevel.Length; id++)
		{
			FBEncode e = new FBEncode();
			e.addInt(FUKeys.KEY_ACHIOBJ_ID, id);
			e.addInt(FUKeys.KEY_ACHIOBJ_LEVEL, achiLevel[id]);
			e.addInt(FUKeys.KEY_ACHIOBJ_CRT_QUANTITY, achiCount[id]);
			e.addInt(FUKeys.KEY_ACHIOBJ_TOTAL_QUANTITY, AchiTotal(achiLevel[id]));
			list.Add(e.toByteArray());
		}
		return EncodeList(list);
	}

	// Achievement levels run 1..3; each asks ten times the count of the one before.
	public static int AchiTotal(int level)
	{
		return level <= 1 ? 5 : level == 2 ? 50 : 500;
	}

	public static byte[] EncodeList(List<byte[]> elements)
	{
		FBEncode e = new FBEncode();
		e.addInt(0, elements.Count);
		for (int i = 0; i < elements.Count; i++)
			e.addBinary(1 + i, elements[i]);
		return e.toByteArray();
	}
}

public class Item
{
	public int pid;
	public int itemId;
	public int type;
	public int level = 1;
	public int rare;
	public List<ItemProperty> props = new List<ItemProperty>();

	// Main property of each item type (body, wings, gun, captain, engine), its base value per rarity step.
	static readonly int[] MAIN_PROPERTY = { DefineIDs.ITEM_PROPERTY_HP, DefineIDs.ITEM_PROPERTY_DAMAGE, DefineIDs.ITEM_PROPERTY_DAMAGE, DefineIDs.ITEM_PROPERTY_CRITICAL, DefineIDs.ITEM_PROPERTY_ATTACK_SPEED };
	static readonly int[] MAIN_VALUE = { 50, 5, 10, 100, 100 };

	// A new item of the item table's type for itemId, with its main property scaled by rarity.
	public static Item Create(int pid, int itemId, int rare)
	{
		InventoryCoreItem core = GameServer.Items() != null ? GameServer.Items().GetCoreItem(itemId) : null;
		Item item = new Item { pid = pid, itemId = itemId, rare = rare, type = core != null ? core.m_type : DefineIDs.ITEM_TYPE_BODY };
		int slot = item.type < MAIN_PROPERTY.Length ? item.type : 0;
		item.props.Add(new ItemProperty { id = MAIN_PROPERTY[slot], type = DefineIDs.ITEM_PROPERTY_TYPE_NORMAL, value = MAIN_VALUE[slot] * (rare + 1) });
		return item;
	}

	public byte[] Encode()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_ITEM_PID, pid);
		e.addInt(FUKeys.KEY_ITEM_ID, itemId);
		e.addInt(FUKeys.KEY_ITEM_TYPE, type);
		e.addInt(FUKeys.KEY_ITEM_LEVEL, level);
		e.addInt(FUKeys.KEY_ITEM_FX, rare);
		e.addInt(FUKeys.KEY_ITEM_PROPERTIES_LENGTH, props.Count);
		for (int i = 0; i < props.Count; i++)
			e.addBinary(FUKeys.KEY_ITEM_PROPERTIES + i, props[i].Encode());
		return e.toByteArray();
	}
}

public class ItemProperty
{
	public int id;
	public int type;
	public int value;
	public int bonus;

	public byte[] Encode()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_ITEM_PROPERTY_ID, id);
		e.addInt(FUKeys.KEY_ITEM_PROPERTY_TYPE, type);
		e.addInt(FUKeys.KEY_ITEM_PROPERTY_VALUE, value);
		e.addInt(FUKeys.KEY_ITEM_PROPERTY_ENHANCEBONUS, bonus);
		return e.toByteArray();
	}
}

// A reward (RewardLevelUpElem, GiftRewardsElem, a mail's attachment): type DefineIDs.REWARD_TYPE_*, value (an
// amount, or the item id), fx (an item's rarity).
public class Reward
{
	public int type;
	public int value;
	public int fx;

	public Reward(int type, int value, int fx = 0)
	{
		this.type = type;
		this.value = value;
		this.fx = fx;
	}

	public byte[] Encode()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_GIFTREWARD_TYPE, type);
		e.addInt(FUKeys.KEY_GIFTREWARD_VALUE1, value);
		e.addInt(FUKeys.KEY_GIFTREWARD_VALUE1_FX, fx);
		return e.toByteArray();
	}

	public static byte[] EncodeList(List<Reward> rewards)
	{
		return Player.EncodeList(rewards.ConvertAll(r => r.Encode()));
	}
}

public class Mail
{
	public int id;
	public int type;
	public int reason;
	public int[] reasonParams;
	public string message;
	public long date;
	public Reward reward;

	// The mail type (DefineIDs.INBOX_ITEM_TYPE_*) that shows a reward type.
	public static int TypeOf(int rewardType)
	{
		switch (rewardType)
		{
		case DefineIDs.REWARD_TYPE_STAR: return DefineIDs.INBOX_ITEM_TYPE_STAR;
		case DefineIDs.REWARD_TYPE_EXP: return DefineIDs.INBOX_ITEM_TYPE_EXP;
		case DefineIDs.REWARD_TYPE_ITEM: return DefineIDs.INBOX_ITEM_TYPE_ITEM;
		case DefineIDs.REWARD_TYPE_DIAMOND: return DefineIDs.INBOX_ITEM_TYPE_DIAMOND;
		case DefineIDs.REWARD_TYPE_STAMINA: return DefineIDs.INBOX_ITEM_TYPE_STAMINA;
		case DefineIDs.REWARD_TYPE_CAT_ALIVE: return DefineIDs.INBOX_ITEM_TYPE_CAT_ALIVE;
		case DefineIDs.REWARD_TYPE_CAT_CAN: return DefineIDs.INBOX_ITEM_TYPE_CAT_CAN;
		}
		return DefineIDs.INBOX_ITEM_TYPE_MESSAGE;
	}

	public byte[] Encode()
	{
		FBEncode why = new FBEncode();
		why.addInt(FUKeys.GAME_REASON_ID, reason);
		why.addArrayInt(FUKeys.GAME_REASON_PARAMS, reasonParams);
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_GIFTINBOX_ID, id);
		e.addInt(FUKeys.KEY_GIFTINBOX_TYPE, type);
		e.addBinary(FUKeys.KEY_GIFTINBOX_REASON, why.toByteArray());
		e.addString(FUKeys.KEY_GIFTINBOX_MESSAGE, message);
		e.addLong(FUKeys.KEY_GIFTINBOX_RECEIVE_TIME, date);
		if (reward != null)
			e.addBinary(FUKeys.KEY_GIFTINBOX_GIFT_OBJ, reward.Encode());
		return e.toByteArray();
	}
}

// One opened difficulty of one map: best score, and the stars still asked to unlock it (0: open).
public class MapState
{
	public int mapId;
	public int level;
	public int completedPoint;
	public int priceUnlock;

	public byte[] Encode()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_WM_MAP_ID, mapId);
		e.addInt(FUKeys.KEY_WM_MAP_LEVEL, level);
		e.addInt(FUKeys.KEY_WM_MAP_COMPLETED_POINT, completedPoint);
		e.addInt(FUKeys.KEY_WM_MAP_PRICE_UNLOCK, priceUnlock);
		return e.toByteArray();
	}
}

public class MissionState
{
	public int pid;
	public int id;
	public int difficulty;
	public int level = 1;
	public int crtQuantity;
	public int totalQuantity;
	public int rewardExp;
	public int rewardDiamond;
	public int rewardStar;
	public int onMapId = -1;
	public bool isActive;
	public bool canBuy = true;
	public int type;
	public int groupId;

	public bool IsDone
	{
		get { return crtQuantity >= totalQuantity; }
	}

	public byte[] Encode()
	{
		FBEncode e = new FBEncode();
		e.addInt(FUKeys.KEY_MISSIONOBJ_PID, pid);
		e.addInt(FUKeys.KEY_MISSIONOBJ_ID, id);
		e.addInt(FUKeys.KEY_MISSIONOBJ_DIFFICULTY, difficulty);
		e.addInt(FUKeys.KEY_MISSIONOBJ_LEVEL, level);
		e.addInt(FUKeys.KEY_MISSIONOBJ_CRT_QUANTITY, crtQuantity);
		e.addInt(FUKeys.KEY_MISSIONOBJ_TOTAL_QUANTITY, totalQuantity);
		e.addInt(FUKeys.KEY_MISSIONOBJ_REWARD_EXP, rewardExp);
		e.addInt(FUKeys.KEY_MISSIONOBJ_REWARD_DIAMOND, rewardDiamond);
		e.addInt(FUKeys.KEY_MISSIONOBJ_REWARD_STAR, rewardStar);
		e.addInt(FUKeys.KEY_MISSIONOBJ_ON_MAP_ID, onMapId);
		e.addBoolean(FUKeys.KEY_MISSIONOBJ_IS_ACTIVE, isActive);
		e.addBoolean(FUKeys.KEY_MISSIONOBJ_CAN_BUY, canBuy);
		e.addInt(FUKeys.KEY_MISSIONOBJ_SPECIAL_TYPE, type);
		e.addInt(FUKeys.KEY_MISSIONOBJ_GROUP_ID, groupId);
		return e.toByteArray();
	}
}
