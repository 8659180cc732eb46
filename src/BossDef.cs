// Boss_09 names the state and fight step enums without the BossDef prefix.
global using STATE = BossDef.STATE;
global using STEPFIGHT = BossDef.STEPFIGHT;

/// <summary>
/// Enums of the Boss family: life states, fight phases, side of the screen, setup errors, and the
/// node ids of Boss_05's guns (matched against WeaponBossNode.GetNodeBossID).
/// </summary>
public class BossDef
{
	public enum STATE
	{
		BEGIN,
		WARNING,
		APPEAR,
		APPEARING,
		ENTER,
		AWAKE,
		FIGHT,
		FIGHTMAIN,
		DEATH
	}

	public enum STEPFIGHT
	{
		FIGHT_1,
		FIGHT_2,
		FIGHT_3,
		FIGHT_4,
		FIGHT_5
	}

	public enum BOSSPOSITION
	{
		LEFT,
		MID,
		RIGHT
	}

	public enum ERROR
	{
		SUCCESSFULL,
		MISSINGDATA,
		UNUSINGAIPATH,
		MISSINGBOSSWEAPON,
		MISSINGBOSSWEAPONDATA
	}

	public enum NODEGUN
	{
		TOP01,
		TOP02,
		LEFT01,
		LEFT02,
		RIGHT01,
		RIGHT02,
		ONLY01,
		ONLY02,
		ONLY03,
		BODY01
	}
}
