/// <summary>
/// Basic tutorial ids (TUTORIAL_BASIC_ID) under the names HTTPConnector checks: PLAYMAP1 (0), the
/// first battle, started right after login, during which a lost connection is not reported; and
/// PLAYMAP2 (2), the boost tutorial, whose boost items are bought and used locally, so the stock
/// is taken down once the battle is entered.
/// </summary>
public partial class Tutorial
{
    public const int T_LOGIN_LOADING = (int)TUTORIAL_BASIC_ID.PLAYMAP1;
    public const int T_FINISHED_MAP01 = (int)TUTORIAL_BASIC_ID.PLAYMAP1;
    public const int T_ACTIVE_ITEM = (int)TUTORIAL_BASIC_ID.PLAYMAP2;
}
