/*
 * Decodes a count at index 0 and that many integers after it, each converted by
 * PlayerInfo.correctValue. getPropertyValue returns 0 for an index outside the array or before any
 * load.
 */
using UnityEngine;

public class BonusProperties
{
	public float[] _properties;
	public BonusProperties()
	{
		
	}
	
	public void LoadData(byte[] bin)
	{
		FBDecode de = new FBDecode();
		if(!de.decode(bin))
		{
			Utils.LogError("Can't decode bonus properties");
		}
		
		int length = de.getInt(0);
		if(length >0)
		{
			_properties = new float[length];
			for(int i=0; i<length; i++)
			{
				_properties[i] = PlayerInfo.correctValue(i, de.getInt(1+i));
			}
		}
	}

	public float getPropertyValue(int idx)
	{
		if(idx <0 || _properties == null || idx >= _properties.Length)
		{
			return 0;
		}

		return _properties[idx];
	}
}
