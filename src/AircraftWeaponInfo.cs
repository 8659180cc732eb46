/*
 * Serializable weapon configuration for aircraft. Each class has a Set that deep-copies another
 * instance. Arrays are reallocated to the source's length, null source elements stay null, and a
 * null source member leaves the current one unchanged. GetWeaponInfo resolves the phase set for an
 * aircraft id by checking the Special entries in order and falling back to Default.
 */
using UnityEngine;

[System.Serializable]
public class AircraftWeaponInfo
{
	public enum ShootType
	{
		NoTarget,
		FollowTarget,
		Phases,
	}
	
	public ShootType _ShootType;
	
	public float BarrelDelay;
	
	public DefaultWeaponInfo Default;
	public SpecialWeaponInfo[] Special;
	
	public AircraftWeaponRotation RotationPhases;
	
	
	public AircraftWeaponInfo ()
	{
	}
	
	/// <summary>
	/// Value fields are copied directly and each reference member is rebuilt through its own Set,
	/// so later edits to des do not reach this object's nested data.
	/// </summary>
	public void Set (AircraftWeaponInfo des)
	{
		_ShootType = des._ShootType;
		BarrelDelay = des.BarrelDelay;
		
		if (des.Default != null) {
			Default = new DefaultWeaponInfo ();
			Default.Set (des.Default);
		}
		
		if (des.Special != null) {
			Special = new SpecialWeaponInfo[des.Special.Length];
			for (int i=0; i<des.Special.Length; i++) {
				if (des.Special [i] != null) {
					Special [i] = new SpecialWeaponInfo ();
					Special [i].Set (des.Special [i]);
				}
			}
		}
		
		if (des.RotationPhases != null) {
			RotationPhases = new AircraftWeaponRotation ();
			RotationPhases.Set (des.RotationPhases);
		}
		
		
	}
	
	
	/// <summary>
	/// The first match wins: with Special entries listing ids {1,2} and {2}, index 2 returns the
	/// first entry's phases. Default is returned when Special is null or no entry lists the id. A
	/// matching entry whose Phases is null is skipped, because null is read as no match.
	/// </summary>
	public DefaultWeaponInfo GetWeaponInfo (int index)
	{
		DefaultWeaponInfo r = null;
		if (Special != null) {
			for (int i=0; i<Special.Length; i++) {
				if (Special [i] != null) {
					r = Special [i].GetWeaponInfo (index);
					if (r != null)
						return r;
				}
			}
		}
		return Default;
		
	}
	
	
}


[System.Serializable]
public class AircraftWeaponRotation
{
	public RotationPhase[] Phases;
	
	public bool Loop;
	public float SkipRotateTime;
	
	public AircraftWeaponRotation ()
	{
	}
	
	public void Set (AircraftWeaponRotation des)
	{
		Loop = des.Loop;
		SkipRotateTime = des.SkipRotateTime;
		
		if (des.Phases != null) {
			Phases = new RotationPhase[des.Phases.Length];
			for (int i=0; i<des.Phases.Length; i++) {
				if (des.Phases [i] != null) {
					Phases [i] = new RotationPhase ();
					Phases [i].Set (des.Phases [i]);
				}
			}
		}
		
	}
}



[System.Serializable]
public class DefaultWeaponInfo
{
	public WeaponPhase[] Phases;
	
	public DefaultWeaponInfo ()
	{
	}
	
	public void Set (DefaultWeaponInfo des)
	{
		if (des.Phases != null) {
			Phases = new WeaponPhase[des.Phases.Length];
			for (int i=0; i<des.Phases.Length; i++) {
				if (des.Phases [i] != null) {
					Phases [i] = new WeaponPhase ();
					Phases [i].Set (des.Phases [i]);
				}
			}
		}
		
	}
}

[System.Serializable]
public class SpecialWeaponInfo
{
	public int[] AircraftId;
	public DefaultWeaponInfo Phases;
	
	public SpecialWeaponInfo ()
	{
	}
	
	public void Set (SpecialWeaponInfo des)
	{
		if (des.AircraftId != null) {
			AircraftId = new int[des.AircraftId.Length];
			// Array.Copy gives this instance its own id array rather than sharing the source's.
			System.Array.Copy (des.AircraftId, AircraftId, des.AircraftId.Length);
		}
		
		if (des.Phases != null) {
			Phases = new DefaultWeaponInfo ();
			Phases.Set (des.Phases);
		}
	}
	
	/// <summary>
	/// Returns Phases when index appears anywhere in AircraftId, otherwise null. A null id list
	/// never matches.
	/// </summary>
	public DefaultWeaponInfo GetWeaponInfo (int index)
	{
		if (AircraftId == null)
			return null;
		for (int i=0; i<AircraftId.Length; i++) {
			if (index == AircraftId [i])
				return Phases;
		}
		return null;
	}
	
}

[System.Serializable]
public class WeaponPhase
{
	public float PhaseTime;
	public WeaponDefine WeaponInfo;
	
	public WeaponPhase ()
	{
	}
	
	public void Set (WeaponPhase des)
	{
		PhaseTime = des.PhaseTime;
		if (des.WeaponInfo != null) {
			WeaponInfo = new WeaponDefine ();
			WeaponInfo.Set (des.WeaponInfo);
		}
		
	}
	
	
}


[System.Serializable]
public class WeaponDefine
{
	
	public int NumberBulletPerDT;
	public float BulletByBullet;
	public float SpawnBySpawn;
	public float BulletSpeed;
	
	public WeaponDefine ()
	{
	}
	
	public void Set (WeaponDefine des)
	{
		NumberBulletPerDT = des.NumberBulletPerDT;
		BulletByBullet = des.BulletByBullet;
		SpawnBySpawn = des.SpawnBySpawn;
		BulletSpeed = des.BulletSpeed;
	}
}
