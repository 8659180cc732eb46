/*
 * Holds per-aircraft AI tuning as serializable data: a component carries an AircraftAIData, which
 * can hold chase settings, evade settings, or both. The evade settings hold one range per
 * difficulty level. Each Set method copies from a source into new objects, so a spawned aircraft
 * gets its own instances instead of sharing the source's.
 */
using System;
using UnityEngine;

public class AircraftAI : MonoBehaviour
{
    public AircraftAIData Data;
}

[System.Serializable]
public class AircraftAIData
{
    public AI_Chaser Chaser;
    public AI_Evader Evader;

    /// <summary>
    /// Copies only the parts that are present in des. A null Chaser or Evader in des leaves this
    /// object's current value as it is; it does not clear it.
    /// </summary>
    public void Set(AircraftAIData des)
    {
        if (des.Chaser != null)
        {
            Chaser = new AI_Chaser();
            Chaser.Set(des.Chaser);
        }

        if (des.Evader != null)
        {
            Evader = new AI_Evader();
            Evader.Set(des.Evader);
        }
    }

}


//describes chasing behaviour
[System.Serializable]
public class AI_Chaser
{
    public float T;
    public float Speed;
    public bool IsUse;

    public void Set(AI_Chaser des)
    {
        T = des.T;
        Speed = des.Speed;
        IsUse = des.IsUse;
    }
}


// describes evading behaviour
[System.Serializable]
public class AI_Evader
{
    public float Speed;
    public bool IsUse;
    public EvaderRange _Easy;
    public EvaderRange _Normal;
    public EvaderRange _Hard;
    public EvaderRange _Nightmare;

    public void Set(AI_Evader des)
    {
        Speed = des.Speed;
        IsUse = des.IsUse;

        if (des._Easy != null) _Easy = new EvaderRange(des._Easy);
        if (des._Normal != null) _Normal = new EvaderRange(des._Normal);
        if (des._Hard != null) _Hard = new EvaderRange(des._Hard);
        if (des._Nightmare != null) _Nightmare = new EvaderRange(des._Nightmare);
    }
}

[System.Serializable]
public class EvaderRange
{
    public float Begin;
    /// <summary>
    /// End defaults to 1 and Begin to 0, so an unedited range spans 0 to 1.
    /// </summary>
    public float End = 1f;

    public EvaderRange(EvaderRange des)
    {
        Begin = des.Begin;
        End = des.End;
    }
}
