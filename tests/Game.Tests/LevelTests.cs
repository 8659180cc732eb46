using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Entering a level the program's own way, for the in-level tests.
public static class Level
{
	// A returning guest on the world map takes map 1.
	public static Player Enter()
	{
		Player p = Harness.Menu();
		Fight(1);
		return p;
	}

	// The world map's map button, then FIGHT: the server lets the player in and the map's level scene starts.
	public static void Fight(int map)
	{
		MenuMng.Instance.OnClick((int)MenuDef.BUTTONID.WORLDMAP_MAPID_1 + map - 1, -1);
		Assert.True(EngineLoop.RunUntil(() => MenuMng.Instance.getState() == MenuDef.MENUSTATE.POPUP_STARTGAME, 5f));
		MenuMng.Instance.OnClick((int)MenuDef.BUTTONID.FIGHT, -1);
		Assert.True(EngineLoop.RunUntil(() => IGMMng.Instance != null && Application.loadedLevelName == WorldMapDef.mapNames[map], 20f), "the level did not start");
		EngineLoop.Run(2);
	}

	// The start tap on the player (OnPlayerTouch, 102): the clouds part, the ship flies in and play starts.
	public static void Start()
	{
		IGMMng.Instance.OnPress(102);
		Assert.True(EngineLoop.RunUntil(() => GameCore.Instance.isReadyStart && !ConversationController.isshowing, 10f), "play did not start");
	}

	// Lifting the finger: the game drops into slow motion.
	public static void Lift()
	{
		Input.SetMouseButton(0, true);
		EngineLoop.Step();
		Input.SetMouseButton(0, false);
		Assert.True(EngineLoop.RunUntil(() => IGMMng.Instance.getState() == MenuDef.MENUSTATE.IGM_SLOWGAME, 2f));
	}

	public static bool Shows(MenuDef.MENUSTATE state, float seconds = 20f)
	{
		return EngineLoop.RunUntil(() => IGMMng.Instance != null && IGMMng.Instance.getState() == state, seconds);
	}

	public static bool BackOnMenu(MenuDef.MENUSTATE state = MenuDef.MENUSTATE.MAINMENU_WORLDMAP)
	{
		return EngineLoop.RunUntil(() => MenuMng.Instance != null && MenuMng.Instance.getState() == state, 20f);
	}
}

public class LevelTests
{
	public LevelTests() { Harness.Fresh(); }

	// Ray casts hit nothing in the stand-in, so the ship's drag-move itself cannot be seen.
	[Fact]
	public void ShipFiresOnItsOwnAndLiftingTheFingerSlowsTheGameUntilTheNextTouch()
	{
		Level.Enter();
		Level.Start();
		Assert.NotEmpty(Object.FindObjectsOfType<PlayerBulletMove>());
		Level.Lift();
		Assert.Equal(0.1f, Time.timeScale);
		IGMMng.Instance.OnPress(101);
		EngineLoop.Step();
		Assert.Equal(MenuDef.MENUSTATE.ON_GAME_PLAYING, IGMMng.Instance.getState());
		Assert.Equal(1f, Time.timeScale);
	}

	// Map 1's wave of two barrels (data row ObjBarrel). The scene files hold no positions, so the test puts the
	// wave ahead of the camera.
	[Fact]
	public void BulletKillsAnEnemyThatIsCountedScoredAndDropsItsStars()
	{
		Level.Enter();
		Assert.Equal(2, IGMMng.Instance.getAllEnemy());
		GameObject.Find("Map001/Wave1").transform.position = new Vector3(0f, 20f, 60f);
		Level.Start();
		ScreenObj barrel = Object.FindObjectOfType<ScreenObj>();
		Object.FindObjectOfType<PlayerBulletMove>().gameObject.SendMessage("OnTriggerStay", barrel.collider);
		EngineLoop.RunFor(1f);
		Assert.True(barrel == null);
		Assert.Equal(1, IGMMng.Instance.getCurentEnemy());
		Assert.Equal(1, IGMMng.Instance.getCurrentObjDes());
		NumberCounter score = Object.FindObjectOfType<IngameHudIndex>().lbl_Score.GetComponent<NumberCounter>();
		Assert.True(EngineLoop.RunUntil(() => score.Current() == 3333, 5f));
		Assert.Equal(5, Object.FindObjectsOfType<StarScript>().Sum(s => s.numberofstars));
	}

