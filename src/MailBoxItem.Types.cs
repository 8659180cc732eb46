// A mail that only carries a message (DefineIDs.INBOX_ITEM_TYPE_MESSAGE); it opens in the message
// view instead of being collected.
public partial class MailBoxItem
{
	public const int TYPE_MAIL_NORMAL = DefineIDs.INBOX_ITEM_TYPE_MESSAGE;
}
