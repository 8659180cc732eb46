using System.Collections;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

/// <summary>
/// One row of the friend ranking: rank, name, the score of the page shown and the avatar, with a
/// button that opens the friend's equipment and one that sends the friend energy.
/// </summary>
public class RankInfoIndex : MonoBehaviour
{
	public UILabel txtRank;
	public UILabel txtName;
	public UILabel txtScore;
	public UITexture avatar;
	public MenuButtonID btnUserInfo;
	public FriendIDClick btnSendEnergy;

	public RankFBInfo info;

	/// <summary>
	/// index is the friend's place in mainPlayerInfo.rankFBInfo; the user info button carries it
	/// as RANKING_USER_INFO * BUTTON_MASK + index.
	/// </summary>
	public void InitRank(RankFBInfo _info, int index)
	{
		info = _info;
		txtName.text = info.userName;
		btnUserInfo.setButtonId((int)MenuDef.BUTTONID.RANKING_USER_INFO * RankingInfo.BUTTON_MASK + index);
		btnSendEnergy.avatarId = info.userId;
		if (GameInstance.fbData.mapAvatarMain.ContainsKey(info.userId))
		{
			avatar.mainTexture = GameInstance.fbData.mapAvatarMain[info.userId];
		}
		else
		{
			FB.API(Utils.GetPictureURL(info.userId, 60, 60), HttpMethod.GET, OnPictureURL, (Dictionary<string, string>)null);
		}
	}

	/// <summary>
	/// Page -1 is the campaign score; pages 0..2 are the friend's rankingInfos.
	/// </summary>
	public int getValue(int page)
	{
		return page < 0 ? info.userScore : info.rankingInfos[page];
	}

	public void UpdateRank(int page, int rank)
	{
		txtRank.text = rank.ToString();
		txtScore.text = getValue(page).ToString();
		// The grid lays the rows out by name.
		gameObject.name = rank.ToString("D3");
	}

	public void UpdateName(string name)
	{
		txtName.text = name;
	}

	private void OnPictureURL(FBResult result)
	{
		if (result.Error != null)
		{
			Utils.LogError(result.Error);
			return;
		}
		StartCoroutine(LoadAvatar(Utils.DeserializePictureURLString(result.Text)));
	}

	private IEnumerator LoadAvatar(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		avatar.mainTexture = www.texture;
		GameInstance.fbData.mapAvatarMain[info.userId] = www.texture;
	}
}
