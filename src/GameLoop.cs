/*
 * Keeps one GameLoop that the instance getter creates on first use and that survives scene loads,
 * and each frame it runs the HTTP client's Update. The two login methods clear the logged-in flag
 * before sending, and only LogonSuccess sets it again. Settings, map info, player info and the
 * daily gift each go through the same XML-to-PlayerPrefs Load and Save pair under their own key.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Lives for the whole run (created on first use, kept across scenes): pumps the server commands
/// every frame, keeps the settings, map info, rank and daily gift in PlayerPrefs as XML, holds the
/// chosen map, difficulty and stamina cost, and sends the login.
/// </summary>
public class GameLoop : MonoBehaviour
{
	private const string KEY_SETTINGS = "FUSettings";
	private const string KEY_MAP_INFO = "FUMapInfo";
	private const string KEY_PLAYER_INFO = "PlayerInfomation";
	private const string KEY_DAILY_GIFT = "DailyGift";

	private static GameLoop _instance;

	public FUSettings gameSettings = new FUSettings();
	public FUMapInfo fuMapInfo = new FUMapInfo();
	public PlayerInfomation playerInfomation = new PlayerInfomation();

	public float lockTime;
	public bool backFromActionPhase;
	public float TimeCheckRating;
	public bool isOptimize;

	private int mapId = 1;
	private int mapDifficulty;
	private int mapStamina;
	private int highScore;
	private bool isLogonSuccess;

	public static GameLoop instance
	{
		get
		{
			// A GameLoop placed in a scene sets _instance in its Awake, so the getter only builds
			// a new object when none exists yet.
			if (_instance == null)
			{
				GameObject obj = new GameObject("GameLoop");
				DontDestroyOnLoad(obj);
				_instance = obj.AddComponent<GameLoop>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	void Update()
	{
		// resetGame sets httpInst to null, so frames between that reset and a new connection skip
		// this.
		if (GameInstance.httpInst != null)
		{
			GameInstance.httpInst.Update();
		}
	}

	public void ConnectServer()
	{
		// The flag is cleared first, so IsLogonSuccess stays false until the response handler
		// calls LogonSuccess.
		isLogonSuccess = false;
		GameInstance.httpInst.SendLogin(SystemInfo.deviceUniqueIdentifier, DefineIDs.LOGIN_TYPE_GUEST, GameCore.Instance.gameVersion, string.Empty);
	}

	public void ConnectServerWithFBAcc(string fbId)
	{
		isLogonSuccess = false;
		GameInstance.httpInst.SendLogin(fbId, DefineIDs.LOGIN_TYPE_FACEBOOK, GameCore.Instance.gameVersion, string.Empty);
	}

	public void LogonSuccess()
	{
		isLogonSuccess = true;
	}

	public void LogonReset()
	{
		isLogonSuccess = false;
	}

	public bool IsLogonSuccess()
	{
		return isLogonSuccess;
	}

	public bool getNewUser()
	{
		return GameInstance.httpInst.getNewUser();
	}

	public void LoadSetting()
	{
		gameSettings = Load<FUSettings>(KEY_SETTINGS);
		fuMapInfo = Load<FUMapInfo>(KEY_MAP_INFO);
		fuMapInfo.CheclLevelMap();
	}

	public void SaveSettings()
	{
		Save(KEY_SETTINGS, gameSettings);
		Save(KEY_MAP_INFO, fuMapInfo);
	}

	public void LoadPlayerInfo()
	{
		playerInfomation = Load<PlayerInfomation>(KEY_PLAYER_INFO);
	}

	public void SavePlayerInfo()
	{
		Save(KEY_PLAYER_INFO, playerInfomation);
	}

	public void LoadDailyGiftInfo()
	{
		// Read before Load so the trim below only runs on saved data. For example, 6 constructor
		// slots plus 6 saved ones give 12, and removing the first 12 / 2 = 6 leaves the saved
		// order.
		bool saved = PlayerPrefs.HasKey(KEY_DAILY_GIFT);
		GameInstance.dailyGift = Load<DailyGift>(KEY_DAILY_GIFT);
		if (saved)
		{
			// The serializer appends the saved board order to the slots the constructor filled.
			GameInstance.dailyGift.giftPosRandom.RemoveRange(0, GameInstance.dailyGift.giftPosRandom.Count / 2);
		}
	}

	public void SaveDailyGiftInfo()
	{
		Save(KEY_DAILY_GIFT, GameInstance.dailyGift);
	}

	private static T Load<T>(string key) where T : new()
	{
		// A missing key gives a default object, so a first run or cleared prefs needs no saved
		// data.
		if (!PlayerPrefs.HasKey(key))
		{
			return new T();
		}
		// A stored string that is not valid XML for T makes XmlSerializer throw here.
		return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(PlayerPrefs.GetString(key)));
	}

	private static void Save<T>(string key, T data)
	{
		StringWriter writer = new StringWriter();
		new XmlSerializer(typeof(T)).Serialize(writer, data);
		PlayerPrefs.SetString(key, writer.ToString());
		// This writes the prefs to disk now instead of waiting for the app to quit.
		PlayerPrefs.Save();
	}

	public int getMapId()
	{
		return mapId;
	}

	public void setMapId(int id)
	{
		mapId = id;
	}

	public int getMapDifficulty()
	{
		return mapDifficulty;
	}

	public void setMapDifficulty(int difficulty)
	{
		mapDifficulty = difficulty;
	}

	public int getMapStamina()
	{
		return mapStamina;
	}

	public void setMapStamina(int stamina)
	{
		mapStamina = stamina;
	}

	public int GetPlayerStamina()
	{
		// This reads GameInstance.mainPlayerInfo, which resetGame sets to null, so a player must
		// be loaded first.
		return GameInstance.mainPlayerInfo.staminar;
	}

	public void SetPlayerStamina(int stamina)
	{
		GameInstance.mainPlayerInfo.staminar = stamina;
	}

	public int getHighScore()
	{
		return highScore;
	}

	public void setHighScore(int score)
	{
		highScore = score;
	}
}
