/// <summary>
/// Map difficulty values (GameCore.mapDifficulty) and, as an inspector field, the path folders
/// offered at each difficulty.
/// </summary>
[System.Serializable]
public class DifficultyModes
{
	public const int EASY = DefineIDs.MAP_LEVEL_EASY;
	public const int NORMAL = DefineIDs.MAP_LEVEL_NORMAL;
	public const int HARD = DefineIDs.MAP_LEVEL_HARD;
	public const int NIGHTMARE = DefineIDs.MAP_LEVEL_NIGHTMARE;

	public DifficultyFolders Easy;
	public DifficultyFolders Normal;
	public DifficultyFolders Hard;
	public DifficultyFolders Nightmare;
}
