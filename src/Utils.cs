using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Facebook.MiniJSON;

/// <summary>
/// Shared helpers: logging, the big-endian readers of the data tables, text and time formatting,
/// version and Facebook picture helpers, and the drops (stars, gift boxes, power-ups) taken from
/// GameCore's item pools.
/// </summary>
public class Utils
{
	private static readonly DateTime DATE_ORIGIN = new DateTime(2010, 2, 1, 0, 0, 0, DateTimeKind.Utc);

	public static void Log(object message)
	{
		Debug.Log(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}

	public static void CLog(object message)
	{
		Debug.Log("[C] " + message);
	}

	public static void PingLog(object message)
	{
		Debug.Log("[P] " + message);
	}

	public static void YellowLog(object message)
	{
		Debug.Log("<color=yellow>" + message + "</color>");
	}

	public static int ReadInt(BinaryReader reader)
	{
		byte[] b = reader.ReadBytes(4);
		return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
	}

	public static float ReadFloat(BinaryReader reader)
	{
		return BitConverter.Int32BitsToSingle(ReadInt(reader));
	}

	public static byte[] intToBytes(int value)
	{
		return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
	}

	/// <summary>
	/// Puts the arguments in the text's places {0}, {1}, ...
	/// </summary>
	public static string ParseString(string text, params object[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			text = text.Replace("{" + i + "}", args[i].ToString());
		}
		return text;
	}

	/// <summary>
	/// Seconds as h:mm:ss; nothing left shows 0:00:00.
	/// </summary>
	public static string GetTimeInFormat(long seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}
		return (seconds / 3600) + ":" + (seconds / 60 % 60).ToString("00") + ":" + (seconds % 60).ToString("00");
	}

	/// <summary>
	/// A mail date (seconds from DATE_ORIGIN, as MailBox reads them) as local day and time.
	/// </summary>
	public static string GetDateStringFromMilliSecond(long date)
	{
		return DATE_ORIGIN.AddSeconds(date).ToLocalTime().ToString("dd/MM/yyyy HH:mm");
	}

