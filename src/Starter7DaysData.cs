/*
 * Parses downloaded binary tables into lookup objects and keeps asset bundles by integer index.
 * GameStaticControl reads a two-byte count and a two-byte version, then that many name and version
 * entries. Starter7DaysData reads per-day records of ten ints, cuts each at its first -1 and pairs
 * the remaining values into ItemRewardID. ArrayBundle keeps the first bundle pushed for each
 * index.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using System.IO;

public class GameStaticControl
{
	public GameControlEntry[]	infos;
	public GameStaticControl (byte[] data)
	{
		MemoryStream 	ms = new MemoryStream (data);
		BinaryReader	reader = new BinaryReader (ms);
		// Both header values are two bytes with the high byte first, so bytes 0x01 0x02 give 258.
		// The version must be consumed so that the entries start at the right offset.
		int 			count = (((int)(reader.ReadByte ()) & 0xff) << 8) | ((int)(reader.ReadByte ()) & 0xff);
		int				version = (((int)(reader.ReadByte ()) & 0xff) << 8) | ((int)(reader.ReadByte ()) & 0xff);
		infos = new GameControlEntry[count];
		for (int i = 0; i < count; i ++) {
			infos [i] = new GameControlEntry (reader);
		}
		ms.Close ();
	}

	public int GetObjectDownloadVersion(string objName)
	{
		foreach(GameControlEntry entry in infos)
		{
			if(entry.objName.Equals(objName))
			{
				return entry.objVersion;
			}
		}
		// Names missing from the table default to version 1.
		return 1;
	}
}
public class GameControlEntry
{
	public string 						objName;
	public int 							objVersion;
	public GameControlEntry(BinaryReader reader)
	{
		// ReadString expects the length-prefixed string format of BinaryReader.
		objName = reader.ReadString ();
		objVersion = Utils.ReadInt(reader);
	}
}
public class ArrayBundle
{
    public System.Collections.ArrayList bundlelist;

    public ArrayBundle()
    {
        bundlelist = new System.Collections.ArrayList();
    }

    /// <summary>
    /// A later push for an index that is already stored is ignored.
    /// </summary>
    public void pushBundle(int idx, AssetBundle b)
    {
        if (bundlelist == null) bundlelist = new System.Collections.ArrayList();

        foreach (IdxBundle ib in bundlelist)
        {
            if (ib.index == idx) return;
        }
        bundlelist.Add(new IdxBundle(idx, b));
    }

    /// <summary>
    /// Returns null when nothing was pushed for the index.
    /// </summary>
    public AssetBundle getBundleAt(int idx)
    {
        foreach (IdxBundle ib in bundlelist)
        {
            if (ib.index == idx) return ib.bundle;
        }
        return null;
    }

    public bool isExistAt(int idx)
    {
        foreach (IdxBundle ib in bundlelist)
        {
            if (ib.index == idx) return true;
        }
        return false;
    }
}
public class IdxBundle
{
    public int index;
    public AssetBundle bundle;
    public IdxBundle(int idx, AssetBundle b)
    {
        index = idx;
        bundle = b;
    }
}
public class Starter7DaysElem
{
    public int m_day;
    public ItemRewardID[] listItem;

    public Starter7DaysElem(int _day, int[] _value)
    {
        m_day = _day;
        // An odd value count drops the last value, so five values give two items.
        listItem = new ItemRewardID[_value.Length / 2];
        for (int i = 0; i < listItem.Length; i++)
        {
            listItem[i] = new ItemRewardID(_value[i * 2], _value[i * 2 + 1]);
        }
    }
}
public class Starter7DaysData
{
    public Starter7DaysElem[] listReward;

    public Starter7DaysData(byte[] data)
    {
        MemoryStream ms = new MemoryStream(data);
        BinaryReader reader = new BinaryReader(ms);
        int count = (((int)(reader.ReadByte()) & 0xff) << 8) | ((int)(reader.ReadByte()) & 0xff);
        listReward = new Starter7DaysElem[count];
        for (int i = 0; i < count; i++)
        {
            // All ten ints are read, even after the -1, so that the next record starts in the
            // right place.
            int _day = Utils.ReadInt(reader);
            int[] _tmparr = new int[10];
            int size = -1;
            for (int j = 0; j < 10; j++)
            {
                _tmparr[j] = Utils.ReadInt(reader);
                // Only the first -1 sets size: 5, 100, 7, 2, -1 gives size 4 and two pairs. With
                // no -1, all ten values are used.
                if (size == -1 && _tmparr[j] == -1){
                    size = j;
                }
            }
            if (size == -1)
            {
                listReward[i] = new Starter7DaysElem(_day, _tmparr);
            }
            else { 
                int[] _tmparr_1 = new int[size];
                for (int j = 0; j < size; j++)
                {
                    _tmparr_1[j] = _tmparr[j];
                }
                listReward[i] = new Starter7DaysElem(_day, _tmparr_1);
            }
        }
    }
    /// <summary>
    /// Returns the first record for the day, or null when none matches.
    /// </summary>
    public Starter7DaysElem getGiftElem(int _day)
    {
        for (int i = 0; i < listReward.Length; i++)
        {
            if (listReward[i].m_day == _day) return listReward[i];
        }
        return null;
    }
}
