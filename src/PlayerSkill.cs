/// <summary>
/// One running skill or power-up in PlayerSkillManager. A time skill ends when RemainTime runs
/// out, the others when Value drops to 0.
/// </summary>
public class PlayerSkill
{
	/// <summary>
	/// Skill ids used by the older InGameMenu.
	/// </summary>
	public class ID
	{
		// CPlayer.UseSkill(0), the slow motion.
		public const int PotatoGun = 0;
		// The EXP buff, whose Value is the bonus fraction.
		public const int Angel = 4;
	}

	public int SkillId;
	public float Duration;
	public float RemainTime;
	public float Value;
	public bool isRemainByTime;

	public PlayerSkill(int skillId, float duration, float value, bool remainByTime)
	{
		SkillId = skillId;
		Duration = duration;
		RemainTime = duration;
		Value = value;
		isRemainByTime = remainByTime;
	}
}