	// Map 2's boss, Boss_01 (data rows Boss_001), on a map 2 the server has opened; the test puts it ahead of the
	// camera. Its hits are DecreaseHP calls: a bullet's DecreaseHP message would reach Boss.DecreaseHP(int) in the
	// stand-in.
	[Fact]
	public void BossSetsUpItsHpBarAHitLowersItAndItsDeathWinsTheLevel()
	{
		Harness.Menu(q => q.OpenMap(2, DefineIDs.MAP_LEVEL_EASY, 0));
		Level.Fight(2);
		Boss boss = Object.FindObjectOfType<Boss>();
		boss.transform.position = new Vector3(0f, 20f, 80f);
		Level.Start();
		UIProgressBar hpBar = null;
		Assert.True(EngineLoop.RunUntil(() => (hpBar = Object.FindObjectOfType<UIProgressBar>()) != null && hpBar.value == 1f, 5f), "no boss HP bar");
		MakeDamageInfo hit = new MakeDamageInfo { damage = 100, damagetype = MakeDamageInfo.DAMAGE_TYPE_NORMAL };
		boss.DecreaseHP(hit);
		Assert.Equal(0.5f, hpBar.value);
		while (boss.bossState != BossDef.STATE.DEATH)
			boss.DecreaseHP(hit);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_VICTORYGAME));
	}

	[Fact]
	public void BoostBoughtBeforeTheStartIsStockedAndUsedInSlowMotionAndAPickedStarCounts()
	{
		Player p = Level.Enter();
		PowerUpIndex powerUps = Object.FindObjectOfType<PowerUpIndex>();
		IGMMng.Instance.OnClick(0);
		Assert.True(EngineLoop.RunUntil(() => p.boosts[0] == 1 && GameInstance.mainPlayerInfo.itemBoostStock.getItemBoost()[0].getCounter() == 1, 5f));
		Assert.Equal(200, p.star);
		Assert.Equal(200, GameInstance.mainPlayerInfo.star);
		GameObject.Find("Map001/Wave1").transform.position = new Vector3(0f, 20f, 60f);
		Level.Start();
		Level.Lift();
		IGMMng.Instance.OnClick(1000);
		Assert.Equal(0, powerUps.getAmountBoostItem(0));
		Assert.Equal(1, powerUps.getItemBoostUse()[0]);
		Assert.True(GameInstance.playerscript.GetSkillManager().IsActive(11));
		Utils.CreateStar(GameInstance.mainPlayer.transform.position, 5, false, StarScript.AppearMoveType.None);
		GameInstance.mainPlayer.SendMessage("OnTriggerEnter", Object.FindObjectOfType<StarScript>().collider);
		Assert.Equal(5, GameInstance.playerscript.GetStarEarned());
		Assert.Equal(5, IGMMng.Instance.getCurentStarDrop());
		// back to full speed, an enemy carrying a gift box and a power-up drops both, and the ship picks them up
		IGMMng.Instance.OnPress(101);
		ScreenObj barrel = Object.FindObjectOfType<ScreenObj>();
		barrel.isHaveGiftBox = barrel.HavePowerUp = true;
		Object.FindObjectOfType<PlayerBulletMove>().gameObject.SendMessage("OnTriggerStay", barrel.collider);
		EngineLoop.RunFor(1f);
		GiftBox box = Object.FindObjectOfType<GiftBox>();
		PowerUpItem powerUp = Object.FindObjectOfType<PowerUpItem>();
		GameInstance.mainPlayer.SendMessage("OnTriggerEnter", box.collider);
		GameInstance.mainPlayer.SendMessage("OnTriggerEnter", powerUp.collider);
		Assert.False(box.gameObject.activeSelf || powerUp.gameObject.activeSelf);
		Assert.Equal(1, GameInstance.playerscript.GetNumberOfGiftBox());
	}

	// Pause, a setting changed and saved, resume, then home, which ends the battle lost; a later FIGHT still enters.
	[Fact]
	public void PauseMenuSavesASettingResumesAndGoesHomeEndingTheBattle()
	{
		Player p = Level.Enter();
		Level.Start();
		Level.Lift();
		IGMMng.Instance.OnClick(71);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_PAUSEGAME, 1f));
		Assert.Equal(0f, Time.timeScale);
		IGMMng.Instance.OnClick(77);
		IGMMng.Instance.OnClick(94);
		IGMMng.Instance.OnClick(100);
		GameLoop.instance.LoadSetting();
		Assert.False(GameLoop.instance.gameSettings.isBGSounds);
		IGMMng.Instance.OnClick(74);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_SLOWGAME, 1f));
		IGMMng.Instance.OnClick(71);
		IGMMng.Instance.OnClick(73);
		Assert.True(Level.BackOnMenu());
		Assert.Equal(-1, p.battleKey);
		Level.Fight(1);
	}

	// Replay from the pause menu takes the map's energy and starts the same level again.
	[Fact]
	public void ReplayTakesEnergyAndReloadsTheLevel()
	{
		Player p = Level.Enter();
		int stamina = p.stamina;
		Level.Start();
		Level.Lift();
		IGMMng.Instance.OnClick(71);
		IGMMng.Instance.OnClick(76);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.ON_START_GAME));
		Assert.Equal("M1_v01", Application.loadedLevelName);
		Assert.Equal(stamina - GameLoop.instance.getMapStamina(), p.stamina);
		Assert.Equal(p.stamina, GameLoop.instance.GetPlayerStamina());
	}

	// The first death offers the free revive (82); the second, with none left, loses the level.
	[Fact]
	public void FreeReviveRestoresTheShipAndADeathWithoutOneLosesTheLevel()
	{
		Player p = Level.Enter();
		Level.Start();
		GameInstance.playerscript.DecreaseHP(100000, false);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_EXPLODEDTIME, 5f));
		EngineLoop.Run(2); // the first-death tutorial points at the revive button
		IGMMng.Instance.OnClick(82);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.ON_GAME_PLAYING, 5f));
		Assert.Equal(GameInstance.playerscript.playerBaseHP, GameInstance.playerscript.GetCurrentHP());
		Assert.Equal(0, p.freeReborn);
		Assert.Equal(0, GameInstance.mainPlayerInfo.freeRebornCounter);
		EngineLoop.RunFor(16f); // the revive's 15 s shield runs out
		GameInstance.playerscript.DecreaseHP(100000, false);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_LOSEGAME));
	}

	// A win brings the stars picked and the map's stars and exp on both sides, mails the level-up diamonds and
	// opens map 2; the win screen counts its lines (a barrel, the stars) in turn up to the level's score; next leads
	// back to the map.
	[Fact]
	public void WinRewardsThePlayerOpensTheNextMapAndLeadsBackToTheMap()
	{
		Player p = Level.Enter();
		GameObject.Find("Map001/Wave1").transform.position = new Vector3(0f, 20f, 60f);
		Level.Start();
		Utils.CreateStar(GameInstance.mainPlayer.transform.position, 5, false, StarScript.AppearMoveType.None);
		GameInstance.mainPlayer.SendMessage("OnTriggerEnter", Object.FindObjectOfType<StarScript>().collider);
		Object.FindObjectOfType<PlayerBulletMove>().gameObject.SendMessage("OnTriggerStay", Object.FindObjectOfType<ScreenObj>().collider);
		EngineLoop.RunFor(1f);
		IGMMng.Instance.ShowEndGame(true);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_VICTORYGAME));
		EndGameScoreCounter counter = Object.FindObjectOfType<EndGameScoreCounter>();
		UILabel total = counter.totalscore;
		Assert.True(EngineLoop.RunUntil(() => total.text == IGMMng.Instance.GetTotalScore(), 10f));
		Transform info = counter.transform.parent;
		Assert.True(EngineLoop.RunUntil(() => info.Find("btnStats").gameObject.activeSelf, 10f));
		Assert.Equal("Score: " + p.Map(1, 0).completedPoint, info.Find("Score").GetComponent<UILabel>().text);
		Assert.Equal(705, p.star);
		Assert.Equal(705, GameInstance.mainPlayerInfo.star);
		Assert.Equal(2, p.level);
		Assert.Equal(2, GameInstance.mainPlayerInfo.level);
		Mail levelUp = p.inbox.Single(m => m.reason == DefineIDs.INBOX_REASON_LEVEL_UP);
		Assert.Equal(levelUp.reward.value, GameInstance.inbox.m_maillist.Single(m => m.m_id == levelUp.id).m_attachment.m_value);
		Assert.NotNull(p.Map(2, 0));
		Assert.Equal(2, GameInstance.worldMapInfo.maxMapId);
		IGMMng.Instance.OnClick(89);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_LEVELUP, 1f));
		IGMMng.Instance.OnClick(93);
		Assert.True(Level.BackOnMenu());
	}

	// A loss with nothing shot shows the lose screen, which counts its lines to the last; its shop shortcut (35)
	// opens the shop on return.
	[Fact]
	public void LossShowsTheLoseScreenWhoseShortcutOpensTheShop()
	{
		Level.Enter();
		Level.Start();
		IGMMng.Instance.ShowEndGame(false);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_LOSEGAME));
		NumberCounter last = Object.FindObjectOfType<EndGameScoreCounter>().numbercounter[15];
		Assert.True(EngineLoop.RunUntil(() => last.Current() == 1, 10f));
		IGMMng.Instance.OnClick(35);
		Assert.True(Level.BackOnMenu(MenuDef.MENUSTATE.SHOP));
	}
}
