/// <summary>
/// Sound ids (GameResourceSound indices) that the Boss family plays.
/// </summary>
public class E_MUSIC2D
{
	public const int BOSS_WARNING = GameResourceSound.INGAME_BOSS_WARNING;
}
