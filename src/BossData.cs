/*
 * Parses boss and boss-weapon tables from byte arrays. Each library constructor reads a two-byte
 * big-endian record count, then creates one record per count and lets its readData consume that
 * record's fields from the shared BinaryReader, so fields must be read in exactly the stored order
 * or every later value shifts. Per-record stats have four slots, filled from index 0 to 3.
 * BossInfoLibs finds a boss by node name, and WeaponBossLibs collects every weapon sharing a boss
 * weapon id.
 */
using System.IO;
using System.Collections.Generic;

public class BossBasicInfo
{
	public string nodeName;		
	public int weaponID;
	public float[]  distanceWakeup;
	public int[]    hp;
	public int[]    starDrop;
	public string[] mainMaterialName;
	public string deathMaterialName;
	
	/// <summary>
	/// Arrays are sized to four here because readData fills them by index without allocating.
	/// </summary>
	public BossBasicInfo()
	{
		distanceWakeup = new float [4];
		hp = new int[4];				
		starDrop = new int[4];
		mainMaterialName = new string[4];				
	}
	/// <summary>
	/// Reads one boss record: name, weapon id, then four values each of wake-up distance, hp, star
	/// drop and material name, then the death material; strings use BinaryReader's length-prefixed
	/// format.
	/// </summary>
	public void readData(BinaryReader reader)
	{
		int i = 0;
		
		nodeName = reader.ReadString();
		weaponID = Utils.ReadInt( reader );			
		for ( i = 0; i < 4; i ++)
		{
			distanceWakeup[i] = Utils.ReadFloat( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			hp[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			starDrop[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			mainMaterialName[i] = reader.ReadString();			
		}
		deathMaterialName = reader.ReadString();		
	}	
}

public class WeaponBossBasicInfo
{
	public int bossWeaponID; 
	public int weaponID;
	public string location;
	public string weaponName;
	public int activeID;
	public int[]    hp;
	public int[]    starDrop;
	public int[]    totalBulletPerDt;
	public float[]    bulletByBulletDt;
	public float[]    spawnBySpawnDt;
	public float[]    bulletSpeed;
	public int[]    damage;
	public float[]    damageDuration;
	public float[]    acceleration;
	public float[]    accuration;
	public float[]    targettime;
	public string[] materialName;
	public float ratio;
	
	public WeaponBossBasicInfo()
	{
		hp = new int[4];				
		starDrop = new int[4];				
		totalBulletPerDt = new int[4];
		bulletByBulletDt = new float[4];
		spawnBySpawnDt = new float[4];
		bulletSpeed = new float[4];
		damage = new int[4];
		damageDuration = new float[4];
		acceleration = new float[4];
		accuration = new float[4];
		targettime = new float[4];
		materialName = new string[4];				
	}
	
	/// <summary>
	/// Stream order differs from field order: targettime is read before accuration, and ratio comes
	/// last, so keep this sequence when changing the layout.
	/// </summary>
	public void readData(BinaryReader reader)
	{
		int i = 0;
		bossWeaponID = Utils.ReadInt( reader );
		weaponID = Utils.ReadInt( reader );
		location = reader.ReadString();
		weaponName = reader.ReadString();
		activeID = Utils.ReadInt( reader );
		for ( i = 0; i < 4; i ++)
		{
			hp[i] = Utils.ReadInt( reader );			
		}
		for ( i = 0; i < 4; i ++)
		{
			starDrop[i] = Utils.ReadInt( reader );			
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
			materialName[i] = reader.ReadString();			
		}
		ratio = Utils.ReadFloat( reader );
	}
}

public class BossInfoLibs
{
	public BossBasicInfo[] infos;
	
	public BossInfoLibs(byte[] data) 
	{
		MemoryStream stream = new MemoryStream( data );
		BinaryReader reader = new BinaryReader( stream );
        
		// Record count is big-endian over two bytes: 0x01 then 0x02 gives 1*256+2 = 258 records,
		// so at most 65535; empty data throws EndOfStreamException.
		int i = reader.ReadByte();
		i = ( i << 8 ) | ( reader.ReadByte() & 0xff );
		infos = new BossBasicInfo[i];
		for ( i = 0; i < infos.Length; i ++)
		{
			infos[i] = new BossBasicInfo();
			infos[i].readData( reader );
		}
 
		stream.Close();
	}
	
	/// <summary>
	/// Returns null for a null or empty name or when no record matches; otherwise returns the first
	/// record whose nodeName compares equal, so a duplicate name later in the table is never
	/// returned.
	/// </summary>
	public BossBasicInfo GetBossBasicInfo(string name)
	{
		if ( name == null || string.Compare(name, string.Empty) == 0) 
		{
			return null;
		}
		
		for(int i = 0; i < infos.Length; i++)
		{
			if(string.Compare(infos[i].nodeName, name) == 0)
			{	
				return infos[i];	
			}
		}
		
		return null;
	}
}

public class WeaponBossLibs
{
	public WeaponBossBasicInfo[] weapons;
	
	public WeaponBossLibs(byte[] data) 
	{
		MemoryStream stream = new MemoryStream( data );
		BinaryReader reader = new BinaryReader( stream );
        
		int i = reader.ReadByte();
		i = ( i << 8 ) | ( reader.ReadByte() & 0xff );
		weapons = new WeaponBossBasicInfo[i];
		for ( i = 0; i < weapons.Length; i ++)
		{
			weapons[i] = new WeaponBossBasicInfo();
			weapons[i].readData( reader );
		}
 
		stream.Close();
	}
	
	/// <summary>
	/// Matches on bossWeaponID, not weaponID, and returns a new list on each call, empty rather
	/// than null when nothing matches.
	/// </summary>
	public List<WeaponBossBasicInfo> GetWeapons(int wID)
	{
		List<WeaponBossBasicInfo> weaponList = new List<WeaponBossBasicInfo>();
		
		for(int i = 0; i < weapons.Length; i++)
		{
			if(weapons[i].bossWeaponID == wID)
			{
				weaponList.Add(weapons[i]);
			}
		}
		
		return weaponList;
	}
}
