/// <summary>
/// What GameCore and MenuResource load. Prefabs come from Resources (NAME is the path) into
/// ResourceManager.myGameObjects; tables are text assets of the data bundle (NAME is the asset)
/// loaded into myBinary (levels), myMiniBinary (GameCore's menu tables) and myBinaryInMenu
/// (MenuResource). An entry's ID is its slot in that array, the same as its index in its list.
/// </summary>
public class DataConst
{
	/// <summary>
	/// ID 0 is the first slot of myGameObjects. setMainPlayer rewrites this object's NAME, so until
	/// it is called the loading list takes skin 0's prefab.
	/// </summary>
	public static readonly IDConst ID_GAMEOBJ_MAINPLAYER_AIRCRAFT = new IDConst(0, "Players/MainPlayer0");
	public static readonly IDConst ID_GAMEOBJ_PLAYER_WEAPON_SLOT = new IDConst(1, "Players/PlayerWeaponSlot");
	public static readonly IDConst ID_GAMEOBJ_TARGET_FINDER = new IDConst(2, "Utils/TargetFinder");
	public static readonly IDConst ID_GAMEOBJ_UTILS_CLOUD_START = new IDConst(3, "Utils/CloudStart");
	public static readonly IDConst ID_GAMEOBJ_UTILS_PAUSESCREEN = new IDConst(4, "Utils/PauseScreen");
	/// <summary>
	/// IDs 0 to 5 are the single prefabs. The power-up effects below continue at 6, so a new single
	/// prefab cannot take 6 unless every effect is renumbered.
	/// </summary>
	public static readonly IDConst ID_GAMEOBJ_UTILS_TIMEDOWN = new IDConst(5, "Utils/TimeDown");

	// The effects of GameCore.poolPowerUpEffect, in GameResourcePowerUp order.
	public static readonly IDConst[] ID_GAMEOBJ_POWERUP_EFFECTS = {
		new IDConst(6, "Effects/PowerUp/ShieldByTime"),
		new IDConst(7, "Effects/PowerUp/ShieldByDamage"),
		new IDConst(8, "Effects/PowerUp/CrazyBullet"),
		new IDConst(9, "Effects/PowerUp/AngelBesideMe"),
		new IDConst(10, "Effects/PowerUp/PlayerChild"),
		new IDConst(11, "Effects/PowerUp/SuperBomb"),
		new IDConst(12, "Effects/PowerUp/SuperBombSign"),
		new IDConst(13, "Effects/PowerUp/RocketWall"),
		new IDConst(14, "Effects/PowerUp/RocketWallBuff"),
		new IDConst(15, "Effects/PowerUp/Lightning"),
		new IDConst(16, "Effects/PowerUp/LightningBuff"),
		new IDConst(17, "Effects/PowerUp/Laser"),
	};
	public const int POWERUP_EFFECT_POOL_SIZE = 4;

	/// <summary>
	/// Every entry sits at the index equal to its ID: the six single prefabs at 0..5 and effect k
	/// at 6 + k. For example, ShieldByTime has ID 6 and sits at index 6, and Laser has ID 17 and
	/// sits at index 17. A new prefab takes ID 18 and goes last; otherwise its ID would name
	/// another prefab's slot.
	/// </summary>
	public static readonly IDConst[] ID_GAMEOJB_LOADING = {
		ID_GAMEOBJ_MAINPLAYER_AIRCRAFT, ID_GAMEOBJ_PLAYER_WEAPON_SLOT, ID_GAMEOBJ_TARGET_FINDER,
		ID_GAMEOBJ_UTILS_CLOUD_START, ID_GAMEOBJ_UTILS_PAUSESCREEN, ID_GAMEOBJ_UTILS_TIMEDOWN,
		ID_GAMEOBJ_POWERUP_EFFECTS[0], ID_GAMEOBJ_POWERUP_EFFECTS[1], ID_GAMEOBJ_POWERUP_EFFECTS[2],
		ID_GAMEOBJ_POWERUP_EFFECTS[3], ID_GAMEOBJ_POWERUP_EFFECTS[4], ID_GAMEOBJ_POWERUP_EFFECTS[5],
		ID_GAMEOBJ_POWERUP_EFFECTS[6], ID_GAMEOBJ_POWERUP_EFFECTS[7], ID_GAMEOBJ_POWERUP_EFFECTS[8],
		ID_GAMEOBJ_POWERUP_EFFECTS[9], ID_GAMEOBJ_POWERUP_EFFECTS[10], ID_GAMEOBJ_POWERUP_EFFECTS[11],
	};

