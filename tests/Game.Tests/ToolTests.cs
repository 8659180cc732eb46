/*
 * Drives cheat buttons and the defence-mode components directly, with no menu flow. The defence
 * tests build GameObjects with the exact names the components search for and then trigger them
 * with SendMessage or by setting input. Each test checks the resulting objects, cameras, positions
 * or colours. Several steps depend on order: prefabs are loaded before the button is clicked, the
 * grid is filled while it is inactive, and the cell gets one loop step before the trigger calls.
 */
using UnityEngine;
using Xunit;

// Cheat tools and the defence-mode prototype (no scene loads that mode: each test makes the blank objects
// its components find by name).
public class ToolTests
{
	public ToolTests() { Harness.Fresh(); }

	[Fact]
	public void CheatWinEndsTheBattleWithFiveMillionStars()
	{
		Player p = Level.Enter();
		// The stars are read before the level starts, so the cheat's full award shows in the
		// difference.
		int star = p.star;
		Level.Start();
		// A bare GameObject is enough for CheatIndex; CHEAT_W must win the battle and add
		// 5,000,000 stars on the server, which the client then mirrors.
		new GameObject("Cheat").AddComponent<CheatIndex>().OnClick((int)MenuDef.BUTTONID.CHEAT_W);
		Assert.True(Level.Shows(MenuDef.MENUSTATE.IGM_VICTORYGAME, 10f));
		Assert.Equal(star + 5000000, p.star);
		Assert.Equal(p.star, GameInstance.mainPlayerInfo.star);
	}

	[Fact]
	public void DefenceAttackButtonHidesTheDefenceHudSwitchesCameraAndSpawnsThePlayer()
	{
		// Loads the game's prefabs first. CloudStart(Clone) is the name Unity gives an instance
		// made from a prefab, so the click needs them already loaded.
		new GameCore().resources.LoadGameObject();
		GameObject hud = new GameObject("UI Root Defence");
		Camera defence = new GameObject("CamDefense").AddComponent<Camera>();
		Camera attack = new GameObject("CamMove").AddComponent<Camera>();
		// The attack camera starts disabled, so finding it enabled later can only come from the
		// click.
		attack.enabled = false;
		GameObject button = new GameObject("Attack");
		button.AddComponent<DefenseHudAttackButton>();
		button.SendMessage("OnClick");
		// The HUD root, the button itself and the defence camera must all end up inactive or
		// disabled.
		Assert.False(hud.activeSelf || button.activeSelf || defence.enabled);
		Assert.True(attack.enabled);
		Assert.NotNull(GameObject.Find("CloudStart(Clone)"));
		Assert.NotNull(GameInstance.mainPlayer);
	}

	[Fact]
	public void DefenceHudBuildsItsItemsAndTheCameraPansByDrag()
	{
		// A template item with an Icon sprite child; the grid copies it once for each name.
		GameObject item = new GameObject("Item");
		item.AddComponent<DefenseHudItem>();
		new GameObject("Icon").AddComponent<UISprite>().transform.parent = item.transform;
		GameObject grid = new GameObject("Grid");
		// The grid stays inactive while its fields are set, because activating it is what makes it
		// build the items.
		grid.SetActive(false);
		grid.AddComponent<UIGrid>();
		DefenseHudGrid hudGrid = grid.AddComponent<DefenseHudGrid>();
		hudGrid.huditem = item;
		hudGrid.listHudName = new string[] { "tank", "plane" };
		hudGrid.listHudIndex = new int[] { 3, 5 };
		grid.SetActive(true);
		Assert.Equal(2, grid.transform.childCount);
		// The second copy carries "plane" and index 5, so names and indexes are paired by
		// position.
		Assert.Equal("plane", grid.transform.GetChild(1).GetChild(0).GetComponent<UISprite>().spriteName);
		Assert.Equal(5, grid.transform.GetChild(1).GetComponent<DefenseHudItem>().itemIndex);

		new GameObject("CamDefense").AddComponent<Camera>();
		GameObject rig = new GameObject("Rig");
		// The rig starts at z 100 and the drag must move it from there.
		rig.transform.position = new Vector3(0f, 50f, 100f);
		rig.AddComponent<CamDefMove>();
		// Holds the button at y 400, steps once, then drags to y 300 for ten frames before
		// releasing.
		Input.SetMousePosition(new Vector3(600f, 400f, 0f));
		Input.SetMouseButton(0, true);
		EngineLoop.Step();
		Input.SetMousePosition(new Vector3(600f, 300f, 0f));
		EngineLoop.Run(10);
		Input.SetMouseButton(0, false);
		EngineLoop.Step();
		float z = rig.transform.position.z;
		EngineLoop.Run(10);
		// z must rise above 100 but stay below 745. The ten frames after release must leave it
		// unchanged, so panning stops when the button is up.
		Assert.True(z > 100f && z < 745f, "z " + z);
		Assert.Equal(z, rig.transform.position.z);
	}

	[Fact]
	public void DefenceCellTouchedByAnObjectBecomesLandButNotByAnotherCell()
	{
		GameObject cell = new GameObject("Cell");
		// A material made from a null shader gives the renderer a material whose colour can be
		// read back.
		cell.AddComponent<MeshRenderer>().sharedMaterial = new Material((Shader)null);
		CellTracking tracking = cell.AddComponent<CellTracking>();
		// One loop step lets the component set itself up before the trigger calls.
		EngineLoop.Step();
		GameObject other = new GameObject("OtherCell");
		// The cellTracking tag marks another cell, and touching one must leave this cell free.
		other.tag = "cellTracking";
		cell.SendMessage("OnTriggerStay", other.AddComponent<BoxCollider>());
		Assert.Equal(CellTracking.CELL_FREE, tracking.GetCellType());
		// An untagged collider turns the cell into land and paints its material red.
		cell.SendMessage("OnTriggerStay", new GameObject("House").AddComponent<BoxCollider>());
		Assert.Equal(CellTracking.CELL_LAND_COLLIDER, tracking.GetCellType());
		Assert.Equal(Color.red, cell.GetComponent<Renderer>().material.color);
	}
}
