using System.Collections.Generic;

/// <summary>
/// A boss's row from BossInfoLibs and its weapon rows from WeaponBossLibs (those whose
/// bossWeaponID is the boss's weaponID); weapon rows are found by the name of the node that holds
/// the weapon, which is their location.
/// </summary>
public class BossData
{
	public BossBasicInfo info;
	private List<WeaponBossBasicInfo> weapons;

	public BossData(string name, BossInfoLibs bossLib, WeaponBossLibs weaponLib)
	{
		info = bossLib.GetBossBasicInfo(name);
		weapons = (info != null) ? weaponLib.GetWeapons(info.weaponID) : new List<WeaponBossBasicInfo>();
	}

	/// <summary>
	/// Null when no weapon row has this location.
	/// </summary>
	public WeaponBossBasicInfo GetWeaponNameByLocation(string location)
	{
		for (int i = 0; i < weapons.Count; i++)
		{
			if (string.Compare(weapons[i].location, location) == 0)
			{
				return weapons[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 0 when no weapon row has this location.
	/// </summary>
	public int GetActiveIDFromLocation(string location)
	{
		WeaponBossBasicInfo weapon = GetWeaponNameByLocation(location);
		return (weapon != null) ? weapon.activeID : 0;
	}

	/// <summary>
	/// The weaponID of the index-th weapon row, the rows being in the order of the boss's nodes;
	/// past the last row the node index itself.
	/// </summary>
	public int GetNodeBossID(int index)
	{
		return (index < weapons.Count) ? weapons[index].weaponID : index;
	}
}
