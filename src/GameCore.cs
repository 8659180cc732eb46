using System.IO;
using UnityEngine;

/// <summary>
/// The game's data and in-game objects, kept for the whole run once created (by FirstLoading, or by
/// AdventureController when a level starts without it). LoadMiniDataResource reads the tables the
/// menu needs; LoadAllData (each level's Awake) reads every table from the data bundle, the prefabs
/// of DataConst and fills the object pools. The pools live under one scene object, so a scene load
/// drops them and isDataLoaded turns false until the next LoadAllData.
/// </summary>
public class GameCore
{
	public static GameCore Instance;

	public class E_ENEMYTYPE
	{
		// The enemy bullet pool of the boss missiles.
		public const int BOSS = 1;
	}

	public string gameVersion;
	public string dataVersion;
	public ResourceManager resources;
	public GameStatusController gameStatus;
	public int mapDifficulty;
	public bool isReadyStart;

	public EnemyData eData;
	public MapEXP mapExp;
	public MapStar mapStar;
	public MapScore mapScore;
	public MapStamina mapStamina;
	public PowerUpDropRate powerupDropRate;
	public Starter7DaysData starter7Days;
	public InvFriendsConst invFriendsConst;
	public InventoryItemData inventoryitemData;
	public BossInfoLibs bossLib;
	public WeaponBossLibs bossWeaponLib;
	public EnemyBulletData enemybulletData;
	public ZombieData zombieData;
	public ComboSkillData comboskillData;
	public AircraftPathData aircraftPathData;
	public EnemyGroupData CEData;
	public CEControl ceControl;

	public PoolManager poolEnemyBullets;
	public PoolManager poolZombie;
	public PoolManager poolExplosions;
	public PoolManager poolEnemys;
	public PoolManager poolPowerUpEffect;
	public PoolManager poolItemDrops;

	private GameObject poolRoot;
	private bool laserActive;

	public GameCore()
	{
		Instance = this;
		// Two lines: the game version (checked at login) and the data version (the bundle's folder).
		string[] versions = ResourceManager.LoadVersion("Version");
		gameVersion = versions[0];
		dataVersion = versions[1];
		resources = new ResourceManager();
	}

	public static implicit operator bool(GameCore core)
	{
		return core != null;
	}

	public bool isDataLoaded
	{
		get { return poolRoot != null; }
	}

	public void LoadMiniDataResource()
	{
		resources.LoadMiniBinary();
		mapStamina = new MapStamina(resources.myMiniBinary[DataConst.ID_MINI_TEXTASSET_MAPSTAMINA.ID].bytes);
		starter7Days = new Starter7DaysData(resources.myMiniBinary[DataConst.ID_MINI_TEXTASSET_STARTER_7DAYS.ID].bytes);
		invFriendsConst = new InvFriendsConst(resources.myMiniBinary[DataConst.ID_MINI_TEXTASSET_INVITE_FRIENDS.ID].bytes);
	}

