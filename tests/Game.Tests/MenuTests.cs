using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuHarness;

// Helpers of the menu and shop tests.
public static class MenuHarness
{
	// Harness.Menu past the 7-day gift on a day already begun, so no popup opens, and a second for the world map to settle.
	public static Player Login(Action<Player> setup)
	{
		// The caller's setup runs after these defaults, so it can override them; lastLoginDay =
		// -1, for instance, makes the login a new day again.
		Player p = Harness.Menu(q => { q.loginDays = 7; q.lastLoginDay = GameServer.Now() / 86400; setup(q); });
		EngineLoop.RunFor(1f);
		return p;
	}

	public static MenuDef.MENUSTATE State
	{
		get { return MenuMng.Instance.getState(); }
	}

	public static void Click(int id)
	{
		MenuMng.Instance.OnClick(id, -1);
		EngineLoop.RunFor(1f);
	}

	public static Transform UI(string path)
	{
		return GameObject.Find("UI Root").transform.Find(path);
	}

	public static string Text(string path)
	{
		return UI(path).GetComponent<UILabel>().text;
	}

	// The back key, pressed for one frame.
	public static void Escape()
	{
		// The key is held for exactly one Step, so it reads as a single press rather than a held
		// key.
		Input.SetKey(KeyCode.Escape, true);
		EngineLoop.Step();
		Input.SetKey(KeyCode.Escape, false);
		EngineLoop.RunFor(1f);
	}

	public static int Diamonds
	{
		// The client's diamond count lives in creditInfos as coins; tests compare it with the
		// server's p.Diamonds.
		get { return GameInstance.mainPlayerInfo.creditInfos.getCoin(); }
	}
}

// The main menu hub, world map and level selection, energy, inventory.
public class MenuTests
{
	public MenuTests() { Harness.Fresh(); }

