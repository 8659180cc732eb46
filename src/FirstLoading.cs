/*
 * Runs the startup loading screen as a step machine held in loadingStep. Start fires a
 * reachability check and either plays the intro aircraft animation, which Update watches until it
 * ends, or calls InitLoadData at once; InitLoadData opens the game socket and sets the network
 * step. FixedUpdate then moves through network check, binary download, saved records, text and
 * menu resources and server login, then loads the MenuManager scene, redrawing dots and progress
 * bar every tick. Per-step flags make one-shot actions start once; failures show the NoConnection
 * panel and Retry reruns the check.
 */
using UnityEngine;
using System.Collections;

public class FirstLoading : MonoBehaviour 
{
	/// <summary>
	/// Steps advance in this numeric order, and the bar shows step divided by
	/// LOADING_STEP_COMPLETED, so step 2 reads 40%.
	/// </summary>
	public const int LOADING_STEP_CHECK_NETWORK_AVAILABLE = 0;
	public const int LOADING_STEP_DOWNLOAD_NECESSARY_CONST = 1;
	public const int LOADING_STEP_INIT_LIBS = 2;
	public const int LOADING_STEP_EXTRACT_CONST_PACKAGE = 3;
	public const int LOADING_STEP_LOGIN_TO_SERVER = 4;
	public const int LOADING_STEP_COMPLETED = 5;

	public static readonly string CDN_FILE_GAME_CONST = "gameConst";	
	public static readonly string CDN_FILE_MUSICS = "MenuMusic";	
	public static readonly string CDN_FILE_SFXS = "gameSFX";	

	public static readonly string TEXT_CHECK_YOUR_NETWORK = "Checking network";
	public static readonly string TEXT_ESTABLISH_CONNECTION = "Init static files";
	public static readonly string TEXT_LOAD_STATIC_DATA = "Load static data";
	public static readonly string TEXT_EXTRACT_DATA = "Extract data";
	public static readonly string TEXT_LOGIN_TO_SERVER = "Establish connection";
	public static readonly string TEXT_LOGIN_TO_SERVER_ERROR_TIMEOUT = "Hmm, no response at this time. Please restart game to retry!";
	public static readonly string TEXT_LOGIN_TO_SERVER_ERROR_OLDER_VERSION = "Your game version is obsolete, please update it.";
	public static readonly string TEXT_LOGIN_TO_SERVER_ERROR_NEWER_VERSION = "Server maintenance, please wait for a while.";
	public static readonly string TEXT_GO_TO_GAME = "Going to game";

	public GameObject NoConnection;
	public GameObject Loading;

	public UILabel loadingStatus;
	public UILabel loadingStatusDotDotDot;
	public UILabel loadingPercent;
	public UISprite loadingBar1;
	public UISprite loadingBar2;

	public GameObject animAircraft;
	public GameObject loadingStatusGroup;

	private PixmaRenderer pixmaRenderer;
	/// <summary>
	/// While false, FixedUpdate returns at once; it is false only while the intro animation plays.
	/// </summary>
	private bool waitingAnimCompleted = true;

	private WWW www ;
	/// <summary>
	/// Starts at -1, which no case handles, until InitLoadData sets the network step.
	/// </summary>
	private int loadingStep;
	private float connectSocketTimeout;
	/// <summary>
	/// Time.time deadline for the guest logon, 20 seconds after ConnectServer.
	/// </summary>
	private float logonLogicServerTimeout;
	private bool beginDecompressData;	
	
	private bool isCompleteDownloadBinary = false;
	private bool isStartDownloadBinary = false;
	private bool isLoadRecordStore = false;
	private bool isStartLoadSound = false;
	private bool isCompleteLoadSound = false;
	private bool isNetworkAvailable = false;
	private bool isRetryMode = false;
	private bool isSentLogonCmd = false;
	private bool isShowLogonTimeout = false;
	private bool isLoadAsynSceneMenu = false;

	private int countFrame = 0;
	private int countDot = 0;

	void Awake ()
	{		
		Screen.fullScreen = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;

		isRetryMode = false;
	}

	void Start()
	{
		// The reachability check runs alongside the intro; its success sets isNetworkAvailable,
		// which the network step reads later.
		StartCoroutine(checkInternetConnection());
		BeginingOfBegining();
	}

