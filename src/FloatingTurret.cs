/*
 * Enemy that, after base initialization, ping-pongs its y position to 5 and back with iTween,
 * taking two seconds per leg after a 0.4 second delay.
 */
using UnityEngine;
using System.Collections;

public class FloatingTurret : Enemy {
	#region EnemyClass
	public override void Init()
	{
		base.Init ();
		Hashtable hash=new Hashtable();
		hash.Add("y",5f);
		hash.Add("time",2f);
		hash.Add("looptype", iTween.LoopType.pingPong);
		hash.Add("delay", 0.4f);
		hash.Add("easeType", iTween.EaseType.easeInOutQuad);
		
		iTween.MoveTo(gameObject, hash);
	}

	#endregion
}
