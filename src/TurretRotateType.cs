/// <summary>
/// How a turret or enemy weapon turns: not at all, spinning, toward the player (optionally
/// holding still while it shoots) or toward a target.
/// </summary>
public enum TurretRotateType
{
	NOT_ROTATE,
	ROTATE_AROUND,
	ROTATE_TO_PLAYER,
	ROTATE_TO_HERO,
	ROTATE_TO_TARGET,
	FOLLOW_PLAYER,
	FOLLOW_PLAYER_STOP_WHEN_SHOOT
}
