/// <summary>
/// Constants of the FU boss code (FUBoss).
/// </summary>
namespace CConst
{
	/// <summary>
	/// Explosion ids, the GameResourceExplosion index of the same number.
	/// </summary>
	public class KIND
	{
		public const int EXPLOSION_1 = 1;
		public const int EXPLOSION_2 = 2;
		public const int EXPLOSION_7 = 7;
		public const int EXPLOSION_9 = 9;
	}

	/// <summary>
	/// Enemy bullet pool ids.
	/// </summary>
	public class ItemFire
	{
		public enum TYPE
		{
			menbeam_1
		}
	}
}
