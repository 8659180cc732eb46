/*
 * Places and dresses the player aircraft shown on menu screens. init caches the weapon manager and
 * the WeaponSlot, Buff_Bom_Storm and ElectricShield children, so it must run before any other
 * method here. changeStateAircrafts moves the aircraft to a spot chosen by the menu state and
 * starts a looping tween there. The UpdatePlayerWeaponEffect methods take gun and wing choices,
 * either passed in or read from the equipped items, push them into PlayerWeaponManager, and switch
 * the Storm and Shield effects to match the wing.
 */
using UnityEngine;

public class PlayerMenu : MonoBehaviour
{
   
	private GameObject Storm;
	private GameObject Shield;
	private GameObject PlayerWeaponSlot;
	private PlayerWeaponManager playerweapon;

	/// <summary>
	/// posOffset is used only for the tween end point in changeStateAircrafts. The other three are
	/// world-space spots, one per menu state, and all four are set in init.
	/// </summary>
	private Vector3 posOffset;
	private Vector3 posInventory;
	private Vector3 posLibrary;
    private Vector3 posFriend;

	public void init()
	{
		posOffset = new Vector3 (1.5f, 2.0f, 0.0f);
		posInventory = new Vector3 (-6.0f, 20.0f, 101.0f);
		posLibrary = new Vector3 (-1.0f, 20.0f, 95.0f);
        posFriend = new Vector3(-4.5f, 20.0f, 91.5f);
		// Each FindChild result is dereferenced at once, so init throws a NullReferenceException
		// if a named child is missing.
		PlayerWeaponSlot = base.gameObject.transform.FindChild("WeaponSlot").gameObject;
		playerweapon = base.gameObject.gameObject.GetComponent<PlayerWeaponManager> ();
		Storm = base.gameObject.transform.FindChild("Buff_Bom_Storm").gameObject;
		Shield = base.gameObject.transform.FindChild("ElectricShield").gameObject;
	}

	public void changeStateAircrafts(MenuDef.MENUSTATE isState)
	{
		Vector3 posIndex;
		// Any state other than library or friend info, including INVENTORY_EQUIP, uses the
		// inventory position.
		switch (isState) { 
		case MenuDef.MENUSTATE.POPUP_LIBRARY:
			posIndex = posLibrary;
			break;
		case MenuDef.MENUSTATE.INVENTORY_EQUIP:
			posIndex = posInventory;
			break;
        case MenuDef.MENUSTATE.POPUP_FRIENDINFO:
            posIndex = posFriend;
            break; 
        default:
			posIndex = posInventory;
			break;	
		}
		base.gameObject.transform.position = posIndex;
		TweenRotation TW_Rotation = base.gameObject.GetComponent<TweenRotation>();
		TweenPosition TW_Position = base.gameObject.GetComponent<TweenPosition>();	
		// The tween swings back and forth between posIndex and a shifted point. For example, the
		// library spot (-1,20,95) gives to = (-1+2, 20-2, 95+0) = (1,18,95).
		TW_Position.style = UITweener.Style.PingPong;
		TW_Position.duration = 2.5f;
		TW_Position.from = new Vector3 (posIndex.x, posIndex.y, posIndex.z);
		TW_Position.to = new Vector3 (posIndex.x + posOffset.y, posIndex.y - posOffset.y, posIndex.z + posOffset.z);
		// Resetting before Play makes the ping-pong restart from posIndex, even if a tween for an
		// earlier state was mid-swing.
		TW_Position.ResetToBeginning();
		TW_Position.Play (true);

	}


