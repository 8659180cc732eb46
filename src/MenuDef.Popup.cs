/// <summary>
/// Message box ids used by MenuMng: the ids its box buttons carry, the texts of its common boxes
/// and the question ids those boxes report back to MenuMng.UpdateMessageBoxOnClick.
/// </summary>
public partial class MenuDef
{
	public enum POPUP_TEXT
	{
		// Button ids of the OK, yes, no, show-info OK and later buttons, in SetButtonID order.
		COMMON_BACK = (int)BUTTONID.MESSAGE_BOX_BTN_OK,
		COMMON_RETRY = (int)BUTTONID.MESSAGE_BOX_BTN_YES,
		COMMON_HIGHEST_LEVEL = (int)BUTTONID.MESSAGE_BOX_BTN_NO,
		COMMON_BOUGHT_OUT = (int)BUTTONID.MESSAGE_BOX_BTN_OKINFO,
		COMMON_CLICKED_OUT = (int)BUTTONID.MESSAGE_BOX_BTN_LATER,

		// Text ids.
		COMMON_SOLD = IngameTextMain.ID_MESSAGE_CAUTION_SELL_ITEM,
		COMMON_NOT_SUFFICIENT_STAR = IngameTextMain.ID_TXT_BUY_STAR,
		COMMON_NOT_SUFFICIENT_DIAMOND = IngameTextMain.ID_TXT_BUY_DIAMOND,
		COMMON_NOT_SUFFICIENT_CAT = IngameTextMain.ID_TXT_RESCUE_CAT
	}

	public enum COMMAND_ID
	{
		COMMAND_ID_DEFAULT = (int)MESSAGEBOXQUESTION.SELL_ITEM,
		COMMAND_ID_OPEN_SHOP = (int)MESSAGEBOXQUESTION.BUY_DIAMON,
		COMMAND_ID_INCREASE_STAR = (int)MESSAGEBOXQUESTION.BUY_STAR,
		COMMAND_ID_OPEN_SHOP_CAT = (int)MESSAGEBOXQUESTION.GO_TO_RESCUE_MAP
	}
}
