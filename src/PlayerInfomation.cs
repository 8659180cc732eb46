/*
 * Serializable rank record, starting at rank 1 with no pending rank update.
 */
#pragma warning disable 0219
using System;

[System.Serializable]
public class PlayerInfomation
{
	public int currentRank;
	public bool isUpdateRank;
	
	public PlayerInfomation()
	{
		this.currentRank = 1;
		this.isUpdateRank = false;
	}
}
