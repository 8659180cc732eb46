/*
 * Boss weapon whose damage handling and GUI drawing overrides do nothing.
 */
using UnityEngine;

public class ArmorTurret : BossWeapon
{
    public override void DecreaseHP(MakeDamageInfo info)
    {

    }

    public override void OnGUI()
    {

    }
}
