/*
 * Holds one mission's ids, difficulty, progress, rewards and flags, and renders them into a
 * mission UI object. Data comes from defaults, from constructor arguments, or from an FBDecode
 * record, with a null or undecodable record falling back to defaults. Progress grows through
 * increaseQuantity until isDone sees it reach the total and stores it as the negative total, which
 * marks completion and stops further increments. UpdateInfo reads isDone and canBuy to choose
 * which buttons to show, and _deltaCount is a separate counter that callers raise and reset.
 */
using UnityEngine;
using System;

public class MissionObj
{
    private int _pid;
    private int _id;
    private int _difficulty;
    private int _level;
    /// <summary>
    /// Counts up from 0 toward _totalQuantity; a negative value means isDone has marked the mission
    /// complete, so display code uses its absolute value.
    /// </summary>
    private int _crtQuantity;
    private int _totalQuantity;
    private int _rewardExp;
    private int _rewardDiamond;
    private int _rewardStar;
    private int _onMapID;
    private bool _isActive;
    private bool _canBuy;
    private int _type; //0: daily

    private int _groupId;

    private int _deltaCount;

    /// <summary>
    /// Empty mission: ids and map id -1, _type -1, every count and reward 0, inactive.
    /// </summary>
    public MissionObj()
    {
        InitData();
    }

    public MissionObj(byte[] bin) {
        LoadData(bin);
    }

    public MissionObj(int pid, int id, int diff, int level, int totalQuantity, int rewardExp, int rewardDiamond, int rewardStar, int onMapID)
    {
        InitData(pid, id, diff, level, totalQuantity, rewardExp, rewardDiamond, rewardStar, onMapID, false, false);
    }

    /// <summary>
    /// _crtQuantity, _type, _groupId and _deltaCount are reset here whatever the arguments, so the
    /// type stays -1 until LoadData sets it.
    /// </summary>
    public void InitData(int pid = -1, int id = -1, int diff = 0, int level = 0, int totalQuantity = 0, int rewardExp = 0, int rewardDiamond = 0, int rewardStar = 0, int onMapID = -1, bool isActive = false, bool canBuy = false)
    {
        _pid = pid;
        _id = id;
        _difficulty = diff;
        _level = level;
        _crtQuantity = 0;
        _totalQuantity = totalQuantity;
        _rewardExp = rewardExp;
        _rewardDiamond = rewardDiamond;
        _rewardStar = rewardStar;
        _onMapID = onMapID;
        _isActive = isActive;
        _canBuy = canBuy;
        _type = -1;
        _groupId = 0;
        _deltaCount = 0;
    }

    public void LoadData(byte[] bin) {
        if (bin == null) {
            Utils.LogError("MissionObj binary null!");
            InitData();
            return;
        }

        FBDecode fbReader = new FBDecode();

        bool b = fbReader.decode(bin);

        if (b)
        {
            // Record field indices do not follow declaration order, for example _pid comes from 9
            // and _rewardStar from 13, so each field must keep its own index.
            _pid = fbReader.getInt(9);
            _id = fbReader.getInt(0);
            _difficulty = fbReader.getInt(1);
            _level = fbReader.getInt(2);
            _crtQuantity = fbReader.getInt(3);
            _totalQuantity = fbReader.getInt(4);
            _rewardExp = fbReader.getInt(5);
            _rewardDiamond = fbReader.getInt(6);
            _rewardStar = fbReader.getInt(13);
            _onMapID = fbReader.getInt(7);
            _isActive = fbReader.getBoolean(8);

            _canBuy = fbReader.getBoolean(10);
            _type = fbReader.getInt(11);
            _groupId = fbReader.getInt(12);
            // The delta counter is not part of the record and restarts at 0 on every load.
            _deltaCount = 0;


            Utils.Log("-----mission\n" + toString());
        }
        else
        {
            Utils.LogError("MissionObj can not decode!");
            InitData();
        }
    }

    public string toString()
    {
        string str = string.Empty;
        str += "_pid:" + _pid + "\n";
        str += "_id:" + _id + "\n";
        str += "_difficulty:" + _difficulty + "\n";
        str += "_level:" + _level + "\n";
        str += "_crtQuantity:" + _crtQuantity + "\n";
        str += "_totalQuantity:" + _totalQuantity + "\n";
        str += "_rewardExp:" + _rewardExp + "\n";
        str += "_rewardDiamond:" + _rewardDiamond + "\n";
        str += "_rewardStar:" + _rewardStar + "\n";
        str += "_onMapID:" + _onMapID + "\n";
        str += "_isActive:" + _isActive + "\n";
        str += "_canBuy:" + _canBuy + "\n";
        str += "_type:" + _type + "\n";
        str += "_groupId:" + _groupId + "\n";
        return str;
    }