	private void BeginingOfBegining ()
	{
		countFrame = 0;
		countDot = 0;

		isNetworkAvailable = false;
		isCompleteDownloadBinary = false;
		isStartDownloadBinary = false;
		isLoadRecordStore = false;
		isStartLoadSound = false;
		isCompleteLoadSound = false;
		waitingAnimCompleted = true;
		isSentLogonCmd = false;
		isShowLogonTimeout = false;
		isLoadAsynSceneMenu = false;

		loadingStep = -1;
		
		if (GameCore.Instance == null)
		{
			GameCore gs = new GameCore();
		}

		if (animAircraft != null)
		{
			animAircraft.SetActive(true);

			float scale = 0.8f;
			// Scale follows the screen aspect ratio plus 0.2: 1920 by 1080 gives 1.78 + 0.2, about
			// 1.98.
			scale = (float)Screen.currentResolution.width / (float)Screen.currentResolution.height + 0.2f;
			animAircraft.transform.localScale = new Vector3(scale, scale);
			pixmaRenderer = animAircraft.GetComponent<PixmaRenderer>();
			waitingAnimCompleted = false;

			loadingStatusGroup.SetActive(false);
		}
		else
		{
			InitLoadData();
			loadingStatusGroup.SetActive(true);
		}
	}

	/// <summary>
	/// Called from three paths: directly when there is no intro, from Update when the intro ends,
	/// and from a successful retry check; each call reconnects the socket and restarts at the
	/// network step.
	/// </summary>
	private void InitLoadData ()
	{
		InitConnection();
		
		SetLoadingText(TEXT_CHECK_YOUR_NETWORK);				
		loadingStep = LOADING_STEP_CHECK_NETWORK_AVAILABLE;
		
		AnalyticsScript.Instance.StartSession();
	}

	public void Exit()
	{
		Application.Quit();
		AnalyticsScript.Instance.StopSession();
	}

	/// <summary>
	/// A successful check re-enters InitLoadData only when the intro renderer exists and is in its
	/// looping phase named "1"; otherwise it just sets isNetworkAvailable again.
	/// </summary>
	public void Retry()
	{
		UIButton.current = null;

		ActiveLoadingAnimation(true);

		NoConnection.SetActive(false);

		isRetryMode = true;

		StartCoroutine(checkInternetConnection());
	}

	void Update()
	{
		// The renderer's name marks the intro phase: "0" while the one-shot intro plays, "1" once
		// switched to the looping animation, so this block runs a single time.
		if (pixmaRenderer != null && pixmaRenderer.name.Equals("0"))
		{
			if (pixmaRenderer.isCrtAnimCompleted())
			{
				pixmaRenderer.name = "1";
				pixmaRenderer.loop = true;
				pixmaRenderer.needUpdate = true;
				pixmaRenderer.speed = 0.05f;
				pixmaRenderer.Reload();
				waitingAnimCompleted = true;
				loadingStatusGroup.SetActive(true);

				InitLoadData();
			}
		}
	}

