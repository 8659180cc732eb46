/*
 * Keeps achievement progress decoded from an FBDecode binary and answers per-id queries by a
 * linear search of that array, accepting only ids 0 to 38. increaseAchi sends one unit of progress
 * to the server unless the local entry is maxed, and it leaves local counts unchanged.
 * AchievementTracking holds per-battle counters, and AchievementConsts stores rewards by id and
 * level.
 */
using System.Net.Sockets;

public class Achievements
{
    /// <summary>
    /// Starts empty, so lookups made before LoadData return their defaults.
    /// </summary>
    public AchievementObj[] achiList = new AchievementObj[0];

    public Achievements()
    {
    }

    public Achievements(byte[] bin)
    {
        LoadData(bin);
    }

    /// <summary>
    /// Field 0 is the entry count, and fields 1 to count each hold a nested binary with id, level,
    /// current and total in fields 0 to 3. A null or undecodable binary, or a count of zero or
    /// less, leaves the previous list in place.
    /// </summary>
    public void LoadData(byte[] bin)
    {
        if (bin == null) { Utils.LogError("Achievements binary null!"); return; }

        FBDecode fd = new FBDecode();
        if (fd.decode(bin))
        {
            int count = fd.getInt(0);
            if (count <= 0) { return; }

            achiList = new AchievementObj[count];
            FBDecode tfd = new FBDecode();
            for (int i = 0; i < count; i++)
            {
                tfd.Clear();
                // A slot whose nested decode fails keeps the default struct, with every field
                // zero.
                if (tfd.decode(fd.getBinary(1 + i)))
                {
                    AchievementObj aO = new AchievementObj();
                    aO.id = tfd.getInt(0);
                    aO.level = tfd.getInt(1);
                    aO.crtQuantity = tfd.getInt(2);
                    aO.totalQuantity = tfd.getInt(3);
                    achiList[i] = aO;
                }
                else Utils.LogError("Can't load achievement idx " + i);
            }
        }
        else Utils.LogError("Can't load achievements binary!");
    }

    /// <summary>
    /// An id with no local entry is still sent.
    /// </summary>
    public void increaseAchi(int achiId)
    {
        if (achiId < 0 || achiId >= 39) return;

        foreach (AchievementObj aO in achiList)
        {
            if (aO.id == achiId && aO.isMax()) return;// Check if max
        }

        GameInstance.httpInst.SendUpdateAchievement(achiId, 1);


        return;
    }

    public int getLevelOfAchi(int achiId)
    {
        if (achiId < 0 || achiId >= 39) return 0;

        foreach (AchievementObj aO in achiList)
        {
            if (aO.id == achiId) return aO.level;
        }
        return 0;
    }

    public int getCurrentItemOfAchi(int achiId)
    {
        if (achiId < 0 || achiId >= 39) return 0;

        foreach (AchievementObj aO in achiList)
        {
            if (aO.id == achiId) return aO.crtQuantity;
        }
        return 0;
    }

    public int getTotalItemOfAchi(int achiId)
    {
        if (achiId < 0 || achiId >= 39) return 0;

        foreach (AchievementObj aO in achiList)
        {
            if (aO.id == achiId) return aO.totalQuantity;
        }
        return 0;
    }

    /// <summary>
    /// Current 7, total 10 and record 3 give 10, so the result is true. An entry that is full at
    /// level 3 or above, or an id with no entry, gives false.
    /// </summary>
    public bool isEnoughQuantity(int achiId, int currentQuantityRecord)
    {
        if (achiId < 0 || achiId >= 39) return false;

        foreach (AchievementObj aO in achiList)
        {
            if (aO.id == achiId)
            {
                if (aO.crtQuantity >= aO.totalQuantity && aO.level >= 3) return false;
                else if (aO.crtQuantity + currentQuantityRecord >= aO.totalQuantity) return true;
            }
        }
        return false;
    }
}

public struct AchievementObj
{
    public int id;
    public int level;
    public int crtQuantity;
    public int totalQuantity;
    /// <summary>
    /// Maxed only at exactly level 3 with current equal to total.
    /// </summary>
    public bool isMax()
    {
        return level == 3 && crtQuantity == totalQuantity;
    }
}

/// <summary>
/// ResetAllBattleVar resets only the struct copy it is called on.
/// </summary>
public struct AchievementTracking
{
    public bool battleVar_isExplodeTurret;
    public bool battleVar_isExplodeSomeone;
    public bool battleVar_isPlayerDie;
    public bool battleVar_isRestartBattle;
    public int battleVar_greenPlanesTakedownCounter;
    public int battleVar_turretTakedownCounter;
    public int battleVar_activeElectricCounter;
    public int battleVar_activeNuclearCounter;
    public int battleVar_activeRainOfFireCounter;
    public int battleVar_criticalCounter;
    public int battleVar_earthWormKilledCounter;
    public int battleVar_starCollected;
    public int battleVar_containerDetroyCounter;

    public void ResetAllBattleVar()
    {
        battleVar_isExplodeTurret = false;
        battleVar_isExplodeSomeone = false;
        battleVar_isPlayerDie = false;
        battleVar_isRestartBattle = false;
        battleVar_greenPlanesTakedownCounter = 0;
        battleVar_turretTakedownCounter = 0;
        battleVar_activeElectricCounter = 0;
        battleVar_activeNuclearCounter = 0;
        battleVar_activeRainOfFireCounter = 0;
        battleVar_criticalCounter = 0;
        battleVar_earthWormKilledCounter = 0;
        battleVar_starCollected = 0;
        battleVar_containerDetroyCounter = 0;
    }
}

public class AchievementConsts
{
    public RewardLevelUp[][] rewards;

    public AchievementConsts()
    {
        // Slots stay null until AddRewards fills them, so GetRewards returns null for unset pairs.
        rewards = new RewardLevelUp[39][];

        for (int i = 0; i < 39; ++i)
        {
            rewards[i] = new RewardLevelUp[3];
            for (int j = 0; j < 3; j++)
            {
                rewards[i][j] = null;
            }
        }
    }

    /// <summary>
    /// Levels are 1-based, so levels 1 to 3 map to slots 0 to 2. A level of 0 or above 3, or an id
    /// outside 0 to 38, throws IndexOutOfRangeException.
    /// </summary>
    public void AddRewards(int id, int level, RewardLevelUp rws)
    {
        rewards[id][level - 1] = rws;
    }

    public RewardLevelUp GetRewards(int id, int level)
    {
        return rewards[id][level - 1];
    }

}
