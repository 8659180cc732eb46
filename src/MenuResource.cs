/// <summary>
/// The menu's data tables, read from the data bundle (DataConst.ID_MENU_TEXTASSET_LOADING) by
/// LoadAll; the newest instance is Instance. The item table and the map EXP and star tables are
/// also handed to GameCore, where the menu screens read them.
/// </summary>
public class MenuResource
{
	public static MenuResource Instance;

	public InventoryItemData inventoryitemData;
	public ItemRewardData itemRewardData;
	public PropertiesInfoData PropetyInfoData;
	public ForbiddenNameData forbiddennameData;
	public MapMissionData mapmissionData;

	public MenuResource()
	{
		Instance = this;
	}

	public void LoadAll()
	{
		ResourceManager resources = GameCore.Instance.resources;
		resources.LoadMenuBinary();
		inventoryitemData = new InventoryItemData(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_INVENTORY_ITEM.ID].bytes);
		itemRewardData = new ItemRewardData(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_ITEM_REWARD.ID].bytes);
		PropetyInfoData = new PropertiesInfoData(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_PROPERTY_INFO.ID].bytes);
		forbiddennameData = new ForbiddenNameData(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_FORBIDDEN_NAME.ID].bytes);
		mapmissionData = new MapMissionData(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_MAP_MISSION.ID].bytes);

		GameCore.Instance.inventoryitemData = inventoryitemData;
		GameCore.Instance.mapExp = new MapEXP(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_MAPEXP.ID].bytes);
		GameCore.Instance.mapStar = new MapStar(resources.myBinaryInMenu[DataConst.ID_MENU_TEXTASSET_MAPSTAR.ID].bytes);
	}
}
