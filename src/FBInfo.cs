/*
 * Serializable holders for a Facebook user's id, name and avatar, and for a ranking entry with id,
 * name, aircraft, score and an int array sized by InitRankingInfos.
 */
using UnityEngine;

[System.Serializable]
public class UserFBInfo{
	
	public string userId;
	public string userName;
	public string userAvatar;
	
	public UserFBInfo(){
		
	}
	
}

[System.Serializable]
public class RankFBInfo{

    public string userId;
    public string userName;
	public int aircraftID;
	public int userScore;
	public string donatedInfos;
	public int[]  rankingInfos;

    public RankFBInfo()
    {
        
    }

	public void InitRankingInfos()
	{
		// One zeroed slot for each index below RANKING_FRIENDS.MAX.
		rankingInfos = new int[(int)RANKING_FRIENDS.MAX];
		for(int i = 0; i < (int)RANKING_FRIENDS.MAX; ++i)
		{
			rankingInfos[i] = 0;
		}
	}
}