    //GET values
    public int getId()
    {
        return _id;
    }
    public int getPId()
    {
        return _pid;
    }
    public int getDifficulty()
    {
        return _difficulty;
    }
    public int getLevel()
    {
        return _level;
    }
    public int getCrtQuantity()
    {
        return _crtQuantity;
    }
    public int getTotalQuantity()
    {
        return _totalQuantity;
    }
    /// <summary>
    /// Returns a new array ordered exp, diamond, star, which differs from the UI slot order of
    /// diamond, exp, star.
    /// </summary>
    public int[] getRewards()
    {
        int[] arr = { _rewardExp, _rewardDiamond, _rewardStar };
        return arr;
    }
    public int getMapID()
    {
        return _onMapID;
    }

    /// <summary>
    /// Indexed by _difficulty, so difficulty must be 0 to 3; any other value throws inside
    /// UpdateInfo and hides the mission.
    /// </summary>
    public static string[] DIFFICULTY_COLOR = { "00FF00", "00FF00", "00FF00", "00FF00"};
    public static Color[] DIFFICULTY_COLOR_2 = { new Color(0, 1.0f, 0), new Color(1.0f, 1.0f, 0), new Color(1.0f, 0, 0), new Color(1.0f, 0, 1.0f) };

    public bool isActive() {
        return _isActive;
    }

    public void setActive() {
        _isActive = true;
    }

    public void setDeactive() {
        _isActive = false;
    }

    public bool canBuy()
    {
        return _canBuy;
    }

    public int getType()
    {
        return _type;
    }

    public int getGroupId()
    {
        return _groupId;
    }

