/*
 * Fills pre-built ranking rows, one child per entry, with rank, name, score and a Facebook avatar.
 * An avatar comes from GameInstance.fbData.mapAvatarLocal when it is cached. Otherwise a Graph API
 * request returns the picture URL, a coroutine downloads it with WWW, and the callback sets and
 * caches the texture. The entry whose userId is "me" is highlighted and labelled as the player's
 * own score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public class LocalRankingInfo : MonoBehaviour
{
	private delegate void LoadPictureCallback(Texture texture, UITexture av, string id);

	public LocalRankingInfo()
	{
	}

	public void UpdateRankingList(RankFBInfo[] rankFBInfo)
	{
		if (rankFBInfo == null || rankFBInfo.Length == 0)
		{
			Utils.Log("<color=red>Error: Null rankFBInfo</color>");
			return;
		}
		Vector4 highlightColor = new Vector4(0.9f, 0.8f, 0.01f, 1f);
		// Row i is child i of this transform, so there must be at least as many children as
		// entries.
		for (int i = 0; i < rankFBInfo.Length; i++)
		{
			UILabel rankLabel = base.transform.GetChild(i).transform.FindChild("txtRank").GetComponent<UILabel>();
			UILabel nameLabel = base.transform.GetChild(i).transform.FindChild("txtName").GetComponent<UILabel>();
			UILabel scoreLabel = base.transform.GetChild(i).transform.FindChild("txtTotalScore").GetComponent<UILabel>();
			UITexture avatarTexture = base.transform.GetChild(i).transform.FindChild("Avatar").GetComponent<UITexture>();
			if (GameInstance.fbData.mapAvatarLocal.ContainsKey(rankFBInfo[i].userId))
			{
				this.addAvatarFacebook(avatarTexture, GameInstance.fbData.mapAvatarLocal[rankFBInfo[i].userId]);
			}
			else
			{
				string pictureURL = Utils.GetPictureURL(rankFBInfo[i].userId, new int?(60), new int?(60), null);
				this.LoadPictureAPI(pictureURL, avatarTexture, rankFBInfo[i].userId, delegate(Texture pictureTexture, UITexture uiav, string id)
				{
					// The download finishes later, so a missing texture or a row destroyed in the
					// meantime is skipped.
					if (pictureTexture != null && uiav != null)
					{
						this.addAvatarFacebook(uiav, pictureTexture);
						GameInstance.fbData.mapAvatarLocal.Add(id, pictureTexture);
					}
				});
			}
			rankLabel.text = (i + 1).ToString();
			nameLabel.text = rankFBInfo[i].userName.ToString();
			scoreLabel.text = rankFBInfo[i].userScore.ToString();
			if (rankFBInfo[i].userId.CompareTo("me") == 0)
			{
				rankLabel.color = highlightColor;
				nameLabel.color = highlightColor;
				scoreLabel.color = highlightColor;
				nameLabel.text = "My score";
			}
			base.transform.GetChild(i).gameObject.SetActive(true);
		}
		base.transform.parent.GetComponent<UIPanel>().Refresh();
	}

	public void RefreshDisplay()
	{
		// Destroy is deferred to the end of the frame, so childCount stays the same through the
		// loop and every row is removed.
		for (int i = 0; i < base.transform.childCount; i++)
		{
			UnityEngine.Object.Destroy(base.transform.GetChild(i).gameObject);
		}
	}

	private void addAvatarFacebook(UITexture _av, Texture _tex)
	{
		_av.mainTexture = _tex;
	}

	private void LoadPictureAPI(string url, UITexture av, string id, LocalRankingInfo.LoadPictureCallback callback)
	{
		FB.API(url, HttpMethod.GET, delegate(FBResult result)
		{
			// On error the callback is never called, so the avatar keeps whatever texture it
			// already had.
			if (result.Error != null)
			{
				Utils.LogError(result.Error);
				return;
			}
			string pictureUrl = Utils.DeserializePictureURLString(result.Text);
			base.StartCoroutine(this.LoadPictureEnumerator(pictureUrl, av, id, callback));
		}, (Dictionary<string, string>)null);
	}

	private IEnumerator LoadPictureEnumerator(string url, UITexture av, string id, LocalRankingInfo.LoadPictureCallback callback)
	{
		WWW www = new WWW(url);
		yield return www;
		callback(www.texture, av, id);
		yield break;
	}
}