	void FixedUpdate()
	{
		if (!waitingAnimCompleted)
		{
			return;
		}

		switch (loadingStep)
		{
		case LOADING_STEP_CHECK_NETWORK_AVAILABLE:
			// Either the reachability coroutine or the socket success callback can set this flag.
			if (isNetworkAvailable)
			{
				loadingStep = LOADING_STEP_DOWNLOAD_NECESSARY_CONST;
				AnalyticsScript.Instance.LogScreen("[FL] Download First Package");
			}
			break;

		case LOADING_STEP_DOWNLOAD_NECESSARY_CONST :
			// Started by name as a coroutine; isStartDownloadBinary keeps it from starting twice,
			// and DownloadBinaryData clears it on error so this step can start it again later.
			if (!isStartDownloadBinary)
			{
				StartCoroutine("DownloadBinaryData");
				isStartDownloadBinary = true;

				SetLoadingText(TEXT_ESTABLISH_CONNECTION);
			}
			else
			{
				if (isCompleteDownloadBinary)
				{
					SetLoadingText(TEXT_LOAD_STATIC_DATA);
					loadingStep = LOADING_STEP_INIT_LIBS;
					
					// load fb lib
					CallFBInit();
					AnalyticsScript.Instance.LogScreen("[FL] Init Game Libs");
				}
			}
			break;
			
		case LOADING_STEP_INIT_LIBS :
			// Waits for GameLoop.instance to exist, loads settings, player and daily gift data in
			// one tick, and advances on a later tick, so this step takes at least two.
			if (!isLoadRecordStore)
			{
				if (GameLoop.instance != null)
				{
					GameLoop.instance.LoadSetting();
					GameLoop.instance.LoadPlayerInfo();
					GameLoop.instance.LoadDailyGiftInfo();

					isLoadRecordStore = true;
				}
			}
			else
			{
				loadingStep = LOADING_STEP_EXTRACT_CONST_PACKAGE;
				SetLoadingText(TEXT_EXTRACT_DATA);
				beginDecompressData = true;
				
				AnalyticsScript.Instance.LogScreen("[FL] Extract Const");
			}
			break;
			
		// Runs in one tick; SetLanguage reads gameSettings.langIndex, so LoadSetting from the
		// previous step must have run first.
		case LOADING_STEP_EXTRACT_CONST_PACKAGE :						
			new TextResource();
			new MenuResource();
			TextResource.Instance.SetLanguage(GameLoop.instance.gameSettings.langIndex);
			new ConversationData();
			MenuResource.Instance.LoadAll();
			GameCore.Instance.LoadMiniDataResource();
			
			loadingStep = LOADING_STEP_LOGIN_TO_SERVER;
			
			SetLoadingText(TEXT_LOGIN_TO_SERVER);
			
			AnalyticsScript.Instance.LogScreen("[FL] Login to server");
			break;

		case LOADING_STEP_LOGIN_TO_SERVER:
			if (!isSentLogonCmd)
			{
				// Only a returning guest (not first login, not a Facebook login, not yet logged
				// on) contacts the server here; every other case goes straight to the game.
				if (!GameLoop.instance.IsLogonSuccess())
				{
					//Neu chua login thi login
					if (!GameLoop.instance.gameSettings.isFirstLoginGame)
					{
						if(!GameLoop.instance.gameSettings.isFacebookLogin)
						{
							GameLoop.instance.ConnectServer();
							logonLogicServerTimeout = Time.time + 20;
							isSentLogonCmd = true;
						}
						else
						{
							LoadingStepGoToGame();
						}
					}
					else
					{
						LoadingStepGoToGame();
					}
				}
				else //Da login roi kg cho server Data ve thoi
				{
					LoadingStepGoToGame();	
				}
			}
			else
			{
				// Polls every tick until success, so even after the timeout message a late logon
				// still proceeds to the game.
				if (GameLoop.instance.IsLogonSuccess())
				{
					LoadingStepGoToGame();
					GameInstance.mainPlayerInfo.SyncDataWhenLogin();
				}

				if (!isShowLogonTimeout)
				{
					// Shows one message once the deadline passes: loginFailReason 0 gives the
					// older-version text, 1 the maintenance text, any other value the timeout
					// text; the percent label is hidden and the step stays on login.
					if (logonLogicServerTimeout <= Time.time)
					{
						if (GameInstance.loginFailReason == 0)
						{
							AnalyticsScript.Instance.LogScreen("[FL] Guest login error older version");
							SetLoadingText(TEXT_LOGIN_TO_SERVER_ERROR_OLDER_VERSION);
						}
						else if (GameInstance.loginFailReason == 1)
						{
							AnalyticsScript.Instance.LogScreen("[FL] Guest login error newer version");
							SetLoadingText(TEXT_LOGIN_TO_SERVER_ERROR_NEWER_VERSION);
						}
						else
						{
							AnalyticsScript.Instance.LogScreen("[FL] Guest login error");
							SetLoadingText(TEXT_LOGIN_TO_SERVER_ERROR_TIMEOUT);
						}
						
						loadingPercent.gameObject.SetActive(false);
						isShowLogonTimeout = true;
					}
				}
			}
			break;
			
		case LOADING_STEP_COMPLETED:
			if (!isLoadAsynSceneMenu)
			{
				Application.LoadLevelAsync("MenuManager");
				isLoadAsynSceneMenu = true;
			}

			break;
		}

		// countDot rises every 10 ticks and countDot % 4 dots are drawn: tick 30 gives three dots,
		// tick 40 none.
		countFrame++;
		if (countFrame%10 == 0)
		{
			countDot++;
		}

		loadingStatusDotDotDot.text = string.Empty;
		for (int i = 1; i <= countDot%4; i++)
		{
			loadingStatusDotDotDot.text += ".";
		}

		// Percent is step over LOADING_STEP_COMPLETED: step 3 gives 0.6, shown as 60%, and bar2
		// moves to bar1's x minus half its width and gets 60% of bar1's width, truncated to int.
		if (loadingStep < LOADING_STEP_COMPLETED)
		{
			decimal percent = (decimal)loadingStep / LOADING_STEP_COMPLETED;
			loadingPercent.text = System.Math.Round(percent*100) + "%";
			loadingBar2.transform.position = loadingBar1.transform.position;
			loadingBar2.transform.localPosition = new Vector3(loadingBar1.transform.localPosition.x - loadingBar1.width / 2, loadingBar1.transform.localPosition.y, loadingBar1.transform.localPosition.z);
			loadingBar2.width = (int)(percent*loadingBar1.width);
		}
		else
		{
			loadingPercent.text = string.Empty;
			loadingBar2.width = 1*loadingBar1.width;
		}
	}

