using UnityEngine;

/* A base class ultilized for Boss Enemy
 * 
 * Some advantages: 
 * + The special effect adjusted inside each boss shoudlnot be destroyed
 * + Also, the special effect is destroyed manually after some milestones
 * 
 */ 

public class BossEnemy : Enemy {
	
	#region overrided functions
	//this function overrided from its parents class Enemy
	//this function is used for kill all effect just for Enemy,
	//the effect of Boss part will be kept until manually destroy
	public override void OnEnemyKilled ()
	{
		
		ExplosionEffect (gameObject.name);
		
	}
	#endregion
}