	public void LoadAllData()
	{
		resources.LoadGameObject();
		resources.LoadBinary();

		eData = new EnemyData(Table(DataConst.ID_TEXTASSET_ENEMY_INFO));
		mapExp = new MapEXP(Table(DataConst.ID_TEXTASSET_GAMESETTING_MAPEXP));
		mapStar = new MapStar(Table(DataConst.ID_TEXTASSET_GAMESETTING_MAPSTAR));
		mapScore = new MapScore(Table(DataConst.ID_TEXTASSET_GAMESETTING_MAPSCORE));
		mapStamina = new MapStamina(Table(DataConst.ID_TEXTASSET_GAMESETTING_MAPSTAMINA));
		powerupDropRate = new PowerUpDropRate(Table(DataConst.ID_TEXTASSET_GAMESETTING_POWERUP_DROPRATE));
		starter7Days = new Starter7DaysData(Table(DataConst.ID_TEXTASSET_GAMESETTING_STARTER_7DAYS));
		invFriendsConst = new InvFriendsConst(Table(DataConst.ID_TEXTASSET_GAMESETTING_INVITE_FRIENDS));
		inventoryitemData = new InventoryItemData(Table(DataConst.ID_TEXTASSET_INVENTORY_ITEM));
		bossLib = new BossInfoLibs(Table(DataConst.ID_TEXTASSET_BOSS_INFO));
		bossWeaponLib = new WeaponBossLibs(Table(DataConst.ID_TEXTASSET_BOSS_WEAPON));
		enemybulletData = new EnemyBulletData(Table(DataConst.ID_TEXTASSET_ENEMY_BULLET));
		zombieData = new ZombieData(Table(DataConst.ID_TEXTASSET_ZOMBIE));
		comboskillData = new ComboSkillData(Table(DataConst.ID_TEXTASSET_COMBO_SKILL));
		aircraftPathData = new AircraftPathData(Table(DataConst.ID_TEXTASSET_AIRCRAFT_PATH));
		CEData = new EnemyGroupData(Table(DataConst.ID_TEXTASSET_CE_DATA));
		ceControl = new CEControl(Table(DataConst.ID_TEXTASSET_CE_CONTROL));

		poolRoot = new GameObject("GameCorePools");
		poolEnemyBullets = NewPool(DataConst.ID_TEXTASSET_POOL_ENEMY_BULLET);
		poolZombie = NewPool(DataConst.ID_TEXTASSET_POOL_ZOMBIE);
		poolExplosions = NewPool(DataConst.ID_TEXTASSET_POOL_EXPLOSION);
		poolEnemys = NewPool(DataConst.ID_TEXTASSET_POOL_ENEMY);
		poolItemDrops = NewPool(DataConst.ID_TEXTASSET_POOL_ITEM_DROP);
		poolPowerUpEffect = new PoolManager(GameResourcePowerUp.TOTAL_ID_COUNTER);
		for (int i = 0; i < GameResourcePowerUp.TOTAL_ID_COUNTER; i++)
		{
			for (int j = 0; j < DataConst.POWERUP_EFFECT_POOL_SIZE; j++)
			{
				poolPowerUpEffect.pushToPool(NewPoolObject(resources.myGameObjects[DataConst.ID_GAMEOBJ_POWERUP_EFFECTS[i].ID]), i);
			}
		}

		gameStatus = poolRoot.AddComponent<GameStatusController>();
		gameStatus.LoadAllData();
		isReadyStart = false;
		laserActive = false;
	}

	private byte[] Table(IDConst asset)
	{
		return resources.myBinary[asset.ID].bytes;
	}

	/// <summary>
	/// A pool list asset: a 2-byte big-endian row count, then per row the pool id (Utils.ReadInt),
	/// the prefab's Resources path (BinaryReader.ReadString) and how many objects it holds
	/// (Utils.ReadInt). The pools are numbered 0 to the highest id listed.
	/// </summary>
	private PoolManager NewPool(IDConst asset)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(Table(asset)));
		ItemDropPoolInfo[] infos = new ItemDropPoolInfo[(reader.ReadByte() << 8) | reader.ReadByte()];
		int poolCount = 0;
		for (int i = 0; i < infos.Length; i++)
		{
			int id = Utils.ReadInt(reader);
			infos[i] = new ItemDropPoolInfo(new IDConst(id, reader.ReadString()), Utils.ReadInt(reader));
			poolCount = Mathf.Max(poolCount, id + 1);
		}
		reader.Close();

		PoolManager pool = new PoolManager(poolCount);
		foreach (ItemDropPoolInfo info in infos)
		{
			GameObject prefab = Resources.Load<GameObject>(info.itemInst.NAME);
			for (int i = 0; i < info.poolSize; i++)
			{
				pool.pushToPool(NewPoolObject(prefab), info.itemInst.ID);
			}
		}
		return pool;
	}

	// An inactive copy under the pool root; a star or a super bomb is set up here, once (Init).
	private GameObject NewPoolObject(GameObject prefab)
	{
		GameObject obj = Object.Instantiate(prefab) as GameObject;
		obj.transform.parent = poolRoot.transform;
		obj.SetActive(false);
		StarScript star = obj.GetComponent<StarScript>();
		if (star != null)
		{
			star.Init();
		}
		PlayerSuperBom bomb = obj.GetComponent<PlayerSuperBom>();
		if (bomb != null)
		{
			bomb.Init();
		}
		return obj;
	}

	public int RandomRange(int min, int max)
	{
		return Random.Range(min, max);
	}

	public float RandomRange(float min, float max)
	{
		return Random.Range(min, max);
	}

	public void ClearAllEnemyBullets()
	{
		for (int i = 0; i < enemybulletData.m_enemybullet.Length; i++)
		{
			poolEnemyBullets.InactiveAllObj(i);
		}
	}

	/// <summary>
	/// While the player's laser is on, enemy bullets in its way are stopped (EnemyBullet, Enemy).
	/// </summary>
	public void PlayerActiveLaser(bool active)
	{
		laserActive = active;
	}

	public bool isLaserActive()
	{
		return laserActive;
	}
}
