/*
 * Serializable turret settings held by a MonoBehaviour: a weapon phase set and a rotation
 * behaviour. Each has a Set that deep-copies another instance, and null source members are
 * skipped.
 */
using UnityEngine;
using System;

public class TurretBehavior : MonoBehaviour
{
	public TurretBehaviorData _Data;
}



[System.Serializable]
public class TurretBehaviorData
{
	public DefaultWeaponInfo _Weapon;
	public RotationBehavior _Rotation;
	
	[HideInInspector]
	public bool
		isTrust;
	
	public void Set (TurretBehaviorData des)
	{
		if (des._Weapon != null) {
			_Weapon = new DefaultWeaponInfo ();
			_Weapon.Set (des._Weapon);
		}
		
		if (des._Rotation != null) {
			_Rotation = new RotationBehavior ();
			_Rotation.Set (des._Rotation);
		}
		
		// Set after every copy, even when both source members are null.
		isTrust = true;
	}
}


[Serializable]
public class RotationBehavior
{
	public enum Type
	{
		Follow,
		Phase,
		/// <summary>
		/// These aliases share Follow's value 0, so they compare equal to Follow and to each other.
		/// </summary>
		Trust = Follow,
		Player = Follow,
	}
	
	public Type _Type;
	public RotationPhase[] Phases;
	
	public bool Loop;
	public float SkipRotateTime;
	
	
	public void Set (RotationBehavior des)
	{
		Loop = des.Loop;
		_Type = des._Type;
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




/// <summary>
/// One rotation segment. Set copies its three values.
/// </summary>
[System.Serializable]
public class RotationPhase
{
	public float Duration;
	public float From_Y;
	public float To_Y;
	
	public void Set (RotationPhase des)
	{
		Duration = des.Duration;
		From_Y = des.From_Y;
		To_Y = des.To_Y;
	}
}