	// Enemy info and the topographic map are one asset per map: NAME + map id.
	public static readonly IDConst ID_TEXTASSET_ENEMY_INFO = new IDConst(0, "GameSetting_EnemyInfo");
	public static readonly IDConst ID_TEXTASSET_TOPOGRAPHIC_MAP = new IDConst(1, "GameSetting_TopographicMap");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_MAPEXP = new IDConst(2, "GameSetting_MapEXP");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_MAPSTAR = new IDConst(3, "GameSetting_MapStar");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_MAPSCORE = new IDConst(4, "GameSetting_MapScore");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_MAPSTAMINA = new IDConst(5, "GameSetting_MapStamina");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_POWERUP_DROPRATE = new IDConst(6, "GameSetting_PowerUpDropRate");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_STARTER_7DAYS = new IDConst(7, "GameSetting_Starter7Days");
	public static readonly IDConst ID_TEXTASSET_GAMESETTING_INVITE_FRIENDS = new IDConst(8, "GameSetting_InviteFriends");
	public static readonly IDConst ID_TEXTASSET_INVENTORY_ITEM = new IDConst(9, "GameSetting_InventoryItem");
	public static readonly IDConst ID_TEXTASSET_BOSS_INFO = new IDConst(10, "GameSetting_BossInfo");
	public static readonly IDConst ID_TEXTASSET_BOSS_WEAPON = new IDConst(11, "GameSetting_BossWeapon");
	public static readonly IDConst ID_TEXTASSET_ENEMY_BULLET = new IDConst(12, "GameSetting_EnemyBullet");
	public static readonly IDConst ID_TEXTASSET_ZOMBIE = new IDConst(13, "GameSetting_Zombie");
	public static readonly IDConst ID_TEXTASSET_COMBO_SKILL = new IDConst(14, "GameSetting_ComboSkill");
	public static readonly IDConst ID_TEXTASSET_AIRCRAFT_PATH = new IDConst(15, "GameSetting_AircraftPath");
	public static readonly IDConst ID_TEXTASSET_CE_DATA = new IDConst(16, "GameSetting_CEData");
	public static readonly IDConst ID_TEXTASSET_CE_CONTROL = new IDConst(17, "GameSetting_CEControl");
	public static readonly IDConst ID_TEXTASSET_POOL_ENEMY_BULLET = new IDConst(18, "GameSetting_PoolEnemyBullet");
	public static readonly IDConst ID_TEXTASSET_POOL_ZOMBIE = new IDConst(19, "GameSetting_PoolZombie");
	public static readonly IDConst ID_TEXTASSET_POOL_EXPLOSION = new IDConst(20, "GameSetting_PoolExplosion");
	public static readonly IDConst ID_TEXTASSET_POOL_ENEMY = new IDConst(21, "GameSetting_PoolEnemy");
	public static readonly IDConst ID_TEXTASSET_POOL_ITEM_DROP = new IDConst(22, "GameSetting_PoolItemDrop");

	/// <summary>
	/// Twenty-three tables with IDs 0 to 22 in declaration order, so ID_TEXTASSET_POOL_ITEM_DROP
	/// (22) is myBinary's last slot. A new level table takes ID 23 and is appended here.
	/// </summary>
	public static readonly IDConst[] ID_TEXTASSET_LOADING = {
		ID_TEXTASSET_ENEMY_INFO, ID_TEXTASSET_TOPOGRAPHIC_MAP, ID_TEXTASSET_GAMESETTING_MAPEXP,
		ID_TEXTASSET_GAMESETTING_MAPSTAR, ID_TEXTASSET_GAMESETTING_MAPSCORE, ID_TEXTASSET_GAMESETTING_MAPSTAMINA,
		ID_TEXTASSET_GAMESETTING_POWERUP_DROPRATE, ID_TEXTASSET_GAMESETTING_STARTER_7DAYS,
		ID_TEXTASSET_GAMESETTING_INVITE_FRIENDS, ID_TEXTASSET_INVENTORY_ITEM, ID_TEXTASSET_BOSS_INFO,
		ID_TEXTASSET_BOSS_WEAPON, ID_TEXTASSET_ENEMY_BULLET, ID_TEXTASSET_ZOMBIE, ID_TEXTASSET_COMBO_SKILL,
		ID_TEXTASSET_AIRCRAFT_PATH, ID_TEXTASSET_CE_DATA, ID_TEXTASSET_CE_CONTROL, ID_TEXTASSET_POOL_ENEMY_BULLET,
		ID_TEXTASSET_POOL_ZOMBIE, ID_TEXTASSET_POOL_EXPLOSION, ID_TEXTASSET_POOL_ENEMY, ID_TEXTASSET_POOL_ITEM_DROP,
	};

