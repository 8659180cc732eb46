/*
 * Moves a Unity boss along world z while movement is enabled, switches effect objects from the
 * inherited bossEffect array, and exposes setters for HP, activity and HP-bar flags. PlayEffect
 * only walks the INVI and SHOW slots, switching off whichever of the two is not requested.
 */
using UnityEngine;

public class BossMask_03 : Boss
{
	public enum BOSSEFFECT
	{
		NONEFFECT = -2,
		END = -1,
		START = 0,
		LOADBULLET = 1,
		SHOOT = 2,
		LOADELECTRIC = 3,
		INVI = 4,
		SHOW,
		BULLETF3 = 6
	}

	public GameObject[] meshBoss;

	public override void InitElemLate()
	{
		starDrop = 0;
	}

	public override void UpdateMove()
	{
		if(isActiveMove)
		{
			Vector3 pos = this.transform.position;
			// Speed is in units per second: at moveSpeed 2 and a 0.5 s frame, z grows by 1.
			pos.z += Time.deltaTime * moveSpeed;
			this.transform.position = pos;
		}
	}


	public void PlayEffect(int id, bool value = true)
	{
		// Only indices 4 and 5 are visited, so any other id switches both off and plays nothing.
		for (int i = (int)BOSSEFFECT.INVI; i <= (int)BOSSEFFECT.SHOW; ++i)
		{
			if (i == id)
				PlayEffectOnly(id, value);
			else
				SetActive(bossEffect[i], false);
		}
	}

	public void PlayEffectOnly(int id, bool value)
	{
		if (value)
		{
			SetActive(bossEffect[id], true);
			bossEffect[id].particleSystem.Play();
		}
		else
		{
			SetActive(bossEffect[id], false);
		}
	}

	public void SetDrawHPBar(bool value)
	{
		drawHPBar = value;
	}
	public bool GetDrawHPBar()
	{
		return drawHPBar;
	}

	//Set colider boss
	public void SetColiderBoss()
	{
		SphereCollider col = gameObject.AddComponent<SphereCollider>() as SphereCollider;

		// The sphere collider is added first, so it already exists when InitColliderInfo runs.
		InitColliderInfo();
	}

	//Set mesh boss
	public void SetMeshBoss(bool value)
	{
		for (int i = 0; i < meshBoss.Length; i ++)
		{
			// Each entry needs a MeshRenderer, or GetComponent returns null here.
			meshBoss[i].GetComponent<MeshRenderer>().enabled = value;
		}
	}
	public void SetActiveMove(bool value)
	{
		isActiveMove = value;
	}
	public void SetActiveBoss(bool value)
	{
		isBossActived = value;
	}
	public void SetDecreaseHP(bool value)
	{
		Utils.CLog("ohyeah");
		isDecreaseHP = value;
	}
	public void SetCtrHP(int value)
	{
		crtHP = value;
	}
	public void SetBaseHP(int value)
	{
		baseHP = value;
	}
	void SetActive(GameObject obj, bool value)
	{
		// SetActive is called only when the state actually changes.
		if (obj.activeSelf != value)
		{
			obj.SetActive(value);
		}
	}
}
