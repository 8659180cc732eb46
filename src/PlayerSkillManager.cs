/*
 * Tracks the player's active timed and counted skills and shows them in the HUD. AddSkill keeps at
 * most one entry per skill id, replacing any older one, and shows an info popup. Each frame Update
 * ticks remaining times, removes spent skills, refreshes one HUD slot per skill and hides the
 * popup five seconds after it was shown. The HUD is the list from IGMMng, whose last child is the
 * popup and whose other children are icon slots.
 */
using UnityEngine;
using System.Collections.Generic;


public class PlayerSkillManager : MonoBehaviour {

	/// <summary>
	/// Indexed by SkillId, so ids must lie between 0 and 14.
	/// </summary>
	private string[] skillicon = { 	"player_skill_lazer", 
									"player_skill_shield_2",
									"player_skill_time",
									"player_skill_buff_stars", 
									"player_skill_buff_exp",
									"player_skill_buff_damage",
									"player_skill_regent_hp",
									"player_skill_shield",
									"player_skill_crazy_bullet",
									"player_skill_angle_beside_me",
									"player_skill_babes",
									"player_skill_super_boom",
									"player_skill_rocket_wall",
									"player_skill_lightning",
									"player_skill_max_gun" 
									};
	
	private List<PlayerSkill> listSkill = new List<PlayerSkill>();
	private float timeshowinfo = 0;

	void Start () 
	{
	
	}
	
	public void AddSkill(PlayerSkill skill)
	{
		Utils.Log ("add skill");
		// Removing first keeps one entry per id, so the lookups below find just that one.
		CheckExistAndRemove(skill.SkillId);
		listSkill.Add(skill);
		ShowInfoSkill(skill);
		
	}
	
	public int NumberOfActiveSkill()
	{
		return listSkill.Count;
	}
	
	public bool IsActive(int skillID)
	{
		for(int i = 0; i < listSkill.Count; i++)
		{
			if(listSkill[i].SkillId == skillID)
			{
				return true;
			}
		}
		
		return false;
	}
	
	public void CheckExistAndRemove(int skillId)
	{
		for(int i = 0; i < listSkill.Count;i++)
		{
			if(listSkill[i].SkillId == skillId)
			{
				listSkill.RemoveAt(i);
				return;
			}
		}
	}
	
	void Update () 
	{
		UpdateSkillTime();
		UpdateSkillIconDisplay();
		UpdateInfoSkill();
	}
	
	void UpdateSkillTime()
	{
		for(int i = 0 ; i < listSkill.Count; i++)
		{
				
			// Every skill's time counts down, but only time-bound skills are removed by it; the
			// others are removed once Value reaches 0 or less.
			listSkill[i].RemainTime -= Time.deltaTime;
			
			if( listSkill[i].isRemainByTime )
			{
				if( listSkill[i].RemainTime < 0 )
				{
					Utils.Log ("remove skill time over");
					
					// Skill 14 calls SetPlayerGunShooting(true, false) as it expires.
					if(listSkill[i].SkillId == 14 )
					{
						GameInstance.playerscript.SetPlayerGunShooting(true,false);
					}
					
					listSkill.RemoveAt(i);
				}
			}
			else
			{
				if( listSkill[i].Value <= 0 )
				{
					Utils.Log  ("remove skill value over");
					listSkill.RemoveAt(i);
				}
			}
		}
	}
	
	void UpdateInfoSkill()
	{
		// timeshowinfo starts at 0, so the popup stays hidden until a skill is added, and is
		// hidden again every frame once its five seconds pass.
		if(IGMMng.Instance != null && Time.time > timeshowinfo)
		{
			GameObject sl = IGMMng.Instance.GetListSkill();
			GameObject si = sl.transform.GetChild(sl.transform.childCount-1).gameObject;
			si.SetActive(false);
		}
	}
	
	void ShowInfoSkill(PlayerSkill skill)
	{
		if(IGMMng.Instance != null)
		{
			GameObject sl = IGMMng.Instance.GetListSkill();
			GameObject si = sl.transform.GetChild(sl.transform.childCount-1).gameObject;
			si.SetActive(true);
	
			UILabel des = si.transform.GetChild(0).gameObject.GetComponent<UILabel>();
			
			// Ids 3, 4 and 5 pick texts 0, 1 and 2 and show their value as a percent, e.g. 0.3
			// shows as 30; id 6 uses text 3 with the raw value; other ids use text 0 with the raw
			// value.
			string d = TextResource.Instance.GetText(0);
			float v = skill.Value;
			switch(skill.SkillId)
			{
				case 3 :
					d = TextResource.Instance.GetText(0);
					v = skill.Value*100;
					break;
				case 4 :
					d = TextResource.Instance.GetText(1);
					v = skill.Value*100;
					break;
				case 5 :
					d = TextResource.Instance.GetText(2);
					v =  skill.Value*100;
					break;
				case 6 :
					d = TextResource.Instance.GetText(3);
					break;
				default:break;
			}
			d = Utils.ParseString(d,v);
			des.text = d;
			
			timeshowinfo = Time.time + 5.0f;
			
		}
	}
	
