using UnityEngine;

/// <summary>
/// Question ids a yes/no box reports in QuestionId (MenuDef.MESSAGEBOXQUESTION), as
/// MenuMng.UpdateMessageBoxOnClick names them.
/// </summary>
public partial class MessageBoxManager : MonoBehaviour
{
	public const int _QUESTION_SELLITEM = (int)MenuDef.MESSAGEBOXQUESTION.SELL_ITEM;
	public const int _QUESTION_EXIT_GAME = (int)MenuDef.MESSAGEBOXQUESTION.EXIT_GAME;
	public const int _QUESTION_BUY_ENERGY = (int)MenuDef.MESSAGEBOXQUESTION.BUY_FULL_STAMINA;
	public const int _QUESTION_RATING_GAME = (int)MenuDef.MESSAGEBOXQUESTION.RATING_GAME;
	public const int _QUESTION_WANT_TO_REGISTER_COIN = (int)MenuDef.MESSAGEBOXQUESTION.BUY_DIAMON;
	public const int _QUESTION_WANT_TO_REGISTER_STAR = (int)MenuDef.MESSAGEBOXQUESTION.BUY_STAR;
	public const int _QUESTION_WANT_TO_GO_TO_RESCUE = (int)MenuDef.MESSAGEBOXQUESTION.GO_TO_RESCUE_MAP;
	public const int _QUESTION_AUTOCOMPLETE_MISSION = (int)MenuDef.MESSAGEBOXQUESTION.SKIP_MISSION;
	public const int _QUESTION_WANT_TO_REGISTER_ANOTHER_ACCOUNT = (int)MenuDef.MESSAGEBOXQUESTION.CONFLICTED_FB;

	/// <summary>
	/// A locked map opens once the map before it is cleared on the first difficulty.
	/// </summary>
	public void OpenLockMapPre(int _id)
	{
		OpenLockMapPre(_id, (int)MenuDef.LEVELGAMEID.EASY);
	}
}