	/// <summary>
	/// Mini IDs restart at 0 because they are slots of myMiniBinary, not myBinary. Each copies the
	/// NAME of a level table declared above. Static initializers run in text order, so moving these
	/// lines above the fields they read would make the NAME read hit a null field.
	/// </summary>
	public static readonly IDConst ID_MINI_TEXTASSET_MAPSTAMINA = new IDConst(0, ID_TEXTASSET_GAMESETTING_MAPSTAMINA.NAME);
	public static readonly IDConst ID_MINI_TEXTASSET_STARTER_7DAYS = new IDConst(1, ID_TEXTASSET_GAMESETTING_STARTER_7DAYS.NAME);
	public static readonly IDConst ID_MINI_TEXTASSET_INVITE_FRIENDS = new IDConst(2, ID_TEXTASSET_GAMESETTING_INVITE_FRIENDS.NAME);

	/// <summary>
	/// Three entries with IDs 0 to 2 at the same indexes.
	/// </summary>
	public static readonly IDConst[] ID_MINI_TEXTASSET_LOADING = {
		ID_MINI_TEXTASSET_MAPSTAMINA, ID_MINI_TEXTASSET_STARTER_7DAYS, ID_MINI_TEXTASSET_INVITE_FRIENDS,
	};

	/// <summary>
	/// Menu IDs are slots of myBinaryInMenu and start again at 0. The inventory, map EXP and map
	/// star entries reuse the level tables' asset names, while the other four name tables listed
	/// nowhere else here.
	/// </summary>
	public static readonly IDConst ID_MENU_TEXTASSET_INVENTORY_ITEM = new IDConst(0, ID_TEXTASSET_INVENTORY_ITEM.NAME);
	public static readonly IDConst ID_MENU_TEXTASSET_ITEM_REWARD = new IDConst(1, "GameSetting_ItemReward");
	public static readonly IDConst ID_MENU_TEXTASSET_PROPERTY_INFO = new IDConst(2, "GameSetting_PropertyInfo");
	public static readonly IDConst ID_MENU_TEXTASSET_FORBIDDEN_NAME = new IDConst(3, "GameSetting_ForbiddenName");
	public static readonly IDConst ID_MENU_TEXTASSET_MAP_MISSION = new IDConst(4, "GameSetting_MapMission");
	public static readonly IDConst ID_MENU_TEXTASSET_MAPEXP = new IDConst(5, ID_TEXTASSET_GAMESETTING_MAPEXP.NAME);
	public static readonly IDConst ID_MENU_TEXTASSET_MAPSTAR = new IDConst(6, ID_TEXTASSET_GAMESETTING_MAPSTAR.NAME);

	/// <summary>
	/// Seven entries with IDs 0 to 6 in order, so a new menu table takes ID 7 and is appended.
	/// </summary>
	public static readonly IDConst[] ID_MENU_TEXTASSET_LOADING = {
		ID_MENU_TEXTASSET_INVENTORY_ITEM, ID_MENU_TEXTASSET_ITEM_REWARD, ID_MENU_TEXTASSET_PROPERTY_INFO,
		ID_MENU_TEXTASSET_FORBIDDEN_NAME, ID_MENU_TEXTASSET_MAP_MISSION, ID_MENU_TEXTASSET_MAPEXP,
		ID_MENU_TEXTASSET_MAPSTAR,
	};

	// Pools of GameCore.poolItemDrops; the stars of StarScript.STARS_1/5/10 are ITEMDROP_STAR_1 + 0..2.
	public const int ITEMDROP_STAR_1 = 0;
	/// <summary>
	/// The three star pools take 0, 1 and 2, so the gift box pool comes next at 3 and the power-up
	/// drop at 4. A new star size would have to move both.
	/// </summary>
	public const int ITEMDROP_GIFTBOX = 3;
	public const int ITEMDROP_POWERUP = 4;

	/// <summary>
	/// The player's aircraft is the prefab of the chosen skin (avatar 0..2); taken when a level loads.
	/// </summary>
	public static void setMainPlayer(int avatarId)
	{
		// The ID stays 0 and only the prefab path changes; for example, avatar 2 gives
		// Players/MainPlayer2. The same object is in ID_GAMEOJB_LOADING, so the call must come
		// before that list is read for the level, or the previous skin is loaded. The avatar id is
		// used as given, with no range check.
		ID_GAMEOBJ_MAINPLAYER_AIRCRAFT.NAME = "Players/MainPlayer" + avatarId;
	}
}