	[Fact]
	public void TopBarShowsThePlayerAndBackKeyClosesPopupsThenQuitsOnConfirm()
	{
		Login(q => { });
		// The defaults of a new player show on the top bar: 500 stars, 20 diamonds, 30 energy,
		// level 1.
		Assert.Equal(new[] { "500", "20", "30", "LV 1" }, new[] { "Star", "Diamond", "Energy", "Level" }.Select(n => Text("PopUp/UserInfo/Info/" + n)));
		Click((int)MenuMng.BUTTONID.STROLL_SETTING);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_SETTING, State);
		Escape();
		Assert.Equal(MenuDef.MENUSTATE.MAINMENU_WORLDMAP, State);
		Escape();
		// The first Escape only closed the settings popup; on the bare world map a second one asks
		// to quit.
		Assert.Equal(TextResource.Instance.GetText(129), Text("MessageBoxManager/YesNo/txt"));
		Click(MenuMng._MESSAGEBOX_YES);
		Assert.True(EngineLoop.QuitRequested);
	}

	[Fact]
	public void FightOnTheChosenMapPaysEnergyAndLoadsItsLevel()
	{
		Player p = Login(q => { });
		// Map 10 is not open yet, so the click shows an OK box with text 135 instead of the start
		// popup.
		Click((int)MenuDef.BUTTONID.WORLDMAP_MAPID_10);
		Assert.Equal(TextResource.Instance.GetText(135), Text("MessageBoxManager/Ok/txt"));
		Click((int)MenuDef.BUTTONID.MESSAGE_BOX_BTN_OK);
		Click((int)MenuMng.BUTTONID.WORLDMAP_MAPID_1);
		Assert.Equal(MenuDef.MENUSTATE.POPUP_STARTGAME, State);
		Click((int)MenuMng.BUTTONID.PROGRESSSTARTGAMEVIEW_CHANGE_LV_R);
		Assert.Equal(1, GameLoop.instance.getMapDifficulty());
		Click((int)MenuMng.BUTTONID.PROGRESSSTARTGAMEVIEW_CHANGE_LV_L);
		Assert.Equal(0, GameLoop.instance.getMapDifficulty());
		// From 30 energy, the fight should take map 1's cost at difficulty 0, the difficulty left
		// after stepping right and back left.
		int left = 30 - GameCore.Instance.mapStamina.getEnegry(1, 0);
		// OnClick is called directly and the test waits for the level name, because a scene load
		// can take longer than Click's fixed second.
		MenuMng.Instance.OnClick((int)MenuMng.BUTTONID.PROGRESSSTARTGAMEVIEW_FIGHT, -1);
		Assert.True(EngineLoop.RunUntil(() => Application.loadedLevelName == WorldMapDef.mapNames[1], 10f));
		Assert.Equal(left, p.stamina);
		Assert.Equal(left, GameInstance.mainPlayerInfo.staminar);
	}

	[Fact]
	public void FightWithoutEnergyShowsNotEnoughAndStartsNoBattle()
	{
		Player p = Login(q => q.stamina = 0);
		Click((int)MenuMng.BUTTONID.WORLDMAP_MAPID_1);
		Click((int)MenuMng.BUTTONID.PROGRESSSTARTGAMEVIEW_FIGHT);
		Assert.Equal(TextResource.Instance.GetText(202), Text("MessageBoxManager/Ok/txt"));
		Assert.Equal(MenuDef.MENUSTATE.POPUP_STARTGAME, State);
		Assert.Equal(0, GameInstance.mainPlayerInfo.staminar);
		Assert.Equal(-1, p.battleKey);
	}

	[Fact]
	public void EnergyGrowsEveryFiveServerMinutesAndTopBarBuysItFull()
	{
		Player p = Login(q => q.stamina = 10);
		// After 290 s energy is still 10; 10 s more make 300 s, five minutes, and it grows by one
		// to 11.
		EngineLoop.RunFor(290f);
		Assert.Equal(10, GameInstance.mainPlayerInfo.staminar);
		EngineLoop.RunFor(10f);
		Assert.Equal(new[] { "11", "11" }, new[] { GameInstance.mainPlayerInfo.staminar.ToString(), Text("PopUp/UserInfo/Info/Energy") });
		Click((int)MenuDef.BUTTONID.ADD_ENERGY);
		Click(MenuMng._MESSAGEBOX_YES);
		// Buying energy fills it to 30 and takes 10 diamonds here, 20 down to 10, on both sides.
		Assert.Equal(new[] { 30, 30, 10, 10 }, new[] { p.stamina, GameInstance.mainPlayerInfo.staminar, p.Diamonds, Diamonds });
	}

	[Fact]
	public void InventoryEquipsTakesOffUpgradesAndSellsButNeverSellsAnEquippedItem()
	{
		Item gun = null;
		Player p = Login(q => q.stock.Add(gun = Item.Create(q.nextId++, GameServer.Items().listItem.First(c => c.m_type == DefineIDs.ITEM_TYPE_GUN).m_id, 0)));
		Click((int)MenuMng.BUTTONID.STROLL_INVENTORY);
		UI("Inventory/Bag/Items/Grid").GetChild(0).gameObject.SendMessage("OnClick");
		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_EQUIP);
		Assert.Same(gun, p.equipped[DefineIDs.ITEM_TYPE_GUN]);
		Assert.Contains(GameInstance.mainPlayerInfo.equipmentItems.Items, i => i.m_id == gun.pid);
		// An equipped item leaves the stock, and the client's stock list is null once empty.
		Assert.Null(GameInstance.mainPlayerInfo.stock.Items);

		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_SELL);
		// Selling an equipped item only shows OK box 23; the gun stays equipped.
		Assert.Equal(TextResource.Instance.GetText(23), Text("MessageBoxManager/Ok/txt"));
		Click((int)MenuDef.BUTTONID.MESSAGE_BOX_BTN_OK);
		Assert.Same(gun, p.equipped[DefineIDs.ITEM_TYPE_GUN]);

		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_UNEQUIP);
		Assert.Null(p.equipped[DefineIDs.ITEM_TYPE_GUN]);
		Assert.Equal(gun.pid, GameInstance.mainPlayerInfo.stock.Items.Single().m_id);

		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_TAP_UPGRADE);
		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_UPGRADE);
		// One upgrade takes the gun from level 1 to 2 and costs 100 stars, 500 down to 400.
		Assert.Equal(new[] { 2, 2, 400, 400 }, new[] { gun.level, GameInstance.mainPlayerInfo.stock.Items.Single().m_level, p.star, GameInstance.mainPlayerInfo.star });

		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_BACK_UPGRADE);
		Click((int)MenuDef.BUTTONID.INVENTORY_BUTTON_ITEM_SELL);
		Click(MenuMng._MESSAGEBOX_YES);
		Assert.Empty(p.stock);
		Assert.Null(GameInstance.mainPlayerInfo.stock.Items);
		// The sale brings 100 stars back, 400 up to 500, and empties the stock on both sides.
		Assert.Equal(new[] { 500, 500 }, new[] { p.star, GameInstance.mainPlayerInfo.star });
	}
}
