/*
 * Plays a story video through scrMedia and shows a skip button once it reports ready. Reaching the
 * end or pressing skip sets m_bFinish and notifies MenuMng.
 */
using UnityEngine;

public class MedaiPlayerSampleGUI : MonoBehaviour {
	
	public MediaPlayerCtrl scrMedia;
	public Texture2D buttonImage;
	public bool m_bFinish;

	private bool m_bReady;

	// Use this for initialization
	void Start () {
		m_bFinish = false;
		m_bReady = false;
		scrMedia.OnEnd += OnEnd;
		scrMedia.OnReady += OnReady;
	}

	public void StartGameStory()
	{
		if(!scrMedia.m_bAutoPlay)
		{
			scrMedia.Load (scrMedia.m_strFileName);
		}
		m_bFinish = false;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnEnd()
	{
		m_bFinish = true;

		MenuMng.Instance.GameStoryFinish ();
	}

	void OnReady()
	{
		m_bReady = true;
	}


	void OnGUI()
	{
		float scale = Screen.width / 6.0f;
		// Button is a sixth of screen width, height keeping image aspect: 1200px screen with a
		// 256x128 image gives 200x100.
		float fHeight = buttonImage.height * scale / buttonImage.width;

		if(m_bReady && GUI.Button(new Rect(35, 35, scale, fHeight), buttonImage))
		{
			// Notifies the menu before stopping and unloading playback.
			OnEnd();
			scrMedia.Stop();
			scrMedia.UnLoad();
		}
	}
}
