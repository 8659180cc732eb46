/*
 * Equips the player's main gun and wing weapon by collection and level, keeping one instantiated
 * prefab per collection and upgrade tier under each slot. Each Init call looks for a child whose
 * name matches the tier, activates it and hides the rest. It loads and instantiates a prefab from
 * Resources only when no child matches. The name given at creation is what later lookups match, so
 * the two must stay in step. SetGunShooting and SetMissleFighting switch firing on or off for the
 * chosen weapon.
 */
using UnityEngine;
public class PlayerWeaponManager : MonoBehaviour {
	public GameObject GunSlot;
	public GameObject MissleSlot;
	CPlayer pScript;

	/// <summary>
	/// Loads the wing prefab for a collection and tier. For example, collection 2 at level 9 loads
	/// NewWingWeapon/Collection2/Wing/Upgrade3 and names it Collection2Upgrade3, so InitWing finds
	/// it next time.
	/// </summary>
	private void AddWing(int _Collection,int _Level,bool ShotImmediate){
		string prefabname = "Collection"+_Collection+"/Wing/Upgrade"+GetMissleUpdateLevel(_Level);
		GameObject prefab = Resources.Load<GameObject>("Players/PlayerWeapon/NewWingWeapon/"+prefabname);
		GameObject _wing = Instantiate(prefab,MissleSlot.transform.position,prefab.transform.rotation) as GameObject;
		_wing.transform.parent = MissleSlot.transform;
		_wing.transform.localScale = new Vector3(1,1,1);
		_wing.name = "Collection"+_Collection+"Upgrade"+GetMissleUpdateLevel(_Level);
		int totaldamage = Mathf.FloorToInt(GameInstance.mainPlayerInfo.getMissleDamage());
		// Every direct child with a PlayerWeapon is initialised with the player's missile damage.
		// ShotImmediate is passed as both isShoot and isShootNow.
		for (int i = 0; i < _wing.transform.childCount; i++) {
			GameObject wing = _wing.transform.GetChild(i).gameObject;
			float damage = GameInstance.mainPlayerInfo.getMissleDamage();
			PlayerWeapon comp = wing.gameObject.GetComponent<PlayerWeapon>();
			if(comp!=null){
				comp.Init(damage,ShotImmediate,ShotImmediate);
			}
		}
	}
	/// <summary>
	/// Reuses an existing wing of the matching tier when one is present. Every other wing under the
	/// slot is hidden, so at most one wing stays visible after the call.
	/// </summary>
	public void InitWing(int _Collection,int _Level,bool ShotImmediated = false){
		bool isFindWeapon = false;
		string omw = "Default";
		
		omw = "Collection"+_Collection+"Upgrade"+GetMissleUpdateLevel(_Level);

		for (int i = 0; i < MissleSlot.transform.childCount; i++) {
			GameObject gun = MissleSlot.transform.GetChild(i).gameObject;
			if(gun.name == omw){
				gun.SetActive(true);
				isFindWeapon = true;
				// An existing wing starts fighting here only when ShotImmediated is true;
				// otherwise its fighting state is left as it was.
				if(ShotImmediated){
					SetMissleFighting(gun,true);
				}
				
			}
			else{
				gun.SetActive(false);
			}
		}
		if(isFindWeapon)
			return;
		AddWing(_Collection,_Level,ShotImmediated);
	}
	/// <summary>
	/// Switches every direct child PlayerWeapon of the given wing; children without one are
	/// skipped.
	/// </summary>
	public void SetMissleFighting(GameObject missle,bool isFight){
		for (int i = 0; i < missle.transform.childCount; i++) {
			PlayerWeapon comp = missle.transform.GetChild(i).gameObject.GetComponent<PlayerWeapon>();
			if(comp!=null){
				comp.SetActive(isFight);
			}
		}
	}
	/// <summary>
	/// Uses the same name match as InitWing: the matching wing is shown and switched, and the
	/// others are hidden.
	/// </summary>
	public void SetMissleFighting(int _Collection,int _Level, bool isFight){
		string omw = "Collection"+_Collection+"Upgrade"+GetMissleUpdateLevel(_Level);
		
		for (int i = 0; i < MissleSlot.transform.childCount; i++) {
			GameObject gun = MissleSlot.transform.GetChild(i).gameObject;
			if(gun.name == omw){
				gun.SetActive(true);
				SetMissleFighting(gun,isFight);
			}
			else{
				gun.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Collection -1 selects the child named Default. Otherwise the name is built from the
	/// collection and tier; for example, collection 1 at level 5 gives Collection1Upgrade2.
	/// </summary>
	public void InitGun(int _Collection ,int _Level,bool ShotImmediated = false,bool soundeffect = false){
		bool isFindWeapon = false;
		string omw = "Default";
		if(_Collection!=-1){
			omw = "Collection"+_Collection+"Upgrade"+GetGunUpdateLevel(_Level);
		}
		for (int i = 0; i < GunSlot.transform.childCount; i++) {
			GameObject gun = GunSlot.transform.GetChild(i).gameObject;
			if(gun.name == omw){
				gun.SetActive(true);
				isFindWeapon = true;
				if(ShotImmediated){
					SetGunShooting(gun,true);
				}
				
			}
			else{
				gun.SetActive(false);
			}
		}
		if(isFindWeapon)
			return;
		AddGun(_Collection,_Level,ShotImmediated,soundeffect);
	}
	/// <summary>
	/// The prefab path mirrors the naming in InitGun:
	/// Players/PlayerWeapon/CollectionN/Gun/UpgradeT, or Players/PlayerWeapon/Default for
	/// collection -1.
	/// </summary>
	private void AddGun(int _Collection ,int _Level,bool ShotImmediate,bool soundeffect){
		string prefabname = string.Empty;
		if(_Collection!=-1)
			prefabname = "Collection"+_Collection+"/Gun/Upgrade"+GetGunUpdateLevel(_Level);
		GameObject prefab;
		if(prefabname!=string.Empty){
			prefab = Resources.Load<GameObject>("Players/PlayerWeapon/"+prefabname);
		}
		else{
			prefab = Resources.Load<GameObject>("Players/PlayerWeapon/Default");
		}
		GameObject _gun = Instantiate(prefab,GunSlot.transform.position,prefab.transform.rotation) as GameObject;
		_gun.transform.parent = GunSlot.transform;
		_gun.transform.localScale = new Vector3(1,1,1);
		if(_Collection!=-1)
			_gun.name = "Collection"+_Collection+"Upgrade"+GetGunUpdateLevel(_Level);
		else
			_gun.name = "Default";

		// Fire rate and damage are the player's total values plus fixed bonuses, read once when
		// the gun is created.
		float speed = GameInstance.mainPlayerInfo.GetTotalFirerate()+GameInstance.mainPlayerInfo.GetFixAttackSpeed();
		int totaldamage = GameInstance.mainPlayerInfo.GetTotalFireDamage()+GameInstance.mainPlayerInfo.GetFixDamage();
		// Guns are taken from the children of the prefab's first child. Each needs a PlayerGun
		// component, because the result is used without a null check.
		for (int i = 0; i < _gun.transform.GetChild(0).childCount; i++) {
				PlayerGun comp = _gun.transform.GetChild(0).GetChild(i).gameObject.GetComponent<PlayerGun>();
				comp.Init(ShotImmediate);
				comp.m_damage = totaldamage;
				comp.m_bullletpersecond = speed;
				comp.InitBullets();
				// Only the first gun may get the sound effect; the rest always get false.
				comp.SetHaveSoundEffect(i==0? soundeffect:false);
		}
	}


	/// <summary>
	/// Works like InitGun but with a fire rate chosen by the caller. An existing matching gun has
	/// its rate overwritten, and its damage is left unchanged.
	/// </summary>
	public void InitGunCustom(int _Collection ,int _Level ,float _speed,bool ShotImmediated = false,bool soundeffect = false){
		bool isFindWeapon = false;
		string omw = "Default";
		if(_Collection!=-1){
			omw = "Collection"+_Collection+"Upgrade"+GetGunUpdateLevel(_Level);
		}
		for (int i = 0; i < GunSlot.transform.childCount; i++) {
			GameObject gun = GunSlot.transform.GetChild(i).gameObject;
			if(gun.name == omw){
				gun.SetActive(true);
				for (int j = 0; j < gun.transform.GetChild(0).childCount; j++) {
					PlayerGun comp = gun.transform.GetChild(0).GetChild(j).gameObject.GetComponent<PlayerGun>();
					if(comp!=null){
						comp.m_bullletpersecond = _speed;
					}
				}
				//setup speed
				isFindWeapon = true;
				if(ShotImmediated){
					SetGunShooting(gun,true);
				}
				
			}
			else{
				gun.SetActive(false);
				
			}
		}
		if(isFindWeapon)
			return;
		AddGunCustom(_Collection,_Level,      _speed,ShotImmediated,soundeffect);
	}
	private void AddGunCustom(int _Collection ,int _Level, float _speed ,bool ShotImmediate,bool soundeffect){
		string prefabname = string.Empty;
		if(_Collection!=-1)
			prefabname = "Collection"+_Collection+"/Gun/Upgrade"+GetGunUpdateLevel(_Level);
		GameObject prefab;
		if(prefabname!=string.Empty){
			prefab = Resources.Load<GameObject>("Players/PlayerWeapon/"+prefabname);
		}
		else{
			prefab = Resources.Load<GameObject>("Players/PlayerWeapon/Default");
		}
		GameObject _gun = Instantiate(prefab,GunSlot.transform.position,prefab.transform.rotation) as GameObject;
		_gun.transform.parent = GunSlot.transform;
		_gun.transform.localScale = new Vector3(1,1,1);
		if(_Collection!=-1)
			_gun.name = "Collection"+_Collection+"Upgrade"+GetGunUpdateLevel(_Level);
		else
			_gun.name = "Default";
		
		// The given rate replaces the player's fire-rate stats; damage still comes from the
		// player's totals.
		float speed = _speed;
		int totaldamage = GameInstance.mainPlayerInfo.GetTotalFireDamage()+GameInstance.mainPlayerInfo.GetFixDamage();
		for (int i = 0; i < _gun.transform.GetChild(0).childCount; i++) {
			PlayerGun comp = _gun.transform.GetChild(0).GetChild(i).gameObject.GetComponent<PlayerGun>();
			comp.Init(ShotImmediate);
			comp.m_damage = totaldamage;
			comp.m_bullletpersecond = speed;
			comp.InitBullets();
			comp.SetHaveSoundEffect(i==0? soundeffect:false);
		}
	}



	/// <summary>
	/// Expects the same layout as AddGun, with guns under the first child, and each gun must have a
	/// PlayerGun component.
	/// </summary>
	public void SetGunShooting(GameObject gun,bool isShoot){
		for (int j = 0; j < gun.transform.GetChild(0).childCount; j++) {
			PlayerGun comp = gun.transform.GetChild(0).GetChild(j).gameObject.GetComponent<PlayerGun>();
			comp.setIsShoot(isShoot);
		}
	}
	public void SetGunShooting(int _Collection,int _Level, bool isShoot){
		string omw = "Default"; 
		if(_Collection!=-1){
			// Uses the same naming as InitGun, so collection -1 targets Default.
			omw = "Collection"+_Collection+"Upgrade"+GetGunUpdateLevel(_Level);
		}
		for (int i = 0; i < GunSlot.transform.childCount; i++) {
			GameObject gun = GunSlot.transform.GetChild(i).gameObject;
			if(gun.name == omw){
				gun.SetActive(true);
				SetGunShooting(gun,isShoot);
			}
			else{
				gun.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Maps a level to a prefab tier: 1-3 gives 1, 4-7 gives 2, 8-11 gives 3 and 12-20 gives 4.
	/// Zero, negative values and anything above 20 fall back to 1.
	/// </summary>
	public int GetGunUpdateLevel(int level){
		if(level<=3)
			return 1;
		else if(level<=7)
			return 2;
		else if(level<=11)
			return 3;
		else if(level<=20)
			return 4;
		else return 1;

	}
	/// <summary>
	/// Uses the same tier mapping as guns, applied to wing names and prefab paths.
	/// </summary>
	public int GetMissleUpdateLevel(int level){
		if(level<=3)
			return 1;
		else if(level<=7)
			return 2;
		else if(level<=11)
			return 3;
		else if(level<=20)
			return 4;
		else return 1;
	}
}
