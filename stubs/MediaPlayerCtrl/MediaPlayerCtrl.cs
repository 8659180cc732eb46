// Stand-in for the MediaPlayerCtrl video plug-in (plug-in not available): no video is played. A loaded file is
// ready on the next frame and ends on the frame after, so OnReady and then OnEnd run; Start loads
// m_strFileName when m_bAutoPlay is set.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public delegate void VideoReady();
	public delegate void VideoEnd();

	public string m_strFileName;
	public bool m_bAutoPlay = true;

	public VideoReady OnReady;
	public VideoEnd OnEnd;

	// 0 nothing loaded, 1 loaded, 2 ready (playing)
	int state;

	void Start()
	{
		if (m_bAutoPlay)
			Load(m_strFileName);
	}

	public void Load(string strFileName)
	{
		m_strFileName = strFileName;
		state = 1;
	}

	public void Stop()
	{
		state = 0;
	}

	public void UnLoad()
	{
		state = 0;
	}

	void Update()
	{
		if (state == 1)
		{
			state = 2;
			if (OnReady != null)
				OnReady();
		}
		else if (state == 2)
		{
			state = 0;
			if (OnEnd != null)
				OnEnd();
		}
	}
}
