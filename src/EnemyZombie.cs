/*
 * Makes this launcher copy the rotation of a given enemy weapon's launcher, and does nothing
 * unless both launchers exist.
 */
using UnityEngine;

public class EnemyZombie : MonoBehaviour {

	public GameObject barrelLauncher;
	
	public void SetLauncherRotation (Enemy enemy)
	{
		if (enemy.weapon.barrelLauncher != null 
			&& barrelLauncher != null) {		
			
			barrelLauncher.transform.rotation = enemy.weapon.barrelLauncher.transform.rotation;
		}
	}
}
