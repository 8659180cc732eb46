/*
 * Decodes a battle record and keeps its private key; a failed decode is only logged, and the key
 * is still read.
 */
using UnityEngine;

public class BattleInfo {
	public long	btlPrivateKey;

	public BattleInfo()
	{

	}

	public void LoadData(byte[] bin)
	{
		FBDecode de = new FBDecode();
		if(!de.decode(bin))
		{
			Utils.LogError("Battle info can't decode data");
		}
		btlPrivateKey = de.getLong((int)Constant.BATTLE_INFO_INDEX.PRIVATEKEY);
	}
}
