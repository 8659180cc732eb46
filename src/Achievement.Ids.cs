/// <summary>
/// Achievement ids (0..38, the order of the IngameTextAchievements title rows) whose battle
/// counter HTTPConnector resets once the achievement is unlocked. Each id is the one that counter
/// is sent under (HTTPCommands' end-battle list, SendUpdateAchievement), also where the name
/// differs from the row's title: _USING_LASER_B2 counts critical hits (9), _FINISH_MAP_NO_DIE
/// collected stars (23).
/// </summary>
public partial class Achievement {
    public const int DEFEAT_TARGETS = 4;
    public const int FIRE_TURRETS = 5;
    public const int _USING_ELECTRIC_BOMB = 6;
    public const int _USING_NUCLEAR_BOMB = 7;
    public const int _USING_BOMB_AS_ROWS = 8;
    public const int _USING_LASER_B2 = 9;
    public const int EARTHWORMS_KILLED = 12;
    public const int _FINISH_MAP_NO_DIE = 23;
}
