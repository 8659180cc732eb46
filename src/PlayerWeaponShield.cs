/*
 * Drives a passive shield either on a timer or on demand after a cooldown. Init registers this
 * component with the player script and starts the cooldown. In ManualByTime mode, Update raises
 * the player's shield each time the cooldown lapses; in ActiveByHit mode, callers ask
 * CanUsePassive.
 */
using UnityEngine;
public class PlayerWeaponShield : PlayerPassiveWeapon {
	public enum ShieldSkillType
	{
		ManualByTime = 0,
		ActiveByHit = 1//this type must score hit to active shield
	}

	public ShieldSkillType Type;
	public int ShieldActiveDuration = 2;
	public float SkillReloadTime = 10;
	private float nexttimeuseskill;
	public override void Init(float damageratio = 0,bool isShoot = false,bool isShootNow = false){
		base.Init(damageratio,isShoot,isShootNow);
		Debug.Log("testsetsetete "+damageratio);
		// The incoming value is used as the cooldown in seconds and overwrites the inspector
		// value.
		SkillReloadTime = damageratio;
		nexttimeuseskill = Time.time+SkillReloadTime;

		if(GameInstance.mainPlayer!=null){
			GameInstance.playerscript.SetPassiveShield(this);
		}
	}
	void Update(){
		if(!isActive)
			return;
		if(Type==ShieldSkillType.ManualByTime)
			UpdateActiveShieldByTime();
	}
	private void UpdateActiveShieldByTime(){
		if(GameInstance.mainPlayer==null)
			return;
		if(Time.time>nexttimeuseskill ){
			GameInstance.playerscript.ActiveShield(0,ShieldActiveDuration);
			// The cooldown restarts when the shield is raised, so shield time and reload overlap.
			nexttimeuseskill = Time.time+SkillReloadTime;
		}
	}
	public bool CanUsePassive(){
		if(!isActive)
			return false;
		if(Type!=ShieldSkillType.ActiveByHit)
			return false;
		if(Time.time>nexttimeuseskill){
			// A true answer restarts the cooldown, so a second call within it returns false.
			nexttimeuseskill = Time.time+SkillReloadTime;
			return true;
		}
		return false;
	}
}
