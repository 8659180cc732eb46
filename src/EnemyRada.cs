/*
 * Forwards a hit on the player to mainobject's Enemy component.
 */
using UnityEngine;

public class EnemyRada : MonoBehaviour
{
	
	public GameObject mainobject;
	
	public void HitPlayer ()
	{
		
		Enemy s = mainobject.GetComponent<Enemy> ();
		s.OnHitPlayer ();
		
	}
}
