/*
 * Keeps one static registry of enemy GameObjects, shared by all callers, with a parallel flag per
 * entry that marks it as already claimed as a target. Callers add and remove objects through
 * AddToList and RemoveToList. The broadcast methods send a message to every live entry. The target
 * queries pick live entries and set their flags, so repeated queries spread across different
 * enemies until ResetCheckList clears every flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivedEnemy {
	public const int FIND_TARGET_OPTION_DEFAULT = 0;
	public const int FIND_TARGET_OPTION_FREE_ONE = 1;
	public const int FIND_TARGET_OPTION_NEAREST = 2;
	public const int FIND_TARGET_OPTION_FOR_MISSLE = 3;

	/// <summary>
	/// listtarget and listtargetcheck are indexed together, so every add or remove must touch both
	/// lists to keep the same length.
	/// </summary>
	static List<GameObject> listtarget=new List<GameObject>();
	static List<bool> listtargetcheck=new List<bool>();

	public static void AddToList(GameObject target)
	{
		if (isInList (target))
			return;

		listtarget.Add (target);
		listtargetcheck.Add (false);
	}

	public static void RemoveToList(GameObject target)
	{
		for (int i=0; i < listtarget.Count; i++) {
			if(target == listtarget[i])
			{
				listtarget.RemoveAt(i);
				listtargetcheck.RemoveAt(i);
				// Stepping back re-checks the slot that the removal shifted down, so no following
				// entry is skipped.
				i--;
			}
				}
	}

	public static bool isInList(GameObject target)
	{
		for (int i=0; i < listtarget.Count; i++) {
						if (target == listtarget [i])
								return true;
				}
		return false;
	}

	public static void MakeDamageAllEnemy(int damage)
	{
		for (int i=0; i < listtarget.Count; i++) {
						// Unity's == treats destroyed objects as null, so destroyed entries are
						// skipped here but stay in the list.
						if (listtarget [i] != null && listtarget [i].activeSelf) {
								MakeDamageInfo damageInfo = new MakeDamageInfo ();
								damageInfo.damage = damage;
								damageInfo.position = listtarget [i].transform.position;

								listtarget [i].SendMessage ("DecreaseHP", damageInfo);	
						}
				}
	}

	public static void KillAllEnemy()
	{
		for (int i=0; i < listtarget.Count; i++) {
						if (listtarget [i] != null && listtarget [i].activeSelf) {
								listtarget [i].SendMessage ("ExplosionImmediately");	
						}
				}
	}

	public static List<GameObject> GetAllFreeEnemy()
	{
		List<GameObject> temp = new List<GameObject> ();
		for (int i=0; i < listtargetcheck.Count; i++) {
						// Each returned enemy is marked claimed, so a second call before
						// ResetCheckList returns none of them.
						if (listtarget [i] != null && listtarget [i].activeSelf && !listtargetcheck[i]) {
							listtargetcheck [i] = true;
							temp.Add(listtarget [i]);
						}
				}
		return temp;
	}

	public static List<GameObject> GetAllActiveEnemy()
	{
		List<GameObject> temp = new List<GameObject> ();
		for (int i=0; i < listtargetcheck.Count; i++) {
			if (listtarget [i] != null && listtarget [i].activeSelf) {
				temp.Add(listtarget [i]);
			}
		}
		return temp;
	}

	public static void ResetCheckList()
	{
		for (int i=0; i < listtargetcheck.Count; i++) {
						listtargetcheck [i] = false;
				}
	}

	/// <summary>
	/// Returns null when no active enemy exists. DEFAULT and NEAREST both return the closest active
	/// enemy and claim it.
	/// </summary>
	public static GameObject FindTarget(GameObject Gun, int option = FIND_TARGET_OPTION_NEAREST)
	{
		GameObject nearestTarget = null;
		int nearestIndex = -1;
		float distanceNearest = 0;

		List<GameObject> listTargetForMissle = new List<GameObject> ();

		for (int i=0; i < listtarget.Count; i++) {
			if(listtarget[i] != null && listtarget[i].activeSelf)
			{
				var enemyActive = false;
				Enemy EC  = listtarget[i].GetComponent<Enemy>() as Enemy;
				
				// Unity's bool conversion is false for a missing or destroyed component. If both
				// components exist, the BossWeapon flag decides.
				if (((MonoBehaviour) EC))
				{
					enemyActive =  EC.isEnemyActive;
				}
				
				BossWeapon BW = listtarget[i].GetComponent<BossWeapon>() as BossWeapon;
				
				if (((MonoBehaviour) BW))
				{
					enemyActive =  BW.isGunActive;
				}
				
				
				
				if(enemyActive)
				{
					if(nearestTarget == null)
					{
						nearestTarget = listtarget[i];
						nearestIndex = i;
						distanceNearest = Vector3.Distance(Gun.transform.position, nearestTarget.transform.position);
					}
					else
					{
						float distance = Vector3.Distance(Gun.transform.position, listtarget[i].transform.position);
						if(distance < distanceNearest)
						{
							distanceNearest = distance;
							nearestTarget = listtarget[i];
							nearestIndex = i;
						}
					}

					// Example: the gun is at z=10 and an unclaimed enemy is at z=20. The gap of 10
					// is over 5, so that enemy is claimed and returned at once. Unclaimed enemies
					// within 5 in z are only nearest candidates.
					if(option == FIND_TARGET_OPTION_FOR_MISSLE)
					{
						if(!listtargetcheck[i])
						{
							if(listtarget[i].transform.position.z - Gun.transform.position.z > 5)
							{
								listtargetcheck[i] = true;
							return listtarget[i];
							}
						}
						else
						{
							listTargetForMissle.Add(listtarget[i]);
						}
					}

					// This returns the first unclaimed active enemy in list order, not the nearest
					// one.
					if(option == FIND_TARGET_OPTION_FREE_ONE)
					{
						if(!listtargetcheck[i])
						{
						listtargetcheck[i] = true;
						return listtarget[i];
						}
					}
				}
			}
		}

		// If no unclaimed enemy qualified, the missile picks at random among enemies already
		// claimed, without changing any flag.
		if (option == FIND_TARGET_OPTION_FOR_MISSLE && listTargetForMissle.Count > 0) {
			int indexRandom = GameCore.Instance.RandomRange(0,listTargetForMissle.Count);
			return listTargetForMissle[indexRandom];
		}

		if (nearestIndex != -1) {
			listtargetcheck [nearestIndex] = true;		
		}
		return nearestTarget;
	}
}
