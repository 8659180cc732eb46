using UnityEngine;
using System.Collections;

/// <summary>
/// Scene loader kept across scenes: shows the current menu's loading screen, loads the scene
/// asynchronously and draws the progress on the screen's LoadingScreen component.
/// </summary>
public class LoadScene : MonoBehaviour
{
	// Maps whose background music ships in Resources instead of a music bundle.
	public static int[] embeddedMusicTrack = { 1 };

	private static LoadScene _instance;

	public static LoadScene Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject obj = new GameObject("LoadScene");
				DontDestroyOnLoad(obj);
				_instance = obj.AddComponent<LoadScene>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}

	public void Load(string scene)
	{
		StartCoroutine(LoadAsync(scene));
	}

	private IEnumerator LoadAsync(string scene)
	{
		GameObject screenObj = null;
		if (IGMMng.Instance != null)
		{
			IGMMng.Instance.ShowLoading();
			screenObj = IGMMng.Instance.GetLoadingScreen();
		}
		else if (MenuMng.Instance != null)
		{
			MenuMng.Instance.ShowLoading();
			screenObj = MenuMng.Instance.GetLoadingScreen();
		}
		LoadingScreen screen = screenObj != null ? screenObj.GetComponent<LoadingScreen>() : null;

		AsyncOperation op = Application.LoadLevelAsync(scene);
		while (!op.isDone)
		{
			if (screen != null)
			{
				float percent = op.progress * 100f;
				screen.SetLoadingPercent((int)percent + "%");
				screen.SetLoadingBar(percent);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Drops the session, the logged-in flag and the player data (the boot scene's InitConnection and
	/// login make them anew) and starts again from the boot scene, build index 0.
	/// </summary>
	public void resetGame()
	{
		GameInstance.mainPlayerInfo = null;
		GameInstance.worldMapInfo = null;
		GameInstance.inbox = null;
		GameInstance.httpInst = null;
		GameLoop.instance.LogonReset();
		Application.LoadLevel(0);
	}
}
