/// <summary>
/// Argument values for CPlayer.ActiveShield and CPlayer.ChangeWeapon.
/// </summary>
public class PLAYER
{
	public class SHIELD
	{
		// The shield that blocks bullets for a time.
		public const int BULLET = PlayerShield.SHIELD_TYPE_TIME_LIFE;
	}

	public class WEAPON
	{
		// ChangeWeapon only acts on 1 (laser); the triple gun has no case there.
		public const int TRIPLE = 2;
	}
}