	/// <summary>
	/// 1 when version a is newer than b, -1 when older, 0 when the same ("1.2" equals "1.2.0").
	/// </summary>
	public static int CompareVersion(string a, string b)
	{
		string[] pa = a.Split('.');
		string[] pb = b.Split('.');
		for (int i = 0; i < Mathf.Max(pa.Length, pb.Length); i++)
		{
			int va = i < pa.Length ? int.Parse(pa[i]) : 0;
			int vb = i < pb.Length ? int.Parse(pb[i]) : 0;
			if (va != vb)
			{
				return va > vb ? 1 : -1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Graph API query for a user's picture; redirect=false makes it answer with the picture's
	/// address (see DeserializePictureURLString) instead of the image.
	/// </summary>
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
	{
		string url = "/" + facebookID + "/picture?redirect=false";
		if (width != null)
		{
			url += "&width=" + width;
		}
		if (height != null)
		{
			url += "&height=" + height;
		}
		if (type != null)
		{
			url += "&type=" + type;
		}
		return url;
	}

	/// <summary>
	/// The picture's address from the answer to GetPictureURL's query: {"data":{"url":...}}.
	/// </summary>
	public static string DeserializePictureURLString(string response)
	{
		Dictionary<string, object> answer = Json.Deserialize(response) as Dictionary<string, object>;
		Dictionary<string, object> data = answer["data"] as Dictionary<string, object>;
		return data["url"] as string;
	}

	/// <summary>
	/// Sound of an enemy weapon's shot, by the weapon's name, its barrels and its bullet speed.
	/// </summary>
	public static int GetBulletSoundId(int bulletId, float bulletSpeed, string weaponName, int barrelCount)
	{
		if (weaponName.Contains("Laser") || weaponName.Contains("Lazer"))
		{
			return GameResourceSound.EFFECT_ENEMY_TESLA_SHOT;
		}
		if (weaponName.Contains("Rocket") || weaponName.Contains("Missle") || weaponName.Contains("Missile"))
		{
			return GameResourceSound.EFFECT_ROCKETLAUNCH;
		}
		if (barrelCount > 1 || bulletSpeed >= 30f)
		{
			return GameResourceSound.EFFECT_ENEMY_MACHINEGUN_SHOT;
		}
		return GameResourceSound.EFFECT_ENEMY_CANON_SHOT;
	}

	/// <summary>
	/// A world-space offset turned into the object's local axes (for a collider centre).
	/// </summary>
	public static Vector3 TransformRotation(Transform trans, Vector3 offset)
	{
		return Quaternion.Inverse(trans.rotation) * offset;
	}

	public static int IncreateValueByPercent(int value, int percent)
	{
		return value + value * percent / 100;
	}

	/// <summary>
	/// Instances are named after their prefab plus "(Clone)"; the data tables know the prefab name.
	/// </summary>
	public static string CorrectGameObjName(string name)
	{
		return name.Replace("(Clone)", string.Empty);
	}

	/// <summary>
	/// A firing interval in real time turned into game time, so slow motion keeps the real rate.
	/// </summary>
	public static float FireRateIgnoredTimeScale(float interval)
	{
		return interval * Time.timeScale;
	}

	/// <summary>
	/// This frame's step at a speed in real time, whatever the time scale.
	/// </summary>
	public static float MovingIgnoredTimeScale(float speed)
	{
		return speed * Time.unscaledDeltaTime;
	}

	public static void ShuffleArray<T>(T[] array)
	{
		for (int i = array.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T tmp = array[i];
			array[i] = array[j];
			array[j] = tmp;
		}
	}

	/// <summary>
	/// Sorts list[left..right-1] by z, nearest first.
	/// </summary>
	public static void MyQuickSort(List<Transform> list, int left, int right)
	{
		if (right - left < 2)
		{
			return;
		}
		float pivot = list[(left + right) / 2].position.z;
		int i = left;
		int j = right - 1;
		while (i <= j)
		{
			while (list[i].position.z < pivot) i++;
			while (list[j].position.z > pivot) j--;
			if (i <= j)
			{
				Transform tmp = list[i];
				list[i] = list[j];
				list[j] = tmp;
				i++;
				j--;
			}
		}
		MyQuickSort(list, left, j + 1);
		MyQuickSort(list, i, right);
	}

	/// <summary>
	/// Drops count stars at pos (see GetStarTypes).
	/// </summary>
	public static void CreateStar(Vector3 pos, int count, bool isLapse, StarScript.AppearMoveType appearType)
	{
		foreach (int type in GetStarTypes(count))
		{
			CreateStarByType(pos, type, isLapse, appearType);
		}
	}

	/// <summary>
	/// The pickups that make up count stars, biggest first: 10-, then 5-, then 1-star ones
	/// (StarScript.STARS_*).
	/// </summary>
	public static List<int> GetStarTypes(int count)
	{
		List<int> types = new List<int>();
		for (int i = 0; i < count / 10; i++)
		{
			types.Add(StarScript.STARS_10);
		}
		for (int i = 0; i < count % 10 / 5; i++)
		{
			types.Add(StarScript.STARS_5);
		}
		for (int i = 0; i < count % 5; i++)
		{
			types.Add(StarScript.STARS_1);
		}
		return types;
	}

	/// <summary>
	/// One star pickup of a StarScript.STARS_* type; isLapse makes it drift down the screen.
	/// </summary>
	public static void CreateStarByType(Vector3 pos, int type, bool isLapse, StarScript.AppearMoveType appearType)
	{
		GameObject obj = TakeDrop(DataConst.ITEMDROP_STAR_1 + type, pos);
		StarScript star = obj.GetComponent<StarScript>();
		star.SetAppearType(appearType);
		star.SetLapse(isLapse);
		star.ReInit();
	}

	public static void CreateBox(Vector3 pos, bool isLapse)
	{
		GameObject obj = TakeDrop(DataConst.ITEMDROP_GIFTBOX, pos);
		GiftBox box = obj.GetComponent<GiftBox>();
		box.Init();
		box.SetTarget(pos, pos + Vector3.up * 2f);
		box.ReInit();
	}

	/// <summary>
	/// Drops a power-up pickup of the type; the answer is the drop's PowerUpBox, if it has one.
	/// </summary>
	public static PowerUpBox CreatePowerUpBox(Vector3 pos, PowerUpBox.PowerUpType type, bool isLapse)
	{
		GameObject obj = TakeDrop(DataConst.ITEMDROP_POWERUP, pos);
		PowerUpItem item = obj.GetComponent<PowerUpItem>();
		item.SetType(type);
		item.Init();
		item.SetTarget(pos, pos + Vector3.up * 2f);
		item.ReInit();
		return obj.GetComponent<PowerUpBox>();
	}

	// Takes the oldest drop of the pool, shows it at pos and puts it back at the end of the ring.
	private static GameObject TakeDrop(int poolId, Vector3 pos)
	{
		PoolManager pool = GameCore.Instance.poolItemDrops;
		GameObject obj = pool.popFromPool(poolId);
		obj.transform.position = pos;
		obj.SetActive(true);
		pool.pushToPool(obj, poolId);
		return obj;
	}
}