	string GetSkillDes(PlayerSkill skill)
	{
			// Returns the first matching combo skill description, or an empty string when none
			// matches.
			for(int i = 0; i < GameCore.Instance.comboskillData.m_comboskill.Length; i++)
			{
				if(skill.SkillId == GameCore.Instance.comboskillData.m_comboskill[i].m_id)
				{
					return GameCore.Instance.comboskillData.m_comboskill[i].m_description;
				}
			}
			
			return string.Empty;
	}
	
	void UpdateSkillIconDisplay()
	{
		if(IGMMng.Instance != null)
		{
			GameObject skillicons = IGMMng.Instance.GetListSkill();
			// The last child is the popup, so it is left out; slots past the skill count are
			// hidden.
			for(int i = 0; i < (skillicons.transform.childCount - 1); i++)
			{
				if(i >= listSkill.Count)
				{
					skillicons.transform.GetChild(i).gameObject.SetActive(false);
				}
				else
				{
					PlayerSkill skill = listSkill[i];
					
					skillicons.transform.GetChild(i).gameObject.SetActive(true);
					
					GameObject icon = skillicons.transform.GetChild(i).GetChild(1).gameObject;
					GameObject LeftTxt = skillicons.transform.GetChild(i).GetChild(3).gameObject;
					
					UISprite sprites = icon.GetComponent<UISprite>();
					
					sprites.spriteName = skillicon[skill.SkillId];

					UILabel leftt = LeftTxt.GetComponent<UILabel>();
					
					if(skill.isRemainByTime)
					{
						
						// Time-bound skills show seconds left to one decimal, e.g. 3.46 shows as
						// 3.5; others show their value with no decimals.
						leftt.text = skill.RemainTime.ToString("F1");
					}
					else
					{
						leftt.text = skill.Value.ToString("F0");
						
					}
				}
			
			}
		}
	}

	void UpdateIcon(int index,GameObject iconobj)
	{
		PlayerSkill skill = listSkill[index];
		iconobj.SetActive(true);
		
		GameObject icon = iconobj.transform.GetChild(1).gameObject;
		GameObject LeftTxt = iconobj.transform.GetChild(3).gameObject;
		
		UISprite sprites = icon.GetComponent<UISprite>();
		
		sprites.spriteName = skillicon[skill.SkillId];
		
		UILabel leftt = LeftTxt.GetComponent<UILabel>();
		leftt.text = skill.RemainTime.ToString();
	}
	
	/// <summary>
	/// Each lookup uses the first match; the getters give null or 0 for a missing id, and the
	/// setters then do nothing.
	/// </summary>
	public PlayerSkill GetActiveSkill(int id)
	{
		
		for(int i = 0; i < listSkill.Count; i++)
		{
			if(listSkill[i].SkillId == id)
			{
				return listSkill[i];
			}
		}
		return null;
	}
	
	public void UpdateSkillValue(int id, float value)
	{
		for(int i = 0; i < listSkill.Count; i++)
		{
			if(listSkill[i].SkillId == id)
			{
				listSkill[i].Value = value;
				break;
			}
		}
	}
	
	public float GetSkillValue(int id)
	{
		for(int i = 0; i < listSkill.Count; i++)
		{
			if(listSkill[i].SkillId == id)
			{
				return listSkill[i].Value;
			}
		}
		return 0;
	}
	
	public void UpdateSkillTime(int id, float time)
	{
		for(int i = 0; i < listSkill.Count; i++)
		{
			if(listSkill[i].SkillId == id)
			{
				listSkill[i].RemainTime = time;
				break;
			}
		}
	}
	
	public float GetSkillRemainTime(int id)
	{
		for(int i = 0; i < listSkill.Count; i++)
		{
			if(listSkill[i].SkillId == id)
			{
				return listSkill[i].RemainTime;
			}
		}
		return 0.0f;
	}
	
}
