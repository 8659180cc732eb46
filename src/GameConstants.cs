/// <summary>
/// Slots of GameInstance.gamePrices.
/// </summary>
public class GameConstants
{
	public const int COST_AUTOCOMPLETE_MISSION = DefineIDs.GAME_PRICE_MISSION_AUTO_PASS;
}