	public void LoadingStepGoToGame()
	{
		AnalyticsScript.Instance.LogScreen("[FL] Complete");
		loadingStatusDotDotDot.gameObject.SetActive(true);
		SetLoadingText(TEXT_GO_TO_GAME);
		loadingStep = LOADING_STEP_COMPLETED;
	}
	
	public IEnumerator DownloadBinaryData ()
	{
		// Waits for Unity's cache system to be ready before fetching the asset bundle for
		// GameCore.Instance.dataVersion.
		while (!Caching.ready)
		{
			yield return null;
		}

		WWW download = new WWW("https://static.game-cdn.example/dynamic/" + GameCore.Instance.dataVersion + "/" + CDN_FILE_GAME_CONST + ".fuobj");
		yield return download;
		
		if (download.error != null)
		{
			Utils.LogError(download.error);
			// On any error, go back to the network step and wait for the player to press Retry.
			isNetworkAvailable = false;
			isStartDownloadBinary = false;
			loadingStep = LOADING_STEP_CHECK_NETWORK_AVAILABLE;
			ActiveLoadingAnimation(false);
			NoConnection.SetActive(true);
		}
		else 
		{
			// The flag is set before the bundle and static controls are stored, but no yield lies
			// between, so FixedUpdate cannot see the flag first.
			isCompleteDownloadBinary = true;
			GameInstance.bundleBinary = download.assetBundle;
			GameInstance.staticControls = new GameStaticControl((GameInstance.bundleBinary.Load("GameSetting_ObjVersions", typeof(TextAsset)) as TextAsset).bytes);
		}
	}
	
	private void CallFBInit()
	{
		try
		{
			// If FB.Init throws, Facebook is marked unavailable and loading continues; the init
			// and hide callbacks do nothing.
			FB.Init(OnInitComplete, OnHideUnity);
		}
		catch (System.Exception ex)
		{
			GameInstance.isFacebookServiceAvailable = false;
			Utils.Log("Facebook service not available! Info : " + ex.Message);	
		}
	}

	private void OnInitComplete()
	{
	}

	private void OnHideUnity(bool isGameShown)
	{
	}

	public void InitConnection()
	{
		connectSocketTimeout = Time.time + 3;

		if (GameInstance.mainPlayerInfo == null)
		{
			GameInstance.mainPlayerInfo = new PlayerInfo();
		}

		if (GameInstance.worldMapInfo == null)
		{
			GameInstance.worldMapInfo = new WorldMapInfo();
		}

		if (GameInstance.inbox == null)
		{
			GameInstance.inbox = new MailBox();
		}

		// HTTP and socket objects are created together when httpInst is null, so the connect
		// handlers are attached once; Connect itself runs on every call.
		if (GameInstance.httpInst == null)
		{
			GameInstance.httpInst = new HTTPCommands();
			GameInstance.socketInst = new SocketConnector(new System.Net.IPEndPoint(System.Net.IPAddress.Parse("203.0.113.10"), 443));
			GameInstance.socketInst.ConnectSuccess += OnSocketConnectSuccess;
			GameInstance.socketInst.ConnectError += OnSocketConnectError;
		}

		GameInstance.socketInst.Connect();
		GameInstance.isStartSessionGame = true;
	}

	void OnSocketConnectSuccess(object sender, System.EventArgs e)
	{
		isNetworkAvailable = true;
		Utils.Log("Socket connect success!");
	}

	void OnSocketConnectError(object sender, System.EventArgs e)
	{
		Utils.Log("Socket connect error!");
		ActiveLoadingAnimation(false);
		NoConnection.SetActive(true);
	}

	private void ActiveLoadingAnimation(bool istrue)
	{

	}

	private void SetLoadingText(string text)
	{
		loadingStatus.text = text;
		loadingStatusDotDotDot.transform.position = loadingStatus.transform.position;
		// Places the dots label just right of the status text by adding the text's printed width
		// to its x.
		loadingStatusDotDotDot.transform.localPosition = new Vector3(loadingStatus.transform.localPosition.x + loadingStatus.printedSize.x, loadingStatus.transform.localPosition.y, loadingStatus.transform.localPosition.z);
	}
	
	/// <summary>
	/// A failed fetch shows the NoConnection panel; success sets isNetworkAvailable and, in retry
	/// mode, may restart loading.
	/// </summary>
	IEnumerator checkInternetConnection()
	{
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null)
		{
			ActiveLoadingAnimation(false);
			NoConnection.SetActive(true);
		}
		else
		{
			isNetworkAvailable = true;
			if (isRetryMode && pixmaRenderer != null && pixmaRenderer.name.Equals("1"))
			{
				waitingAnimCompleted = true;
				loadingStatusGroup.SetActive(true);

				InitLoadData();
			}
		}
	}
}
