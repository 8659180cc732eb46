/*
 * Shows a map mission's progress as stars earned over its element count, together with the
 * mission's first reward. UpdateReward hides the whole object when there is no reward. Otherwise
 * it colours the progress text and toggles the claimed marker, then hands the first reward to
 * UpdateRewardItem. That method hides every type icon, shows the one for the reward type and sets
 * the background and count. Item rewards instead take their icon and background from
 * UpdateItemAttachment.
 */
using UnityEngine;

public class MapMissionRewardDisplay : MonoBehaviour {

    public const string SHORTCUT_BG_1 = "BG_Rare01";
    public const string SHORTCUT_BG_2 = "BG_Rare02";
    public const string SHORTCUT_BG_3 = "BG_Rare03";
    public const string SHORTCUT_BG_4 = "BG_Rare04";
    public const string SHORTCUT_BG_5 = "BG_Rare05";

    public const int ITEM_TYPE_INDEX_STAR = 0;
    public const int ITEM_TYPE_INDEX_DIAMOND = 1;
    public const int ITEM_TYPE_INDEX_ITEM = 2;
    public const int ITEM_TYPE_INDEX_STAMINA = 3;
	public const int ITEM_TYPE_INDEX_EXP = 4;

	public UILabel progress;
	public GameObject Claimed;
	public UILabel Count;
	public UISprite BG;
	public UISprite ItemIcon;

	/// <summary>
	/// Indexed by the ITEM_TYPE_INDEX constants, so each switch case needs an entry at its index.
	/// </summary>
	public GameObject[] ItemTypes;

	void HideAllIcon(){
		for(int i=0;i<ItemTypes.Length;i++){
			ItemTypes[i].SetActive(false);		
		}
	}

	public void UpdateReward(MapMission mission){
		if(mission.reward == null){
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		progress.text = mission.GetTotalStars() + "/" + mission.missionelement.Length;
		// Example: 3/3 turns green and shows the marker, while 2/3 stays white and hides it.
		if(mission.GetTotalStars() == mission.missionelement.Length){
			progress.color = Color.green;
			Claimed.SetActive(true);
		}else{
			progress.color = Color.white;
			Claimed.SetActive(false);
		}
		RewardLevelUpElem[] items = mission.reward.getRewardElem (); 
		//Show only 1 item
		UpdateRewardItem(items[0]);
	}

	void UpdateRewardItem(RewardLevelUpElem item){
		HideAllIcon ();

		// Reward type codes don't match the icon indices: type 3 shows index 1 and type 1 shows
		// index 4. Any unlisted type leaves every icon hidden and the background and count
		// unchanged.
		switch (item.getType()) {
		case 3: //DIAMOND
			BG.spriteName = SHORTCUT_BG_2;
			ItemTypes [ITEM_TYPE_INDEX_DIAMOND].SetActive (true);
			Count.text = item.getValue ().ToString ();
			break;
		case 1: //GOLD
			BG.spriteName = SHORTCUT_BG_2;
			ItemTypes [ITEM_TYPE_INDEX_EXP].SetActive (true);
			Count.text = item.getValue ().ToString ();
			break;
		case 2: //ITEM
			ItemTypes [ITEM_TYPE_INDEX_ITEM].SetActive (true);
			// The count is blanked here, and the background is chosen in UpdateItemAttachment.
			Count.text = string.Empty;
			UpdateItemAttachment (item);
			break;
		case 4: //STAMINA
			BG.spriteName = SHORTCUT_BG_2;
			ItemTypes [ITEM_TYPE_INDEX_STAMINA].SetActive (true);
			Count.text = item.getValue ().ToString ();
			break;
		case 0: //STAR
			BG.spriteName = SHORTCUT_BG_2;
			ItemTypes [ITEM_TYPE_INDEX_STAR].SetActive (true);
			Count.text = item.getValue ().ToString ();
			break;
		}
	}

	void UpdateItemAttachment(RewardLevelUpElem item){
		// For item rewards the reward value is used as the core item id.
		InventoryCoreItem core = MenuResource.Instance.inventoryitemData.GetCoreItem (item.getValue ());
		ItemIcon.spriteName = core.m_sprite_name;
		// fx 1 to 4 select BG_Rare02 to BG_Rare05, and any other fx keeps BG_Rare01. Example: fx 3
		// gives BG_Rare04.
		string bgName = SHORTCUT_BG_1;
		switch (item.getFx ()) {
		case 1:
			bgName = SHORTCUT_BG_2;
			break;
		case 2:
			bgName = SHORTCUT_BG_3;
			break;
		case 3:
			bgName = SHORTCUT_BG_4;
			break;
		case 4:
			bgName = SHORTCUT_BG_5;
			break;
		}
		BG.spriteName = bgName;
	}
}
