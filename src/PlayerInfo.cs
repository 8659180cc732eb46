/*
 * Keeps the signed-in player's profile and derives combat stats from it. LoadData reads the user
 * id and session, decodes the nested info record through ReadInfo, then loads the item stock; each
 * sub-record is decoded by its own class, such as BonusProperties and ItemStock. Stat getters add
 * base values to BonusProperties entries, which return 0 for any bonus that was not loaded. Other
 * helpers track new-item ids, claim invite-friend rewards from a bit mask, sort Facebook ranking
 * entries by score and compare the local and server friend lists.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;

public partial class PlayerInfo
{	
	/// <summary>
	/// Set by LoadData after the user id, session, info and stock have been read, even when the
	/// info record failed to decode.
	/// </summary>
	public bool					hasData;
	public string				userId;
	public string				nickname;
	public int					avatarId;
	public bool					chooseAvatar;
	public int					accountType;
	public string				deviceId;
	public string				session;
	public string				fbAccessToken;
	public int					level;
	/// <summary>
	/// Copied from level only by the constructor and SyncDataWhenLogin; ReadInfo updates level
	/// alone.
	/// </summary>
	public int					curentLevel;
    public int                  exp;
    public int                  maxExp;
    public int                  staminar;
	public int 					baseStamina;
	public int					star;
	public int					catAlive;
	public int					catCan;
	public int					diamond;
	public int					baseHp;
	/// <summary>
	/// Each temp field starts at -1 and is filled from its base value on the first ReadInfo; later
	/// reads keep that first value.
	/// </summary>
	public int					tempBaseHp;
	public float				baseFirerate;
	public float				tempBaseFirerate;
	public int 					baseFiredamage;
	public int					tempBaseFiredamage;
	public int					totalPower;
	public BonusProperties 		bonusInfos;
	public CreditInfos			creditInfos;

	public BattleInfo			battle;
	public ItemStock			stock;
	public ItemStock			equipmentItems;
	public ItemBoostStock		itemBoostStock;	

	/// <summary>
	/// Raised by every ReadInfo and cleared by CompleteUpdateInfo; RequestUpdateInfo reports it.
	/// </summary>
	public bool					requestUpdateInfo;
	public long					privateKey;
	public InventoryItem		newItem;
	public RewardLevelUp        rewardLevelUp;
    public RewardLevelUp        rewardConnetFB;
	public RewardLevelUp[]      rewardInvite;
	/// <summary>
	/// Bit mask of claimed invite rewards; it is -1 until ReadInfo loads it, and
	/// CheckRewardInvitesFriend does nothing while it is -1.
	/// </summary>
	public int					inviteFriendsFlag=-1;
	public string				giftCode;
	public int					giftCodeFlag;

	/// <summary>
	/// Instance ids (m_id) of items still marked as new; SetItemIsOld removes one entry per call.
	/// </summary>
	public List<int>			newitemId;

    public RankFBInfo[] rankFBInfo;
	public UserFBInfo[] userFBInfo;
	public UserFBInfo			myFBInfo;
    public RankFBInfo[] localRankFBInfo;

    public string               facebookFriendList;	// Danh sach FB bao gom ca app
    public string               facebookFriendListOnServer;	// Danh sach FB bao gom ca app luu tren server
    public Achievements			achievements;
	public Tutorial				tutorial;
    public int                  freeRebornCounter;
    public int                  facebookSharedCounter;
    public bool                 isNewDay;
    public Mission              mission;
	public int					surveyId;
	public int					friendsFBInviteTotal;
	public int					currentGift7Day;
	public bool					showGift7Day;

	public int[]				aircraftinfos;

	private bool isFlagInvite(int flag)
	{
		// True when bit number flag is set; for example, mask 6 (binary 110) gives true for 1 and
		// 2 and false for 0.
		int bit = inviteFriendsFlag;
		return (bit & (1<<flag)) != 0;
	}
	public static void CheckRewardInvitesFriend()
	{	
		// The friend count is the length of userFBInfo. Cells are walked in order and the loop
		// stops at the first threshold above that count, and cell i uses bit i+1. For example,
		// with 5 friends, thresholds 3 and 10 and mask 2, cell 0 is reached but bit 1 is set so it
		// is skipped, and cell 1 stops the loop.
		if(GameInstance.mainPlayerInfo.inviteFriendsFlag !=-1 && GameInstance.mainPlayerInfo.userFBInfo != null)//init complete
		{	
			int numFriend = GameInstance.mainPlayerInfo.userFBInfo.Length;
			for(int i = 0; i < GameCore.Instance.invFriendsConst.cells.Length; i++)
			{	
				int cell = GameCore.Instance.invFriendsConst.cells[i].numFriends;
				if(numFriend < cell) break;
				if(GameInstance.mainPlayerInfo.isFlagInvite(i+1)) continue;
				// A request is sent for every reached, unclaimed cell each time this runs; nothing
				// here sets the bit.
				GameInstance.httpInst.SendCmdGetRewardsInviteFriends(i);
			}
		}
	}
	
	/// <summary>
	/// Converts a raw integer bonus: HP, fire damage and the two fixed values are kept as they are,
	/// and every other index is divided by 100 and rounded to one decimal. For example, 1234
	/// becomes 12.3, while 1234 at the HP index stays 1234.
	/// </summary>
	public static float correctValue(int id, int originalValue){
		switch (id){
		case (int)Constant.BONUS_PROPERTIES_INDEX.HP:
		case (int)Constant.BONUS_PROPERTIES_INDEX.FIREDAMAGE:
		case (int)Constant.BONUS_PROPERTIES_INDEX.FIXHP:
		case (int)Constant.BONUS_PROPERTIES_INDEX.FIXDAMAGE:
			return originalValue;
		default:
			return Round((float)originalValue/100,1);
		}
	}

	public static float Round(float value,int digits)
	{
		// Scales, rounds and scales back. Mathf.Round returns the even integer at exact halves, so
		// 0.25 rounded to one digit gives 2 / 10 = 0.2.
		float mult = Mathf.Pow(10.0f,(float)digits);
		return Mathf.Round(value * mult) / mult;	
	}
	
	public static float div10Only(int value)
	{
		// For example, 125 becomes 12.5 and 1234 becomes 123.4.
		return PlayerInfo.Round((float)value/10,1);
	}
	
	//Constructor
	public PlayerInfo()
	{
		// Defaults before any data arrives: level 1, counters at 0, -1 marking the temp base
		// values, private key, gift code flag and survey id as unset, and empty sub-objects for
		// the loaders to fill.
		userId				= string.Empty;
		accountType			= (int)Constant.ACCOUNT_TYPE.NOT_DEFINE;
		deviceId			= "207298346";
		session				= string.Empty;
		level				= 1;
		curentLevel			= level;
        exp                 = 0;
        maxExp              = 0;
        staminar            = 0;
        star                 = 0;
        diamond             = 0;

		baseHp				= 0;
		tempBaseHp			= -1;
		baseFirerate		= 0;
		tempBaseFirerate	= -1;
		baseFiredamage		= 0;
		tempBaseFiredamage	= -1;
        bonusInfos          = new BonusProperties();
		creditInfos			= new CreditInfos();
		battle				= new BattleInfo();
		stock				= new ItemStock();
		equipmentItems		= new ItemStock();
		itemBoostStock		= new ItemBoostStock();
		requestUpdateInfo	= false;
		privateKey			= -1;
		newItem			    = InventoryItem.CreateItem(-1,-1,-1,null);
		rewardLevelUp       = new RewardLevelUp();
        rewardConnetFB      = new RewardLevelUp();
		giftCode			= string.Empty;
		giftCodeFlag		= -1;
		newitemId			= new List<int>();
		totalPower			= 0;
		fbAccessToken		= string.Empty;
		achievements		= new Achievements();
		tutorial			= new Tutorial();
        freeRebornCounter   = 0;
		hasData				= false;

        isNewDay            = false;
        // Left null so that the first ReadInfo builds the mission from data; later reads keep the
        // existing object.
        mission             = null;
		surveyId			= -1;
    }

    public bool RequestUpdateInfo()
    {
        return requestUpdateInfo;        
	}

	public void CompleteUpdateInfo()
	{
		requestUpdateInfo = false;        
	}

	public float GetBonusFirerate()
	{
		return bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.FIRE_RATE);
	}

	public float GetTotalFirerate()
	{
		// Base rate plus the FIRE_RATE bonus, which correctValue stores divided by 100; for
		// example, base 2.5 and bonus 0.5 give 3.
		return baseFirerate + GetBonusFirerate();
	}
	public int GetTotalFireDamage()
	{
		// FIREDAMAGE and HP are kept unscaled by correctValue, so the floor here and in GetTotalHP
		// only turns the stored float back into an int.
		return baseFiredamage + Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.FIREDAMAGE));
	}
	public int GetTotalHP()
	{
		return baseHp + Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.HP));
	}
	public int GetTotalAmour()
	{
		return 0;
	}
	public float GetCritical()
	{
		return bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.CRITICAL);
	}

	public float GetExcellent()
	{
		return bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.EXCELLENT);
	}
	
	public int GetRegent()
	{
		// REGEN is divided by 100 in correctValue, so flooring drops the decimal (a stored 2.7
		// gives 2); the same holds for item drop rate and fixed attack speed.
		return Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.REGEN));
	}

	public int GetFixHP()
	{
		return Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.FIXHP));
	}

	public int GetFixDamage()
	{
		return Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.FIXDAMAGE));
	}

	public int GetItemDropRate()
	{
		return Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.ITEMDROPRATE));
	}

	public int GetFixAttackSpeed()
	{
		return Mathf.FloorToInt(bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.FIXATTACKSPEED));
	}

	public float GetFixCritical()
	{
		return bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.FIXCRITICAL);
	}

	public float getMissleDamage(){
		// The MISS bonus raised by BONUSMISS percent; for example, 20 and 50 give 20 + 20 * 50 /
		// 100 = 30.
		float baseMiss = bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.MISS);
		float bonusMiss = bonusInfos.getPropertyValue((int)Constant.BONUS_PROPERTIES_INDEX.BONUSMISS);
		return baseMiss + (baseMiss * bonusMiss / 100);
	}

	public bool IsEquipItem(InventoryItem item)
	{
		if(item == null) return false;
		// Reads equipmentItems.Items without a null check, so it expects the equipment stock to be
		// loaded with at least one item; items are matched by instance id m_id.
		for(int i = 0; i<equipmentItems.Items.Length;i++)
		{
			if(item.m_id == equipmentItems.Items[i].m_id) return true;
		}
		return false;
	}

	public bool InNewItem(InventoryItem item)
	{
		for(int i = 0; i<newitemId.Count;i++)
		{
			if(item.m_id == newitemId[i]) return true;
		}
		return false;
	}

	public int[] GetNewItemByType()
	{
		// Five flags indexed by m_type, set to 1 where the stock holds a new item of that type;
		// m_type must be 0 to 4.
		int[] types=new int[5];
		if(stock.Items == null) return types;
		for(int i = 0; i<stock.Items.Length;i++)
		{
			if(InNewItem(stock.Items[i]))
				types[stock.Items[i].m_type] = 1;
		}
		return types;
	}

	public bool HaveNewItemByType(int type)
	{
		if(stock.Items == null) return false;
		for(int i = 0; i<stock.Items.Length;i++)
		{
			if(InNewItem(stock.Items[i]) && stock.Items[i].m_type == type)
				return true;
		}
		return false;
	}

	public void SetItemIsOld(InventoryItem item)
	{
		// Removes only the first matching id, so a duplicate id stays marked as new.
		for(int i = 0; i<newitemId.Count; i++)
		{
			if(item.m_id == newitemId[i])
			{
				newitemId.RemoveAt(i);
				break;
			}
		}
	}

	public void LoadData(FBDecode de)
	{
		// Top-level record: the user id and session as strings, then the info and stock as nested
		// binaries.
		userId = de.getString((int)PlayerInfo.LOADINDEX.USERID);
		session = de.getString((int)PlayerInfo.LOADINDEX.SESSION);

		FBDecode de1 = new FBDecode();
		// The info is decoded into its own FBDecode; if that fails, only the error is logged and
		// the stock is still loaded.
		if(de1.decode(de.getBinary((int)PlayerInfo.LOADINDEX.INFO_DATA))){
			ReadInfo(de1);
		}else{
			Utils.LogError("Data error!");
		}

		LoadStock(de.getBinary((int)PlayerInfo.LOADINDEX.STOCK_DATA));
		hasData = true;
	}

	public void ReadInfo(FBDecode de){
		nickname			= de.getString((int)PlayerInfo.INFOINDEX.NICK_NAME);
		avatarId			= de.getInt((int)PlayerInfo.INFOINDEX.AVATAR_ID);
		chooseAvatar		= de.getBoolean((int)PlayerInfo.INFOINDEX.CHOOSE_AVATAR);
		level				= de.getInt((int)PlayerInfo.INFOINDEX.LEVEL);
        exp                 = de.getInt((int)PlayerInfo.INFOINDEX.EXP);
        maxExp              = de.getInt((int)PlayerInfo.INFOINDEX.MAXEXP);
		star				= de.getInt((int)PlayerInfo.INFOINDEX.STAR);
		catAlive			= de.getInt((int)PlayerInfo.INFOINDEX.CATALIVE);
		catCan				= de.getInt((int)PlayerInfo.INFOINDEX.CATCAN);
		staminar			= de.getInt((int)PlayerInfo.INFOINDEX.STAMINA);
		baseStamina			= de.getInt((int)PlayerInfo.INFOINDEX.BASESTAMINA);
		baseHp				= de.getInt((int)PlayerInfo.INFOINDEX.BASE_HP);
		tempBaseHp			= tempBaseHp == -1? baseHp : tempBaseHp;
		// Fire rate arrives in hundredths, so 250 becomes 2.5.
		baseFirerate		= de.getInt((int)PlayerInfo.INFOINDEX.BASE_FIRE_RATE) / 100f;
		tempBaseFirerate	= tempBaseFirerate == -1? baseFirerate : tempBaseFirerate;
		baseFiredamage		= de.getInt((int)PlayerInfo.INFOINDEX.BASE_FIRE_DAMAGE);
		tempBaseFiredamage	= tempBaseFiredamage == -1? baseFiredamage : tempBaseFiredamage;
		// These sub-records are decoded into the existing objects, while achievements are rebuilt
		// on every read.
		bonusInfos.LoadData(de.getBinary((int)PlayerInfo.INFOINDEX.BONUS_PROPERTIES));
		equipmentItems.LoadData(de.getBinary((int)PlayerInfo.INFOINDEX.EQUIPMENT_ITEM_STOCK));
		itemBoostStock.LoadData(de.getBinary((int)PlayerInfo.INFOINDEX.ITEM_BOOST_STOCK));
		giftCode			= de.getString((int)PlayerInfo.INFOINDEX.GIFT_CODE_NAME);
		giftCodeFlag		= de.getInt((int)PlayerInfo.INFOINDEX.GIFT_CODE_FLAG);
		totalPower			= de.getInt((int)PlayerInfo.INFOINDEX.TOTAL_POWER);
		achievements		= new Achievements(de.getBinary((int)PlayerInfo.INFOINDEX.ACHIEVEMENTS));
		// With the Tutorial the constructor creates, Read refreshes the existing object and its
		// return value is kept; a new Tutorial is built only if the field had become null.
		tutorial			= tutorial != null? tutorial.Read(de.getBinary((int)PlayerInfo.INFOINDEX.TUTORIAL),true):new Tutorial(de.getBinary((int)PlayerInfo.INFOINDEX.TUTORIAL));
		freeRebornCounter	= de.getInt((int)PlayerInfo.INFOINDEX.FREEREBORNCOUNTER);
		facebookSharedCounter = de.getInt((int)PlayerInfo.INFOINDEX.SHAREDCOUNTERFB);
		requestUpdateInfo   = true;
		mission				= mission!=null ? mission : new Mission(de.getBinary((int)PlayerInfo.INFOINDEX.MISSION),true) ;

		surveyId			= de.getInt((int)PlayerInfo.INFOINDEX.SURVEYID);
		// Once this is loaded, CheckRewardInvitesFriend can act.
		inviteFriendsFlag	= de.getInt((int)PlayerInfo.INFOINDEX.INVITEFRIENDSFLAG);
		friendsFBInviteTotal = de.getInt((int)PlayerInfo.INFOINDEX.INVITEFRIENDSTOTAL);
	}

	public void SyncDataWhenLogin()
	{
		curentLevel = level;
	}

	public void LoadStock(byte[] data)
	{
		// Null data is only logged and is still passed to ItemStock.LoadData; the equipment and
		// bonus loaders below behave the same way.
		if(data == null)
		{
			Utils.LogError("Load stock error");
		}
		stock.LoadData(data);
	}

	public void LoadEquipmentStock(byte[] data)
	{
		if(data == null)
		{
			Utils.LogError("Load equipment stock error");
		}
		equipmentItems.LoadData(data);
	}

	public void LoadBonusInfos(byte[] data)
	{
		if(data == null)
		{
			Utils.LogError("Load gun data error");
		}
		bonusInfos.LoadData(data);
	}
    // Quicksort implementation for RankFBInfo
    private static int MyPartition(RankFBInfo[] rankFB, int left, int right)
    {
        // Sorts by userScore, treating right as one past the last index: scores above the pivot
        // gather on the left, the pivot lands at left - 1, and the returned left is one past the
        // pivot. For example, [3, 5, 1] with 0 and 3 becomes [5, 3, 1] and returns 2.
        int posPivot = left;        // Lay gia tri dau tien lam gia tri PIVOT
        RankFBInfo pivot = rankFB[posPivot];
        left++;
        right--;
        while (true)
        {
            while ((left <= right) && (rankFB[left].userScore > pivot.userScore)) left++;
            while ((left <= right) && (rankFB[right].userScore <= pivot.userScore)) right--;

            if (left > right) break;
            else
            {
                RankFBInfo tmp = rankFB[left];
                rankFB[left] = rankFB[right];
                rankFB[right] = tmp;
            }
        }

        // Moves the pivot into the slot just before the first element that is not above it.
        rankFB[posPivot] = rankFB[left - 1];
        rankFB[left - 1] = pivot;
        return left;
    }

    // SORT DOWN
    public void MyQuickSort(RankFBInfo[] rankFB, int left, int right)
    {
        // Call with right = rankFB.Length; each recursion covers left up to posPivot - 1
        // (exclusive), which leaves out the pivot, and posPivot up to right. Continuing [3, 5, 1],
        // the calls 0..1 and 2..3 each hold one element and stop, and null or single-element
        // arrays return unchanged.
        if ((rankFB == null) || (rankFB.Length <= 1))
        {
            return;
        }
        if (left < right)
        {
            int posPivot = MyPartition(rankFB, left, right);
            MyQuickSort(rankFB, left, posPivot - 1);
            MyQuickSort(rankFB, posPivot, right);
        }
    }

	public string FindUserFBInfo(string userId)
	{	
		for(int k = 0; userFBInfo != null && k < userFBInfo.Length; k++)
		{
			// CompareTo is culture-sensitive; the first match wins, and an empty string means no
			// match or no list.
			if(userId.CompareTo(userFBInfo[k].userId) == 0)
			{
				return userFBInfo[k].userName;
			}
		}
		return string.Empty;
	}
    public void DumpList(RankFBInfo[] rankFB)
    {
        for (int i = 0; i < rankFB.Length; i++)
        {
            Utils.Log("Friend id: " + rankFB[i].userId + "; Friend name: " + rankFB[i].userName + "; Score: = " + rankFB[i].userScore);
        }
    }	

    // So sanh facebooklist tren server va o may
    // Tra ve: facebooklist neu may < server ; = rong neu may >= server
    public string[] ParseFacebookFriends()
    {         
        // Returns two ';'-terminated id lists: [0] holds ids in facebookFriendList but not in
        // facebookFriendListOnServer, and [1] holds ids found only on the server list. When the
        // lists are equal or both empty, both entries are empty; otherwise the server list is
        // replaced by the local one, so an immediate second call returns empties.
        int     i = 0;
        string[] strReturn = new string[2];           
        strReturn[0] = string.Empty;                                 
        strReturn[1] = string.Empty;                                                         
        if ((facebookFriendList == string.Empty && facebookFriendListOnServer == string.Empty) || facebookFriendList.CompareTo(facebookFriendListOnServer) == 0)               
        {                   
            return strReturn;                 
        }
        ArrayList aDestroyFriendId = new ArrayList(); // Luu tat cac friend na da bi mat bay gio
        ArrayList aNewFriendId = new ArrayList(); // Luu tat cac friend moi xuat hien                             

        // Parse FB list mới               
        string[] listFBFriendsNew = facebookFriendList.Split(new char[] { ';' });           
        if (listFBFriendsNew != null)       
        {                         
            // Parse FB list cu         
            if(facebookFriendListOnServer!=string.Empty)
            {         
                string[] listFBFriendsOld = facebookFriendListOnServer.Split(new char[] { ';' });               
                if (listFBFriendsOld != null)             
                {                       
                    for (i = 0; i < listFBFriendsOld.Length; i++)                   
                    {                             
                        // Every old id starts as removed, and each new id strikes out a single
                        // matching old entry, so duplicates are paired one for one. For example,
                        // old "a;b;" and new "a;c;" each split with a trailing empty entry; a and
                        // the empty entries cancel, leaving new "c;" and removed "b;".
                        aDestroyFriendId.Add(listFBFriendsOld[i]);                         
                    }  
                    for (i = 0; i < listFBFriendsNew.Length; i++)                   
                    {                             
                        bool isFoundIt = false;        
                        for (int j = 0; j < aDestroyFriendId.Count; j++)                        
                        {                               
                            if (listFBFriendsNew[i].CompareTo(aDestroyFriendId[j]) == 0)                            
                            {                                   
                                // Xoa vi tri j                                      
                                aDestroyFriendId.RemoveAt(j);        
                                isFoundIt = true;                                  
                                break;                              
                            }                         
                        }                         
                        if (!isFoundIt)                       
                        {                               
                            aNewFriendId.Add(listFBFriendsNew[i]);                         
                        }                     
                    }                              
                }                                                               
            } 
            else  // Lan dau tien update thi add tat ca vao                    
            {
                // On the first sync every entry except the last counts as new; when the list ends
                // with ';', that skipped last entry is the empty one Split produces.
                for (i = 0; i < listFBFriendsNew.Length - 1; i++)           {                
					aNewFriendId.Add(listFBFriendsNew[i]);                }                          
            }                         
            // Updating the server copy here means the next call compares against this list.
            facebookFriendListOnServer = facebookFriendList;   
        }             
        else         
        {                   
            return strReturn;                 
        }         
        // List FriendID moi         
        StringBuilder strBuilder = new StringBuilder();                            
        for (i = 0; i < aNewFriendId.Count; i++)         
        {                  
            strBuilder.Append(aNewFriendId[i]).Append(";");            
        }                          
        strReturn[0] = strBuilder.ToString();  
        // Clears the builder so it can be reused for the removed ids.
        strBuilder.Length = 0;                      
        strBuilder.Capacity = 0;
        // List FriendID bi remove         
        for (i = 0; i < aDestroyFriendId.Count; i++)      
        {               
            strBuilder.Append(aDestroyFriendId[i]).Append(";");          
        }         
        strReturn[1] = strBuilder.ToString();                                    
        return strReturn;
    }
}
