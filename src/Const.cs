/// <summary>
/// In-game tuning values.
/// </summary>
public class Const
{
	// The box the player's aircraft is kept in, relative to the camera: x minimum, x maximum,
	// z minimum, z maximum.
	public static readonly float[] playerBoundaryOffset = { -10f, 10f, 4f, 24f };
}
