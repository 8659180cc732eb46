/// <summary>
/// Map difficulty values (GameCore.mapDifficulty) and, as an inspector field, the path folders
/// offered at each difficulty.
/// </summary>
[System.Serializable]
public class DifficultyModes
{
	public const int EASY = 0;
	public const int NORMAL = 1;
	public const int HARD = 2;
	public const int NIGHTMARE = 3;

	public DifficultyFolders Easy;
	public DifficultyFolders Normal;
	public DifficultyFolders Hard;
	public DifficultyFolders Nightmare;
}
