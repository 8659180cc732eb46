/// <summary>
/// Animator parameter names of Boss_01's body, tubes and guns.
/// </summary>
public class ANIMBOSSCTRL
{
	public const string ANIMBOSS_IDLE_1 = "isIdle_1";
	public const string ANIMBOSS_IDLE_2 = "isIdle_2";
	public const string ANIMBOSS_IDLE_3 = "isIdle_3";
	public const string ANIMBOSS_DEATH = "isDeath";
	public const string ANIMBOSS_STOP = "isStop";
	public const string ANIMBOSSTUBE_ATT = "isAttack";
	public const string ANIMBOSSTUBE_STOPATT = "isStopAttack";
}
