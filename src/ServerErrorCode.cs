/// <summary>
/// Fail reasons a server answer carries in key 2 (HTTPConnector.HandleFailResponse). The code
/// raises -8 itself for "not enough energy" (HandleError(-8)); of the cases HandleErrorMM/IGM
/// know, only NEW_VERSION shows a "not enough" text with a question id, so it is -8, and the
/// server's out-of-stamina answer to entering a battle is the same code.
/// </summary>
public class ServerErrorCode
{
	public const int INSUFFICENT_MATERIALS = -1;
	public const int HANDLE_IS_NULL = -2;
	public const int NOT_ENOUGH_STAMINA = -3;
	public const int FULL_STAMINA = -4;
	public const int ALREADY_SENT_STAMINA = -5;
	public const int SOCIAL_ACCOUNT_CONFLICT = -6;
	public const int SOCIAL_ID_DONT_EXIST = -7;
	public const int NEW_VERSION = -8;
	public const int ACCOUNT_OUT_OF_STAMINAR = NEW_VERSION;
}
