using UnityEngine;

/// <summary>
/// Destructible electric barrier. While it lives, CPlayer takes weapon.specialDamage when it flies
/// through a child tagged "ElectricWall".
/// </summary>
public class ElectricWall : Enemy
{
}
