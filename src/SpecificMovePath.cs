/*
 * Defines a movement path as the world positions of a GameObject's children plus a PathData block
 * of speeds, acceleration phases, formation and weapon settings. PathData.Set copies plain values
 * directly. The phase array goes into a new array, and the formation and weapon go into new
 * objects.
 */
using System;
using UnityEngine;

public class SpecificMovePath : MonoBehaviour {
	public PathData _PathData;

	public Vector3[] GetPath()
	{
		// Points follow child order, so reordering children in the hierarchy changes the route.
		Vector3[] ret = new Vector3[transform.childCount];
		for(int i = 0; i < transform.childCount; ++i)
		{
			ret[i] = new Vector3(transform.GetChild(i).position.x, transform.GetChild(i).position.y, transform.GetChild(i).position.z);
		}
		return ret;
	}
}

[System.Serializable]
public class PathData
{
	public float _Z;
	public float OriginalSpeed;
	public float MaxSpeed;
	public float MinSpeed;
	public MovePhase[] Phases;
	public Formation _Formation;
	public AircraftWeaponInfo _Weapon;
    /// <summary>
    /// Hidden from the inspector; Set derives its value from OriginalSpeed.
    /// </summary>
    [HideInInspector]
    public bool isTrust;

    public void Set(PathData des)
    {
        _Z = des._Z;
        OriginalSpeed = des.OriginalSpeed;
        MaxSpeed = des.MaxSpeed;
        MinSpeed = des.MinSpeed;

        // A null source array leaves this object's Phases unchanged, and the same holds for the
        // formation and weapon below.
        if (des.Phases != null)
        {
            Phases = new MovePhase[des.Phases.Length];
            // MovePhase is a class, so the new array still refers to the same phase objects as the
            // source.
            Array.Copy(des.Phases, Phases, des.Phases.Length);
        }

        if (des._Formation != null)
        {
            _Formation = new Formation();
            _Formation._Format = des._Formation._Format;
            _Formation.Number = des._Formation.Number;
            _Formation.UseFormation = des._Formation.UseFormation;
            _Formation.Scale = des._Formation.Scale;
        }

        if (des._Weapon != null)
        {
            _Weapon = new AircraftWeaponInfo();
            _Weapon.Set(des._Weapon);
        }

        // Any OriginalSpeed other than exactly 0, including a negative value, sets isTrust.
        if (OriginalSpeed != 0)
        {
            isTrust = true;
        }
        else
        {
            isTrust = false;
        }
    }

    /// <summary>
    /// Returns null when no weapon info is set; otherwise the lookup by index is done by
    /// AircraftWeaponInfo.
    /// </summary>
    public DefaultWeaponInfo GetWeaponInfo(int index)
    {
        if (_Weapon != null)
        {
            return _Weapon.GetWeaponInfo(index);
        }
        return null;
    }
}

[System.Serializable]
public class MovePhase
{
    public float PhaseTime;
    public float Acceleration;
}
