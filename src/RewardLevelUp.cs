/*
 * Decodes level-up rewards from binary with FBDecode: key 0 gives the element count and keys 1
 * upward each hold one element's own encoded binary. Each element reads its type, value, optional
 * fx and, for type 2 only, a list of ints.
 */
using UnityEngine;

public class RewardLevelUp{
	private RewardLevelUpElem[] rewardElem;
	
	public RewardLevelUp(){
	}
	
    public void LoadData(byte[] bin){
		FBDecode data = new FBDecode();
		if(!data.decode(bin)){
			Utils.LogError("Can't decode Reward");
			return;
		}
		// Example: a count of 3 reads element binaries from keys 1, 2 and 3. On a decode failure
		// the earlier array, or null, is kept.
		int rewardcount = data.getInt(0);
		rewardElem = new RewardLevelUpElem[rewardcount];
		for(int i=0; i<rewardcount; i++){
			rewardElem[i] = new RewardLevelUpElem();
			rewardElem[i].LoadData(data.getBinary(1+i));
		}
	}
	
	public RewardLevelUpElem[] getRewardElem(){
		return rewardElem;
	}
}

public class RewardLevelUpElem{
	private int type;
	private int value;
	private int fx;
	private int[] arrValues;
	
	public RewardLevelUpElem(){
		type = 0;
		value = 0;
		fx = 0;
		arrValues = null;
	}
	
	public RewardLevelUpElem(int _type, int _value, int[] _arrValues){
		
	}
	
	public void LoadData(byte[] bin){
		FBDecode data = new FBDecode();
		if(!data.decode(bin)){
			Utils.LogError("Can't decode Reward LevelUp element info");
			return;
		}
		
		type = data.getInt(0);
		value = data.getInt(1);
		// fx stays 0 when key 2 is absent.
		if(data.containsKey(2)){
			fx = data.getInt(2);
		}
		Utils.Log("RewardLevelUpElem - LoadData - type: " + type);
		Utils.Log("RewardLevelUpElem - LoadData - value: " + value);
		Utils.Log("RewardLevelUpElem - LoadData - fx: " + fx);
		switch(type){
		case 1:
			break;
		case 0:
			break;
		// Key 3 holds the list length and keys 4 onward the values, so a length of 2 reads keys 4
		// and 5; other types leave arrValues null.
		case 2:
			int jlength = data.getInt(3);
			arrValues = new int[jlength];
			for(int j=0;j<jlength;j++){
				arrValues[j] = data.getInt(4+j);
			}
			break;
		default:
			break;
		}
	}
	
	public int getType(){
		return type;
	}
	
	public int getValue(){
		return value;
	}
	
	public int getFx(){
		return fx;
	}
	
	public int[] getArrValues(){
		return arrValues;
	}
}
