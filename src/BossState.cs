/// <summary>
/// Boss01's reactions, numbered as the FUBoss.STATE steps its weapon losses set.
/// </summary>
public enum BossState
{
	Behit_Left = (int)FUBoss.STATE.STEP1,
	Behit_Right = (int)FUBoss.STATE.STEP2,
	Idle2 = (int)FUBoss.STATE.STEP3
}
