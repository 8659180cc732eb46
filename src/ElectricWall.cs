using UnityEngine;

/// <summary>
/// Destructible electric barrier. While it lives, CPlayer takes weapon.specialDamage when it flies
/// through a child tagged "ElectricWall"; when it is destroyed those children are switched off.
/// </summary>
public class ElectricWall : Enemy
{
	public override void OnEnemyKilled()
	{
		base.OnEnemyKilled();
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).CompareTag("ElectricWall"))
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
}
