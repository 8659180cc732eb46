/// <summary>
/// Conversation modes as GetConversationType reports them (ConversationType 1: the lines run on by
/// themselves).
/// </summary>
partial class Conversation
{
    public class CONVERSATION_TYPE
    {
        public const int AUTO_END = 1;
    }
}
