/*
 * Box that sinks at half of Physics.gravity per second while above y 20, loses HP to hits, and at
 * zero HP plays an effect, grants its ComboData reward and deactivates.
 */
using UnityEngine;
using LitJson;

public class ComboBox : MonoBehaviour {	
	ComboData mydata;
	public int BaseHP;
	int CurrentHP;

	public void Init()
	{
		// Init must run before any hit, since CurrentHP otherwise starts at 0 and the first hit
		// pays out the reward.
		CurrentHP = BaseHP;
	}

	public void SetComboReward(ComboData data)
	{
		mydata = data;
	}

	void Update()
	{
		if (transform.position.y > 20)
		{
			transform.Translate(Physics.gravity*Time.deltaTime/2);
		}
	}

	public void DecreaseHP(MakeDamageInfo ifo)
	{
		if(IGMMng.Instance != null)
		{
			IGMMng.Instance.ShowDamage(gameObject.transform, ifo.damage, ifo.damagetype);
		}
		CurrentHP -= ifo.damage;
		if (CurrentHP <= 0)
		{
			Explosion.Play((int)enumExplosionType.COMBO_EFFECT, transform.position);
			
			ComboSystem.GiveComboReward(mydata, transform.position);
			gameObject.SetActive(false);
		}
	}
}
