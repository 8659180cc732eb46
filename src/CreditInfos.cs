/*
 * Decodes the player's paid and bonus coin counts and reports their sum; if decoding fails, the
 * previous values are kept, which are zero at first.
 */
using UnityEngine;

public class CreditInfos {
	private int CoinPay;
	private int CoinBonus;

	public CreditInfos()
	{
		CoinPay = 0;
		CoinBonus = 0;
	}
	
	public void LoadData(byte[] bin)
	{
		FBDecode de = new FBDecode();
		if(!de.decode(bin))
		{
			Utils.LogError("<color=red>Error: Can't decode credit infos</color>");
			return;
		}
		
		CoinPay		= de.getInt((int)Constant.CREDIT_INFO_INDEX.COIN_PAY);
		CoinBonus	= de.getInt((int)Constant.CREDIT_INFO_INDEX.COIN_BONUS);
	}

	public int getCoin()
	{
		return CoinPay + CoinBonus;
	}
}
