/*
 * Each time this Unity panel is enabled, it reads the player's connect rewards and picks which
 * description to show: the reward infos and first description when rewards exist, or the second
 * description alone when none do. Disabling it destroys the reward grid's children beyond the
 * first two.
 */
using UnityEngine;
public class ConnetFbIndex : MonoBehaviour 
{
	public UIButton btnNext = null;
	public RewardGrid rwGrid;
	public GameObject earnRewardInfos;
	public GameObject[] listDescriptions;
	public void SetUpButtonID()
	{
		setMenuButtonId(btnNext, MenuDef.BUTTONID.NEXT);
	}
    private void setMenuButtonId(UIButton obj, MenuDef.BUTTONID id)
    {

        int buttonID = (int)id;
        MenuButtonID mbi = obj.GetComponent<MenuButtonID>();
        mbi.setButtonId(buttonID);
    }
    void OnEnable() 
	{
		UpdateGetGiftItem ();
	}
	void OnDisable()
	{
		// Starting at index 2 keeps the first two children. Unity defers Destroy to the end of the
		// frame, so childCount stays stable during the loop.
		for (int index = 2; index <  rwGrid.transform.childCount; index ++) 
		{
			Destroy (rwGrid.transform.GetChild (index).gameObject);
		}
	}
	public void UpdateGetGiftItem()
	{
		RewardLevelUpElem[] rewards = GameInstance.mainPlayerInfo.rewardConnetFB.getRewardElem ();
		// A null reward array and an empty one both take the no-rewards branch.
		if (rewards == null || rewards.Length == 0) 
		{
			ShowDescriptionWithoutRewards();
		}
		else{
			ShowDescriptionWithRewards();
			rwGrid.UpdateLevelUpItem(rewards, true);
		}
	}
	void ShowDescriptionWithoutRewards()
	{
		earnRewardInfos.SetActive(false);
		listDescriptions [0].SetActive (false);
		listDescriptions [1].SetActive (true);
	}
	void ShowDescriptionWithRewards()
	{
		earnRewardInfos.SetActive(true);
		listDescriptions [0].SetActive (true);
		listDescriptions [1].SetActive (false);
	}
}
