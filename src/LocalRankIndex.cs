/*
 * Forwards a local ranking array to the assigned ranking list, and does nothing when no list is
 * assigned.
 */
using UnityEngine;

public class LocalRankIndex : MonoBehaviour
{
	public UIButton btnBack;
	public LocalRankingInfo rankingInfo;

	public void UpdateTopHightScore(RankFBInfo[] localRankFBInfo)
	{
		if (rankingInfo)
		{
			rankingInfo.UpdateRankingList(localRankFBInfo);
		}
	}
}
