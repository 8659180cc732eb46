using UnityEngine;

/// <summary>
/// Gives the player the power-ups of PowerUpBox.PowerUpType through CPlayer.ActivePowerUp,
/// which takes them as skills 7 to 14.
/// </summary>
public class PowerUpManager
{
	// Indexed by PowerUpBox.PowerUpType: the skill id CPlayer.ActivePowerUp expects, the duration
	// in seconds and the default value (bullets per second added, percent of base HP healed,
	// shield hits, escort damage factor, bomb damage, rocket and lightning damage factors).
	private static readonly int[] skillIds = { 8, 9, 7, 10, 11, 12, 13, 14 };
	private static readonly int[] durations = { 10, 10, 0, 10, 3, 10, 10, 10 };
	private static readonly int[] values = { 8, 30, 5, 1, 2000, 2, 2, 0 };

	public static void ActivePowerUp(int type)
	{
		ActivePowerUp(type, values[type]);
	}

	public static void ActivePowerUp(int type, int value)
	{
		GameInstance.playerscript.ActivePowerUp(new PlayerSkill(skillIds[type], durations[type], value, true));
	}

	public static void GivePowerUp(PowerUpBox.PowerUpType type)
	{
		ActivePowerUp((int)type);
	}

	public static void GiveRandomPowerUp()
	{
		GivePowerUp((PowerUpBox.PowerUpType)Random.Range(0, (int)PowerUpBox.PowerUpType.RANDOM));
	}
}
