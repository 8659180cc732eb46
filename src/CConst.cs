/// <summary>
/// Constants of the FU boss code (FUBoss).
/// </summary>
namespace CConst
{
	/// <summary>
	/// Explosion ids (GameResourceExplosion indices) named by their number.
	/// </summary>
	public class KIND
	{
		public const int EXPLOSION_1 = GameResourceExplosion.EXPLOSION_GROUND02;
		public const int EXPLOSION_2 = GameResourceExplosion.EXPLOSION_GROUND03;
		public const int EXPLOSION_7 = GameResourceExplosion.EXPLOSION_SKY03;
		public const int EXPLOSION_9 = GameResourceExplosion.EXPLOSION_BIGBANG01;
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
