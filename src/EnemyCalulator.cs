/*
 * Estimates how crowded and dangerous the enemy layout under a parent transform is.
 * GetCurrentEnemy walks the hierarchy and gathers the candidate enemies. OneCounter turns each one
 * into an int triple of bullets on screen, damage and HP. GetTotalBulletAndAircraftOnMap folds
 * those triples into totals and means, and ComputeMap turns them into a free-area ratio and a text
 * report. The static counter and report string are shared by every instance, and counter keeps
 * growing across calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCalulator : MonoBehaviour {
	/// <summary>
	/// Report text that ComputeMap rebuilds from scratch on each run; Start clears it.
	/// </summary>
	static string strMapdifficulty;

	public Transform allEnemy;
	/// <summary>
	/// Running total of bullets from OneCounter plus aircraft clones. It is static and only ever
	/// incremented, so each call to GetTotalAir or ComputeMap adds to it again.
	/// </summary>
	static int counter=0;

	/// <summary>
	/// Slot indexes into the int[3] that OneCounter returns.
	/// </summary>
	public const int ONECOUNTER_ENEMY_COUNTER=0;
	public const int ONECOUNTER_ENEMY_DAMAGE=1;
	public const int ONECOUNTER_ENEMY_HP=2;
	public const int ONECOUNTER_ENEMY_TOTAL = 3;

    /// <summary>
    /// Areas are in squared units; ComputeMap multiplies them by lifetimes in seconds, so the ratio
    /// compares area-time with area-time.
    /// </summary>
    public const float aircraftColliderArea=2500.0f; //50*50;
	public const float bulletColliderArea=400.0f; //20*20;
	public const float playerColliderArea=2700.0f; //50*54;
	public const int lifeMapDuration=120;//in second
	public const float enemyTimeLife=2.5f;//in second

	// Use this for initialization
	void Start () {
		strMapdifficulty = string.Empty;
	}




	void ComputeMap ()
	{

		// get all enemy
		List<Transform> lis=GetCurrentEnemy(allEnemy);

		// sum bullet and plane n
		float[] tArray=GetTotalBulletAndAircraftOnMap(lis);

		// total collider area
		float totalColliderArea=594000.0f;



		float numBullet=tArray[0]*bulletColliderArea*enemyTimeLife; // main
		float numAircrafts=tArray[1]*aircraftColliderArea*enemyTimeLife;
		// Worked example with 10 bullets and 2 aircraft: 10*400*2.5=10000, 2*2500*2.5=12500, and
		// the player term is 2700*120=324000. That gives 346500/(594000*120)≈0.00486, so
		// ratiDown≈0.995.
		float ratiDown=1.0f - ((numBullet+numAircrafts+playerColliderArea*lifeMapDuration)/(totalColliderArea*lifeMapDuration));




		float totalDifficulty=ratiDown*tArray[2]*tArray[3];

		strMapdifficulty = "Map info : \n";
		strMapdifficulty += "Total bullets = " + tArray[0] + "\n";
		strMapdifficulty += "Total aircraft = " + tArray[1] + "\n";
		strMapdifficulty += "All enemy counter = " + counter + "\n";
		strMapdifficulty += " -----------------------------------\n";
		strMapdifficulty += "Damage mul avg = " + tArray[2] + "\n";
		strMapdifficulty += "HP mul avg = " + tArray[3] + "\n";
		strMapdifficulty += "Map Accuracy = " + ratiDown + "\n";
		strMapdifficulty += "Map difficulty = " + totalDifficulty + "\n";


	}

	/// <summary>
	/// Returns only the aircraft total, but it still adds to the static counter as a side effect.
	/// </summary>
	public float GetTotalAir(Transform totalEnemy)
	{
		List<Transform> lis=GetCurrentEnemy(totalEnemy);
		float[] tArray=GetTotalBulletAndAircraftOnMap(lis);
		return tArray[1];
	}
	public float GetTotalAirWithList(List<Transform> listEnemy)
	{
		float[] tArray=GetTotalBulletAndAircraftOnMap(listEnemy);
		return tArray[1];
	}
	/// <summary>
	/// Checks only the descendants of parent, never parent itself.
	/// </summary>
	static List<Transform> GetCurrentEnemy(Transform parent){
		List<Transform> listEnemy = new List<Transform>();
		for (int i=0; i < parent.childCount; i++) {
			_GetChildrenRecursive(parent.GetChild(i), listEnemy);	
		}
		return listEnemy;
	}
	static void _GetChildrenRecursive(Transform obj, List<Transform> results){
		// These are substring matches anywhere in the name, so any name containing "Turret_"
		// already covers "Boss_Turret_".
		if(((obj.name.IndexOf("Ship_")>=0)||(obj.name.IndexOf("Tank_")>=0)||
			(obj.name.IndexOf("Turret_")>=0)||(obj.name.IndexOf("Boss_Turret_")>=0)||(obj.name.IndexOf("Aircraft_")>=0))){
			if((obj.tag).IndexOf("Untagged")==-1 && obj.gameObject.layer==12){//Untagged aircraft bullet
				results.Add(obj);		
			}		
		}
		// Recursion continues below matched objects too, so nested matches are also added.
		for (int i=0; i<obj.childCount;i++) {
			_GetChildrenRecursive (obj.GetChild(i), results);
		}
	}

/// <returns>
/// main method: 0=number of bullet
/// 1=number of plane
/// 2= bullet damage multiply average
/// 3= enemy hp multiply average
/// </returns>
	float[] GetTotalBulletAndAircraftOnMap(List<Transform> listEnemy){
        // Slots 2 and 3 start at 1 because they collect products, not sums.
        float[] tArray = new float[4] {0f, 0f, 1.0f, 1.0f};
		
		for(int i=0;i<listEnemy.Count;i++){
			int[] slidArray=OneCounter(listEnemy[i]);
			// An aircraft counts as planes only when OneCounter reports exactly one bullet, as its
			// non-firing branch does. Any other aircraft result is added to the bullet total
			// instead.
			if((listEnemy[i].tag=="Aircraft") && slidArray[0]==1){
				int numClone=GetAircraftCloneTotal(listEnemy[i]);
				tArray[1]+=numClone;
                counter += numClone;
			}else{
				tArray[0]+=slidArray[0];
			}

			tArray[2]*=slidArray[ONECOUNTER_ENEMY_DAMAGE];
			tArray[3]*=slidArray[ONECOUNTER_ENEMY_HP];
		}
		// This is the geometric mean of the per-enemy values, scaled by bullets plus aircraft. For
		// example, a product of 36 with 2 bullets and 0 aircraft gives 36^(1/2)*2=12.
		tArray[2]=Mathf.Pow(tArray[2], 1.0f/(tArray[0]+tArray[1]))*(tArray[0]+tArray[1]);
		tArray[3]=Mathf.Pow(tArray[3], 1.0f/(tArray[0]+tArray[1]))*(tArray[0]+tArray[1]);
		return tArray;
	}

	/// <summary>
	/// Returns {bullets alive at once over enemyTimeLife, damage times bullets, HP}. HP and damage
	/// that come out as zero or below are forced to 1 so the products stay non-zero.
	/// </summary>
	int[] OneCounter(Transform enemy){
		Enemy e;
		e = enemy.gameObject.GetComponent<Enemy> ();
		int[] arrayOut=new int[3]{0,0,0};
		float damageMul=1.0f;
		float sumAcceleration=0.0f;
		float numBullet=0.0f;


		if(e==null){// it not enemy-package... we will get weapon in BossWeapon..
			BossWeapon bw=enemy.gameObject.GetComponent<BossWeapon>();
			if(bw==null){
				arrayOut[0]=0;
				arrayOut[1]=1;
				return arrayOut;
			}else{
				// Example with totalBulletPerDt=3, bulletByBulletDt=0.1 and spawnBySpawnDt=1:
				// sum=1.6 and numBullet=6/1.6=3.75. That gives floor(3.75*2.5)=9 bullets, and with
				// damage 2 the damage slot is 18.
				sumAcceleration=2*(bw.weapon.totalBulletPerDt*bw.weapon.bulletByBulletDt) + bw.weapon.spawnBySpawnDt;
				if(sumAcceleration!=0.0f){
					numBullet=2*bw.weapon.totalBulletPerDt/sumAcceleration;
				}else{
					numBullet=0.0f;
				}

				
				damageMul=bw.weapon.bulletDamage;
				if(damageMul<=0){
					damageMul=1.0f;
				}
				arrayOut[0]=(int)Mathf.Floor(numBullet*enemyTimeLife);
				arrayOut[1]=(int)(damageMul*arrayOut[0]);
				//hp
				arrayOut[2]=bw.baseHp;
				if(arrayOut[2]==0){
					arrayOut[2]=1;
				}
				counter+=arrayOut[0];
				return arrayOut;
			}
		}

		// non-boss
		if(enemy.tag=="Aircraft"){
			// A non-firing aircraft reports one unit, which GetTotalBulletAndAircraftOnMap treats
			// as a plane and not as a bullet.
			if(e.weapon.totalBulletPerDt==0){
				arrayOut[0]=1;
				arrayOut[1]=(int)e.weapon.bulletDamage;
				if(arrayOut[1]<=0){
					arrayOut[1]=1;
				}
				//hp
				arrayOut[2]=e.baseHp;
				if(arrayOut[2]==0){
					arrayOut[2]=1;
				}
				return arrayOut;
			}else{
				sumAcceleration=2*(e.weapon.totalBulletPerDt*e.weapon.bulletByBulletDt) + e.weapon.spawnBySpawnDt;
				if(sumAcceleration!=0.0f){
					numBullet=2*e.weapon.totalBulletPerDt/sumAcceleration;
				}else{
					numBullet=0.0f;
				}
				
				damageMul=e.weapon.bulletDamage;
				if(damageMul<=0){
					damageMul=1.0f;
				}
				arrayOut[0]=(int)Mathf.Floor(numBullet*enemyTimeLife);
				arrayOut[1]=(int)(damageMul*arrayOut[0]);
				//hp
				arrayOut[2]=e.baseHp;
				if(arrayOut[2]==0){
					arrayOut[2]=1;
				}
				counter+=arrayOut[0];
				
				return arrayOut;
			}
		}


		damageMul=e.weapon.bulletDamage;
		if(damageMul<=0){
			damageMul=1.0f;
		}
		// Three cases: a zero interval counts no bullets, an interval under one second uses the
		// burst formula, and a longer one counts floor(2.5/interval) shots. For example, 1.2 gives
		// 2, with a minimum of 1.
		if(e.weapon.bulletByBulletDt==0.0f){
			// no bullets are counted
		}else if(e.weapon.bulletByBulletDt<1.0f){
            sumAcceleration = 2 * (e.weapon.totalBulletPerDt * e.weapon.bulletByBulletDt) + e.weapon.spawnBySpawnDt;
			if(sumAcceleration!=0.0f){
				numBullet=2*e.weapon.totalBulletPerDt/sumAcceleration;
			}else{
				numBullet=0.0f;
			}
			arrayOut[0]=(int)Mathf.Floor(numBullet*enemyTimeLife);
			arrayOut[1]=(int)(damageMul*arrayOut[0]);
		}else{
			arrayOut[0]=(int)Mathf.Floor(enemyTimeLife/e.weapon.bulletByBulletDt);
			if(arrayOut[0]==0){
				arrayOut[0]=1;// for sure
			}
			arrayOut[1]=(int)(damageMul*arrayOut[0]);
		}
		//hp
		arrayOut[2]=e.baseHp;
		if(arrayOut[2]==0){
			arrayOut[2]=1;
		}
		counter+=arrayOut[0];
		return arrayOut;
	}
	
	/// <summary>
	/// Returns the group's aircraft count when a TestAircraftGroup is attached, otherwise 1 for a
	/// single plane.
	/// </summary>
	int GetAircraftCloneTotal(Transform child){
		TestAircraftGroup traft=child.gameObject.GetComponent<TestAircraftGroup>();
		if(traft!=null){
			return traft.GetNumAircraft();
		}
		return 1;
	}
	
	
	
	
}
