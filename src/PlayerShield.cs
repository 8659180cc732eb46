/*
 * Keeps a player shield that lasts either for a time or for a count of hits, chosen by SetInfo.
 * While active it makes most Aircraft it touches explode, holds its rotation at identity every
 * frame, and deactivates its object once the time or armor runs out. Armor changes are copied into
 * skill 7 of the main player's skill manager.
 */
using UnityEngine;

public class PlayerShield : MonoBehaviour {

	public const int SHIELD_TYPE_TIME_LIFE = 0;
	public const int SHIELD_TYPE_TAKE_DAMAGE = 1;
	
	Vector3 screenPoint;
	Vector3 offset;
	
	float timeToStop;
	
	[HideInInspector]
	public int ShieldType = 0;
	float Value;
	float CurrentShieldArmor;
	
	public void SetInfo(int type, float value)
	{
		ShieldType = type;
		Value = value;
		if(ShieldType == SHIELD_TYPE_TIME_LIFE)
		{
			// E.g. a value of 5 set at time 10 lasts until time 15.
			timeToStop = Time.time + Value;
		}
		if(ShieldType == SHIELD_TYPE_TAKE_DAMAGE)
		{
			CurrentShieldArmor = Value;
		}
	}
	
	void Update()
	{
		AutoAdjustRotate();
		UpdateShieldAvailable();
	}
	
	void UpdateShieldAvailable()
	{
		if(ShieldType == SHIELD_TYPE_TIME_LIFE && timeToStop < Time.time)
		{
			gameObject.SetActive(false);
		}
		if(ShieldType == SHIELD_TYPE_TAKE_DAMAGE && CurrentShieldArmor <= 0)
		{
			gameObject.SetActive(false);
		}
	}
	
	public void DecreaseArmor()
	{
		PlayerSkillManager skillManager = GameInstance.mainPlayer.GetComponent<PlayerSkillManager>();
		bool isActive = skillManager.IsActive(1);
		// No armor is lost while skill 1 is active.
		if(isActive)
		{
			return;
		}
		CurrentShieldArmor--;
		skillManager.UpdateSkillValue(7,CurrentShieldArmor);
	}	
	
	void OnTriggerEnter(Collider other) {
		
		TestAircraft enemy = other.GetComponent<TestAircraft>();
		
		// Mini-bosses neither explode nor cost armor.
		if(enemy != null && enemy.isMiniBoss)
		{
			return; 
		}
		
		DestroyAllEnemy(other);
		if(ShieldType == SHIELD_TYPE_TAKE_DAMAGE && other.CompareTag("Aircraft"))
		{
			CurrentShieldArmor--;
			PlayerSkillManager skillManager = GameInstance.mainPlayer.GetComponent<PlayerSkillManager>();
			skillManager.UpdateSkillValue(7,CurrentShieldArmor);
		}
	}
	
	void DestroyAllEnemy(Collider other)
	{
		if(other.CompareTag("Aircraft")) 
		{
			other.SendMessage("ExplosionImmediately",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void AutoAdjustRotate()
	{
		transform.rotation = Quaternion.identity;
	}
}