	/// <summary>
	/// Gun and wing are handled separately, and a null item or an m_id of -1 counts as nothing
	/// equipped. With no gun, InitGun gets -1 ids and a false flag. With no wing, only
	/// SetMissleFighting is cleared, so Storm and Shield keep whatever state they had before.
	/// </summary>
	public void UpdatePlayerWeaponEffectCustom(InventoryItem gun = null , InventoryItem wing = null)
	{
		if(gun == null || gun.m_id == -1)
		{
			playerweapon.InitGun (-1 , -1, false, false);
		}else
		{
			playerweapon.InitGun (gun.m_collection_id, gun.m_level ,true, false);
		}

		if(wing == null || wing.m_id == -1)
		{
				playerweapon.SetMissleFighting (-1,-1,false);
		}else
		{
			playerweapon.InitWing (wing.m_collection_id, wing.m_level,true);
			// Wing collection 3 shows Storm with a 5 s duration, and 5 or 8 shows Shield with
			// SetInfo(0, 5). Any other wing hides both effects.
			if(wing.m_collection_id == 3)
			{
				Storm.SetActive(true);
				Shield.SetActive(false);
				Storm.GetComponent<TimeLife>().SetDuration(5.0f);
			}else if(wing.m_collection_id == 5 || wing.m_collection_id == 8)
			{
				Storm.SetActive(false);
				Shield.SetActive(true);
				Shield.GetComponent<PlayerShield>().SetInfo(0,5.0f);
			}else{
				Storm.SetActive(false);
				Shield.SetActive(false);
			}
		}
		// Both overloads and UpdatePlayerWeaponEffect end the same way, with a 2.5 s
		// DeactiveCountDown on WeaponSlot's ObjectActiveUtils.
		ObjectActiveUtils local_PlayerWeaponSlot = PlayerWeaponSlot.GetComponent<ObjectActiveUtils>();
		local_PlayerWeaponSlot.DeactiveCountDown (2.5f);
	}
	/// <summary>
	/// Hides Storm and Shield and clears the missile wing, then shows only the equipped gun
	/// (equipment slot 2) at _speed. If that slot is empty, it falls back to collection 1 at level
	/// 1.
	/// </summary>
	public void UpdatePlayerWeaponEffectCustom(float _speed)
	{
		Storm.SetActive (false);
		Shield.SetActive (false);
		playerweapon.SetMissleFighting(-1,-1,false);

		InventoryItem itemWeapon = GameInstance.mainPlayerInfo.equipmentItems.Items[2];
		if(itemWeapon.m_id != -1)
		{
			playerweapon.InitGunCustom (itemWeapon.m_collection_id, itemWeapon.m_level, _speed, true, false);
		} else {
			playerweapon.InitGunCustom(1,1,_speed,true, false);
		}
		ObjectActiveUtils local_PlayerWeaponSlot = PlayerWeaponSlot.GetComponent<ObjectActiveUtils>();
		local_PlayerWeaponSlot.DeactiveCountDown (2.5f);
	}
	/// <summary>
	/// Reads the equipped loadout, taking slot 1 as the wing and slot 2 as the gun. The wing
	/// follows the same effect rules as the custom overload.
	/// </summary>
	public void UpdatePlayerWeaponEffect()
	{
		InventoryItem itemWeapon = GameInstance.mainPlayerInfo.equipmentItems.Items[2];
		InventoryItem itemWing = GameInstance.mainPlayerInfo.equipmentItems.Items[1];

		if(itemWing.m_id != -1)
		{
			playerweapon.InitWing (itemWing.m_collection_id, itemWing.m_level,true);
			if(itemWing.m_collection_id == 3)
			{
				Storm.SetActive(true);
				Shield.SetActive(false);
				Storm.GetComponent<TimeLife>().SetDuration(5.0f);
			}else if(itemWing.m_collection_id == 5 || itemWing.m_collection_id == 8)
			{
				Storm.SetActive(false);
				Shield.SetActive(true);
				Shield.GetComponent<PlayerShield>().SetInfo(0,5.0f);
			}else
			{
				Storm.SetActive(false);
				Shield.SetActive(false);
			}
		}else
		{
			playerweapon.SetMissleFighting(-1,-1,false);
		}

		if(itemWeapon.m_id != -1)
		{
			playerweapon.InitGun (itemWeapon.m_collection_id, itemWeapon.m_level, true, false);
		}else
		{
			// With no gun equipped, collection 1 is shown at level 1.
			playerweapon.InitGun(1, 1, true, false);
		}

		ObjectActiveUtils local_PlayerWeaponSlot = PlayerWeaponSlot.GetComponent<ObjectActiveUtils>();
		local_PlayerWeaponSlot.DeactiveCountDown (2.5f);
	}
}
