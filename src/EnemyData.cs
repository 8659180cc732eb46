/*
 * Loads enemy stat records from a byte array and looks them up by name. The EnemyData constructor
 * reads a two-byte big-endian count, then one EnemyInfo per count, each consuming its fields from
 * the shared BinaryReader through readData; a mismatch in field order or count shifts every later
 * record. Every stat keeps four values, index 0 to 3.
 */
using System;
using System.IO;

public class EnemyInfo
{
	public string enemyName;
	public float[]    moveSpeed;
	public int[]    hp;
	public int[]    exp;
	public int[]    starDrop;
	public float[]    protectedTime;
	public int[]    shake;
	public int[]    explosionid;
	public float[]    distaceWakeup;
	public int[]    duplicateNumber;
	public float[]    duplicateDeltatime;
	public int[]    duplicateCanShoot;
	public int[]    totalBulletPerDt;
	public float[]    bulletByBulletDt;
	public float[]    spawnBySpawnDt;
	public float[]    bulletSpeed;
	public int[]    damage;
	public int[]    damagePerSecond;
	public float[]    damageDuration;
	public float[]    range;
	public float[]    watingtime;
	public float[]    acceleration;
	public float[]    targettime;
	public float[]    accuration;
	public string materialName;

	/// <summary>
	/// Pre-sizes every stat array to four so readData can fill them by index; enemyName and
	/// materialName are strings set only by readData.
	/// </summary>
	public EnemyInfo() 
	{
        moveSpeed = new float[4];
		hp = new int[4];
		exp = new int[4];
		starDrop = new int[4];
		protectedTime = new float[4];
		shake = new int[4];
		explosionid = new int[4];
		distaceWakeup = new float[4];
		duplicateNumber = new int[4];
		duplicateDeltatime = new float[4];
		duplicateCanShoot = new int[4];
		totalBulletPerDt = new int[4];
		bulletByBulletDt = new float[4];
		spawnBySpawnDt = new float[4];
		bulletSpeed = new float[4];
		damage = new int[4];
		damagePerSecond = new int[4];
		damageDuration = new float[4];
		range = new float[4];
		watingtime = new float[4];
		acceleration = new float[4];
		targettime = new float[4];
		accuration = new float[4];
    }
	
	/// <summary>
	/// Reads the name, then each stat's four values in a fixed sequence; range and watingtime are
	/// read after accuration, just before materialName, not where they are declared.
	/// </summary>
	public void readData(BinaryReader reader)
	{
		int i = 0;
		enemyName = reader.ReadString();
		for ( i = 0; i < 4; i ++)
		{
			moveSpeed[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			hp[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			exp[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			starDrop[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			protectedTime[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			shake[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			explosionid[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			distaceWakeup[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			duplicateNumber[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			duplicateDeltatime[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			duplicateCanShoot[i] = Utils.ReadInt( reader );			
		}		
		for ( i = 0; i < 4; i ++)
		{
			totalBulletPerDt[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			bulletByBulletDt[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			spawnBySpawnDt[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			bulletSpeed[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			damage[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			damagePerSecond[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			damageDuration[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			acceleration[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			targettime[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			accuration[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			range[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			watingtime[i] = Utils.ReadFloat( reader );			
		}
		materialName = reader.ReadString();
	}
}
public class EnemyData
{
	public EnemyInfo[] enemyData;
	
	/// <summary>
	/// The whole table is read here; a truncated array throws EndOfStreamException partway through
	/// and no EnemyData is produced.
	/// </summary>
	public EnemyData(byte[] data) 
	{
		MemoryStream stream = new MemoryStream( data );
		BinaryReader reader = new BinaryReader( stream );
        
		// Count is the high byte then the low byte: 0x00, 0x0C yields 12 enemies.
		int i = reader.ReadByte();
		i = ( i << 8 ) | ( reader.ReadByte() & 0xff );
		enemyData = new EnemyInfo[i];
		// Record i is read in full before record i+1 starts, so records sit back to back with no
		// separators.
		for ( i = 0; i < enemyData.Length; i ++)
		{
			enemyData[i] = new EnemyInfo();
			enemyData[i].readData( reader );
		}
 
		stream.Close();
	}
	/// <summary>
	/// Returns null for a null or empty name and when nothing matches. An exact ordinal match
	/// anywhere in the table wins over a substring match: with enemies "TankBig" then "Tank",
	/// asking for "Tank" returns the second, while asking for "Big" returns "TankBig".
	/// </summary>
	public EnemyInfo getEnemyInfo(string enemyName)
	{
		if(enemyName == null || enemyName.Length == 0)
		{
			return null;
		}
		for(int i = 0;i < enemyData.Length;i++)
		{
			if(enemyData[i].enemyName == enemyName)
			{
				return enemyData[i];
			}
		}
		// Contains is an ordinal, case-sensitive test, so "tank" matches neither "Tank" nor
		// "TankBig".
		for(int i = 0;i < enemyData.Length;i++)
		{
			// Substring match, used only when no name is equal: returns the first enemy whose
			// name contains the argument.
			if(enemyData[i].enemyName.Contains(enemyName))
			{
				return enemyData[i];
			}
		}
		return null;
	}
	
	public void ShowEnemyInfo(string enemyName)
	{
		for(int i = 0; i < enemyData.Length; i++)
		{
			Utils.Log("---------Enemy: "+enemyData[i].enemyName);
			Utils.Log("---------Enemy: "+enemyData[i].hp);
		}
	}
}
