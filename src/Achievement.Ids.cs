/// <summary>
/// Achievement ids whose battle counter HTTPConnector resets once the achievement is unlocked: each is
/// the DefineIDs id that counter is sent under (HTTPCommands' end-battle list, SendUpdateAchievement).
/// </summary>
public partial class Achievement {
    public const int DEFEAT_TARGETS = DefineIDs.ACHIEVEMENT_ID_MASSECURE;
    public const int FIRE_TURRETS = DefineIDs.ACHIEVEMENT_ID_MASS_MURDER;
    public const int _USING_ELECTRIC_BOMB = DefineIDs.ACHIEVEMENT_ID_GRILL_THE_BACON;
    public const int _USING_NUCLEAR_BOMB = DefineIDs.ACHIEVEMENT_ID_MOTHER_OF_NUCLEAR;
    public const int _USING_BOMB_AS_ROWS = DefineIDs.ACHIEVEMENT_ID_MOTHER_OF_ROF;
    public const int _USING_LASER_B2 = DefineIDs.ACHIEVEMENT_ID_HEADSHOT;
    public const int EARTHWORMS_KILLED = DefineIDs.ACHIEVEMENT_ID_EARTH_WORM_HUNTER;
    public const int _FINISH_MAP_NO_DIE = DefineIDs.ACHIEVEMENT_ID_STAR_COLLECTED;
}
