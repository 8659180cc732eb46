using UnityEngine;
using System;

/// <summary>
/// A single gun barrel and the bullet it fires; the hidden fields are runtime state.
/// </summary>
[System.Serializable]
public class BarrelInfo
{
	public Transform	pProjective;			// bullet
	public int			iBulletID;
	[HideInInspector]
	public bool			isBarrelActive;			// Trang thai hoat dong cua nong sung
	[HideInInspector]
	public float		timeShoot;				// Thoi gian ban boi barrel

	
	public BarrelInfo()
	{
		
	}
}

/// <summary>
/// Firing parameters for one weapon; the hidden fields are filled at runtime, not in the Inspector.
/// </summary>
[System.Serializable]
public class WeaponInfo
{
	public BarrelInfo[]				allBarrels;						//danh sach nong sung
	public GameObject				barrelLauncher;
	
	[HideInInspector]
	public int						totalBulletPerDt;				//tong so dan trong 1 lan ban
	
	[HideInInspector]
	public float					bulletByBulletDt;				//thoi gian giua ban
	
	[HideInInspector]
	public float					spawnBySpawnDt;					//thoi gian giua luot ban
	
	[HideInInspector]
	public float 					bulletSpeed;					//toc do bay cua dan

	[HideInInspector]
	public float 					bulletDamage;					//sat thuong cua deo dan
	
	[HideInInspector]
	public float					specialDamage;					//sat thung dac biet dinh kem voi dan
	
	[HideInInspector]
	public float					damageDuration;					// thoi gian tien damage
	
	[HideInInspector]
	public float					waitingtime;					// giua luc cho dem bao lau
	
	[HideInInspector]
	public float					traprange;						// tam ban
	
	[HideInInspector]
	public float					barreldelay;
	
									
	public WeaponInfo ()
	{

	}
}

/// <summary>
/// An extra weapon with its own rotation and activation delay; rocket holds homing options when
/// used.
/// </summary>
[System.Serializable]
public class SubWeapon
{
	public WeaponInfo weapon;
	
	// Rocket
	[HideInInspector]
	public RocketOption rocket;
	
	public string name;
	public float activedelay;
	
	public TurretRotateType WeaponRotateType;
	public float RotateSpeed;

	// #variable: 	su dung gia tri nay de kiem tra xem thoi gian can de active vu khi nay
	[HideInInspector]
	public float activetime;
	
	public SubWeapon ()
	{
		
	}
}

/// <summary>
/// Homing rocket tuning values, set at runtime.
/// </summary>
[System.Serializable]
public class RocketOption
{
	[HideInInspector]
	public float Accuration;
	
	[HideInInspector]
	public float TargetTime;
	
	[HideInInspector]
	public float Acceleration;
	
	[HideInInspector]
	public float StartSpeed;
	
	public RocketOption ()
	{
		
	}
}
