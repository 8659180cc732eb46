/// <summary>
/// Map difficulties, the MenuMng.UpdatePlayerInfoByType codes and the first tutorial's id and entry step.
/// </summary>
public class GameDefine
{
	public enum Difficulty
	{
		EASY = DefineIDs.MAP_LEVEL_EASY,
		NORMAL = DefineIDs.MAP_LEVEL_NORMAL,
		HARD = DefineIDs.MAP_LEVEL_HARD,
		NIGHTMARE = DefineIDs.MAP_LEVEL_NIGHTMARE,
	}

	public enum PLAYER_INFO_TYPE
	{
		STAR = 0,
	}

	public enum TUTORIAL_NAME
	{
		TUTORIAL_ONE = (int)Tutorial.TUTORIAL_BASIC_ID.PLAYMAP1,
	}

	public enum TUTORIAL_INDEX_DOTUTORIAL
	{
		TUTORIAL_ONE = (int)Tutorial.TUTORIAL_BASIC_ID.PLAYMAP1_STEP_GOMAP1,
	}
}
