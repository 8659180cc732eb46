using UnityEngine;

/// <summary>
/// Combo levels of the older in-game HUD (ComboBar). Reaching a level's score drops a ComboBox
/// ahead of the player; shooting it down gives that level's reward.
/// </summary>
public class ComboSystem
{
	// Score needed for each level, level 1 first.
	private static readonly int[] scores = { 200, 500, 900, 1400, 2000, 2700, 3500, 4400 };

	// Reward of each level.
	private static readonly ComboData[] rewards = {
		new ComboData(ComboSystemReward.STAR, 10, 0),
		new ComboData(ComboSystemReward.EXP, 50, 0),
		new ComboData(ComboSystemReward.BUFF_STAR, 0.5f, 20),
		new ComboData(ComboSystemReward.BUFF_EXP, 0.5f, 20),
		new ComboData(ComboSystemReward.BUFF_DAMAGE, 0.25f, 20),
		new ComboData(ComboSystemReward.HP_REGENERATION, 5, 20),
		new ComboData(ComboSystemReward.SKILL_SHIELD, 0, 10),
		new ComboData(ComboSystemReward.TIME_SLOW, 0, 0)
	};

	public static int GetMaxLevel()
	{
		return scores.Length;
	}

	public static int GetScore(int level)
	{
		return scores[level - 1];
	}

	public static string GetTitle(int level)
	{
		return "Combo x" + level;
	}

	/// <summary>
	/// Drops the level's box from above, 15 units ahead of the player; it takes 100 HP per level.
	/// Layer 12 lets the player's bullets hit it.
	/// </summary>
	public static void CreateComboReward(int level)
	{
		GameObject box = new GameObject("ComboBox");
		box.layer = 12;
		box.transform.position = new Vector3(0f, 30f, GameInstance.mainPlayer.transform.position.z + 15f);
		box.AddComponent<SphereCollider>();
		ComboBox combo = box.AddComponent<ComboBox>();
		combo.BaseHP = 100 * level;
		combo.SetComboReward(rewards[level - 1]);
		combo.Init();
	}

	public static void GiveComboReward(ComboData data, Vector3 pos)
	{
		CPlayer player = GameInstance.playerscript;
		switch (data.rewardId)
		{
		case ComboSystemReward.STAR:
			StarPatternHelper.CreateStarByPattern(pos, (int)data.value);
			break;
		case ComboSystemReward.EXP:
			player.EarnEXP((int)data.value);
			break;
		case ComboSystemReward.BUFF_STAR:
			player.ActiveSkill(new PlayerSkill(3, data.duration, data.value, true));
			break;
		case ComboSystemReward.BUFF_EXP:
			player.ActiveSkill(new PlayerSkill(4, data.duration, data.value, true));
			break;
		case ComboSystemReward.BUFF_DAMAGE:
			player.ActiveSkill(new PlayerSkill(5, data.duration, data.value, true));
			break;
		case ComboSystemReward.HP_REGENERATION:
			player.ActiveSkill(new PlayerSkill(6, data.duration, data.value, true));
			break;
		case ComboSystemReward.SKILL_SHIELD:
			player.ActiveShield(0, (int)data.duration);
			break;
		case ComboSystemReward.TIME_SLOW:
			player.UseSkill(0);
			break;
		}
	}
}
