/*
 * Decodes a count and then one nested record per boost: key 0 holds the count and keys 1 to n hold
 * each boost's binary, e.g. a count of 3 reads keys 1, 2 and 3. Each ItemBoost then decodes its
 * own id and counter from keys 0 and 1.
 */
using UnityEngine;

public class ItemBoostStock  {
	private int itemBoostElem = 0;
	private bool isChanged  = false;
	private ItemBoost[] itemBoost;
	
	public void LoadData( byte[] bin)
	{
		
		
		FBDecode fbDecode = new FBDecode();
		if (!fbDecode.decode (bin)) {
			Utils.LogError ("<color=red>Error: Can't decode ItemBoostStock</color>");
			return;
		}
		
		itemBoostElem = fbDecode.getInt(0);
		
		
		// After a failed decode or a count of zero or less the array is not reassigned, so
		// getItemBoost can return null.
		if (itemBoostElem <= 0) {
			return;
		}
		
		itemBoost = new ItemBoost[itemBoostElem];
		for (int i = 0; i < itemBoostElem; i++) {
			itemBoost[i] = new ItemBoost(false,0,0);
			itemBoost[i].LoadData(fbDecode.getBinary(1 + i));
		}

		
	
	}
	
	public ItemBoost[] getItemBoost()
	{
		return itemBoost;
	}
	
	public int getItemBoostElem()
	{
		return itemBoostElem;
	}
}

public class ItemBoost
{
	private bool isChanged  = false;
	private int id;
	private int counter;
	public ItemBoost(bool _isChanged,int _id,int _counter)
	{
		isChanged = _isChanged;
		id = _id;
		counter = _counter;
	}
	
	public void LoadData( byte[] bin)
	{		
		FBDecode fbDecode = new FBDecode();
		if (!fbDecode.decode (bin)) {
			Utils.LogError ("<color=red>Error: Can't decode ItemBoost</color>");
			return;
		}
		
		id = fbDecode.getInt(0);
		counter = fbDecode.getInt (1);
	}
	
	public void setId(int _id)
	{
		id = _id;
	}
	
	public int getId()
	{
		return id;
	}
	
	public void setCounter(int _counter)
	{
		counter = _counter;
	}
	
	public int getCounter()
	{
		return counter;
	}
    
    
    
}
