using System.Collections;
using UnityEngine;

/// <summary>
/// One friend in the invite list: name, avatar (loaded once the row is on screen) and a tick that
/// puts the friend in GameInstance.fbData.InviteTo.
/// </summary>
public class FriendInviteInfo : MonoBehaviour
{
	public UILabel txtName;
	public UITexture avatar;
	public GameObject check;

	public UserFBInfo info;

	private bool isAvatarLoading;

	public void UpdateDate(UserFBInfo _info)
	{
		info = _info;
		txtName.text = info.userName;
		onRefresh();
	}

	public void onRefresh()
	{
		check.SetActive(GameInstance.fbData.CheckCheck(info.userId));
	}

	public bool CheckVisible()
	{
		return avatar.isVisible;
	}

	public void updateVisible()
	{
		if (isAvatarLoading || !CheckVisible())
		{
			return;
		}
		isAvatarLoading = true;
		if (GameInstance.fbData.mapAvatarInvite.ContainsKey(info.userId))
		{
			avatar.mainTexture = GameInstance.fbData.mapAvatarInvite[info.userId];
		}
		else
		{
			StartCoroutine(LoadAvatar());
		}
	}

	public void SetSelect(bool _isSelect)
	{
		check.SetActive(_isSelect);
		if (_isSelect && !GameInstance.fbData.CheckCheck(info.userId))
		{
			GameInstance.fbData.InviteTo.Add(info.userId);
		}
	}

	/// <summary>
	/// An empty text shows every friend; otherwise only names containing it, in any case.
	/// </summary>
	public void onSearch(string txt)
	{
		gameObject.SetActive(info.userName.ToLower().Contains(txt.ToLower()));
	}

	public void OnClickFriend()
	{
		if (check.activeSelf)
		{
			GameInstance.fbData.InviteTo.Remove(info.userId);
		}
		SetSelect(!check.activeSelf);
		MenuMng.Instance.OnClick(MenuMng._APPREQUEST_SELECT, -1);
	}

	private IEnumerator LoadAvatar()
	{
		WWW www = new WWW(info.userAvatar);
		yield return www;
		avatar.mainTexture = www.texture;
		GameInstance.fbData.mapAvatarInvite[info.userId] = www.texture;
	}
}
