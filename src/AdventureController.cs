/*
 * Sets up an adventure scene in two steps. Awake registers this object as the static instance,
 * makes sure game data is loaded, and copies the map difficulty from GameLoop into GameCore. Start
 * then spawns a cloud prefab, builds the main player aircraft with its weapon slot, looks up the
 * camera projectile object, and initializes the IGMMng, EnemyControl and water components. Start
 * reads its prefabs from GameCore.Instance.resources, so it depends on Awake having loaded the
 * data first.
 */
using UnityEngine;

public class AdventureController : MonoBehaviour {
	#region AdventureController Variables
	[HideInInspector]
	public static AdventureController instance;
	public Transform waterObj;
	public int mapID = 1;
	/// <summary>
	/// Stays -1 when no GameLoop exists, and -1 falls outside the accepted range below.
	/// </summary>
	public int mapDifficulty = -1;
	#endregion
	
	#region AdventureController Methods
	private void Awake()
	{
		instance = this;
		
		if(GameCore.Instance == null)
		{
			GameCore gc = new GameCore();			
            GameCore.Instance.LoadAllData();
		}
		else if(!GameCore.Instance.isDataLoaded)
		{
            GameCore.Instance.LoadAllData();
		}
		
		if(GameLoop.instance != null)
			mapDifficulty = GameLoop.instance.getMapDifficulty();
		
		// Only 0 to 3 is copied, so GameCore keeps its previous difficulty otherwise. For example,
		// 2 is copied, while -1 or 4 leaves GameCore unchanged.
		if(mapDifficulty >= 0 && mapDifficulty < 4 )
		{
			GameCore.Instance.mapDifficulty = mapDifficulty;							
		}
	}
	
    private void Start()
    {
		// Clouds Spawn
		Vector3 cloudPos = new Vector3(0, 25, 59);
		// The cloud is placed at a fixed position and takes the prefab's own rotation.
		Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_CLOUD_START.ID], cloudPos, GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_CLOUD_START.ID].transform.rotation);

        // Runs before the Init calls below, so GameInstance.mainPlayer and playerscript are
        // already set when those components initialize.
        SetupMainPlayer();

		GameInstance.cameraMoveProjectile = GameObject.Find("CamMoveProjectile");
		
		GetComponent<IGMMng>().Init();
		
		GetComponent<EnemyControl>().Init( 0, 0 );
		
		if(waterObj != null)
		{
			// Passes false when there is no GameLoop.
			waterObj.GetComponent<WaterController>().Init( GameLoop.instance != null && GameLoop.instance.isOptimize );
		}
    }
	
	private void SetupMainPlayer()
	{
        //Player Setup

		Vector3 mainPlayerPos = new Vector3(0, 30, 42);
		GameInstance.mainPlayer = Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_MAINPLAYER_AIRCRAFT.ID], mainPlayerPos, GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_MAINPLAYER_AIRCRAFT.ID].transform.rotation) as GameObject;

        GameInstance.playerscript = GameInstance.mainPlayer.GetComponent<CPlayer>();

        //Weapon Manager
        PlayerWeaponManager _pwm = GameInstance.mainPlayer.GetComponent<PlayerWeaponManager>();

        // The weapon slot is spawned as a separate object at the prefab's position rather than as
        // a child of the player. The FollowTarget set at the end keeps it attached to the player's
        // "WeaponSlot" point.
        GameObject _gunsLot = Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_PLAYER_WEAPON_SLOT.ID],
                                                            GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_PLAYER_WEAPON_SLOT.ID].transform.position,
                                                            GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_PLAYER_WEAPON_SLOT.ID].transform.rotation) as GameObject;
        _gunsLot.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

        FollowTarget _gunSlotFollowScript = _gunsLot.GetComponent<FollowTarget>();

        // Depends on the prefab's child order, with index 0 as the gun slot and index 1 as the
        // missile slot.
        _pwm.GunSlot = _gunsLot.transform.GetChild(0).gameObject;
        _pwm.MissleSlot = _gunsLot.transform.GetChild(1).gameObject;

        Transform _weaponSlotPoint = GameInstance.mainPlayer.transform.FindChild("WeaponSlot");

        _gunSlotFollowScript.SetTarget(_weaponSlotPoint);
	}
	#endregion	
}