    public void UpdateInfo(GameObject mission)
    {
        // Any missing child path, component or out-of-range index throws; the catch logs the stack
        // trace and deactivates the mission object, leaving whatever labels were already written.
        try
        {
            UILabel idLogTxt = mission.transform.FindChild("Temp_MID").GetComponent<UILabel>();
            UILabel diffLogTxt = mission.transform.FindChild("Temp_MDifficulty").GetComponent<UILabel>();
            UILabel titleTxt = mission.transform.FindChild("Title").GetComponent<UILabel>();
            UILabel difficultyTxt = mission.transform.FindChild("Difficulty").GetComponent<UILabel>();
            UILabel contentTxt = mission.transform.FindChild("Content").GetComponent<UILabel>();
            UILabel conditionTxt = mission.transform.FindChild("Condition").GetComponent<UILabel>();
            UILabel rewardTxt1 = mission.transform.FindChild("Rewards/Reward1/BG/Glow/Item/Amount").GetComponent<UILabel>();
            UILabel rewardTxt2 = mission.transform.FindChild("Rewards/Reward2/BG/Glow/Item/Amount").GetComponent<UILabel>();
            UILabel rewardTxt3 = mission.transform.FindChild("Rewards/Reward3/BG/Glow/Item/Amount").GetComponent<UILabel>();

            UILabel priceTxt = mission.transform.FindChild("Buttons/Skip/Price/Label").GetComponent<UILabel>();

            // Each reward slot appears only when its amount is above 0, and the X2 badges only for
            // daily missions.
            mission.transform.FindChild("Rewards/Reward1").gameObject.SetActive(_rewardDiamond > 0);
            mission.transform.FindChild("Rewards/Reward2").gameObject.SetActive(_rewardExp > 0);
            mission.transform.FindChild("Rewards/Reward3").gameObject.SetActive(_rewardStar > 0);

            mission.transform.FindChild("Rewards/Reward1/BG/Glow/Item/X2").gameObject.SetActive(_type == (int)MissionManager.Mission_Type.Daily);
            mission.transform.FindChild("Rewards/Reward2/BG/Glow/Item/X2").gameObject.SetActive(_type == (int)MissionManager.Mission_Type.Daily);
            mission.transform.FindChild("Rewards/Reward3/BG/Glow/Item/X2").gameObject.SetActive(_type == (int)MissionManager.Mission_Type.Daily);


			GameObject go = mission.transform.FindChild("Buttons/Go").gameObject;
			GameObject hint = mission.transform.FindChild("Buttons/Hint").gameObject;
			GameObject done = mission.transform.FindChild("Buttons/Done").gameObject;
			GameObject skip = mission.transform.FindChild("Buttons/Skip").gameObject;
			GameObject _complete = mission.transform.FindChild("Buttons/Complete").gameObject;

            idLogTxt.text = "" + _id;
            diffLogTxt.text = "" + _difficulty;
            titleTxt.text = TextResource.Instance.GetMissionsText(0) + " " + _pid;
            titleTxt.color = new Color(1.0f, 0.5f, 0);

            difficultyTxt.text = "[" + DIFFICULTY_COLOR[_difficulty] + "]" + TextResource.Instance.GetText((int)TextResource.CONST_STRINGS.EASY + _difficulty) + "[-]";

            //content 1-8
            contentTxt.text = TextResource.Instance.GetMissionsText((int)TextResource.CONST_STRINGS.CONTENT_0 + _id);
            // The template is picked by CONTENT_0 + _id, then its quantity, colour and difficulty
            // placeholders are filled in.
            contentTxt.text = contentTxt.text.Replace("<quantity>", "" + _totalQuantity);
            
            contentTxt.text = contentTxt.text.Replace("<difficultycolor>", DIFFICULTY_COLOR[_difficulty]);
            contentTxt.text = contentTxt.text.Replace("<difficulty>", TextResource.Instance.GetText((int)TextResource.CONST_STRINGS.EASY + _difficulty));
            
            // Abs undoes the negative completion mark, so a finished 5-of-5 mission stored as -5
            // still shows 5/5.
            conditionTxt.text = Mathf.Abs(_crtQuantity) + "/" + _totalQuantity;

            rewardTxt1.text = "" + _rewardDiamond;
            rewardTxt2.text = "" + _rewardExp;
            rewardTxt3.text = "" + _rewardStar;

            // The skip price is the material value of the pricing entry at index 10 in gamePrices.
            priceTxt.text = ""+(GameInstance.gamePrices[10] as PricingObject).getMatValue();

			//Button go
			go.SetActive(!isDone());
			go.transform.FindChild("Label").GetComponent<UILabel>().text = TextResource.Instance.GetMissionsText((int)TextResource.CONST_STRINGS.GO);

			//Button hint
			hint.SetActive(!isDone() && !canBuy());
			hint.transform.FindChild("Label").GetComponent<UILabel>().text = TextResource.Instance.GetMissionsText((int)TextResource.CONST_STRINGS.HINT);
			
			
			//Button done
			done.SetActive(isDone());
			done.transform.FindChild("Label").GetComponent<UILabel>().text = TextResource.Instance.GetMissionsText((int)TextResource.CONST_STRINGS.COMPLETE);
			
			
			//Button skip
			skip.SetActive(!isDone() && canBuy());
			skip.transform.FindChild("Label").GetComponent<UILabel>().text = TextResource.Instance.GetMissionsText((int)TextResource.CONST_STRINGS.SKIP);

			//Button complete
			_complete.SetActive(isDone());
        }
        catch (Exception e)
        {
            Utils.Log(e.StackTrace);
            mission.SetActive(false);
        }
    }

    /// <summary>
    /// Has a side effect: once the count reaches the total it is stored as the negative total.
    /// Example: total 5 and count 5 becomes -5 and returns true only if active; an inactive mission
    /// is still marked but returns false.
    /// </summary>
    public bool isDone() {
		if(_crtQuantity >= _totalQuantity)
		{
			_crtQuantity = -_totalQuantity;
		}
		return Mathf.Abs(_crtQuantity) >= _totalQuantity && _isActive;
	}

	public void increaseQuantity(int amount=1)
	{		
		// Only counts from 0 up to below the total grow, so a completed, negated count is left
		// alone. Example: count 3, total 5, amount 4 gives min(7, 5) = 5; activity is not checked.
		if(_crtQuantity> -1 && _crtQuantity < _totalQuantity)
		{
			_crtQuantity = Mathf.Min(_crtQuantity+amount, _totalQuantity) ;
		}
		
	}
	
	public int getDeltaCount()
	{
		return _deltaCount;
	}
	
	public void resetDeltaCount()
	{
		_deltaCount = 0;
	}

    /// <summary>
    /// No bound or reset here; callers read it with getDeltaCount and clear it with
    /// resetDeltaCount.
    /// </summary>
    public void increaseDeltaCount(int amount = 1)
    {
        _deltaCount+=amount;
    }

}
