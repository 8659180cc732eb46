/*
 * Holds three integers, activeID, nodeBossID and nodeBossIndex, behind plain getters and setters,
 * alongside a Boss transform and a wpAnim animator array set in the inspector. Nothing in this
 * class acts on them.
 */
using UnityEngine;

public class WeaponBossNode : MonoBehaviour {

    public Transform Boss;
    public Animator[] wpAnim;

    private int activeID;
    private int nodeBossID;
    private int nodeBossIndex;

    public void SetActiveID(int value)
    {
        activeID = value;
    }

    public int GetActiveID()
    { 
        return activeID;
    }

    public void SetNodeBossID(int value)
    {
        nodeBossID = value;
    }

    public int GetNodeBossID()
    {
        return nodeBossID;
    }

    public void SetNodeBossIndex(int value)
    {
        nodeBossIndex = value;
    }

    public int GetNodeBossIndex()
    {
        return nodeBossIndex;
    }

}
