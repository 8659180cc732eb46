/// <summary>
/// Rows of the menu text table (TextResource.GetMenuText).
/// </summary>
public enum TextMenuEnum
{
	LEVEL = IngameTextMenu.ID_LEVEL,
}
