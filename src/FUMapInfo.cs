/*
 * Serializable map progress: unlocked and chosen map start at 1, isNewUnlock at -1, and both
 * nine-slot level arrays at zero.
 */
using System;


[System.Serializable]
public class FUMapInfo
{
	public int MapUnlock;
	public int MapChoice;
	public int isNewUnlock;
	public int[] levelMainMap;
	public int[] levelSupMap;
	
	public FUMapInfo()
	{
		this.MapUnlock = 1;
		this.MapChoice = 1;
		this.isNewUnlock = -1;
		this.levelMainMap = new int[9];
		this.levelSupMap = new int[9];
		for(int i =0;i<9;i++)
		{
			this.levelMainMap[i] =0;
			this.levelSupMap[i] =0;
		}
	}
	/// <summary>
	/// Recreates both zeroed nine-slot arrays, but only when levelMainMap is null.
	/// </summary>
	public void CheclLevelMap()
	{
		if(this.levelMainMap == null)
		{
			this.levelMainMap = new int[9];
			this.levelSupMap = new int[9];
			for(int i =0;i<9;i++)
			{
				this.levelMainMap[i] =0;
				this.levelSupMap[i] =0;
			}
		}
	}
}
