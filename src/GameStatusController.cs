/*
 * Tracks pause and slow-motion flags and drives Time.timeScale from them: 0.1 while paused, 0.3 in
 * slow mode, 1 otherwise. A dark overlay is shown for each state. The overlays exist only after
 * LoadAllData; before that, the state changes still apply without overlays.
 */
using UnityEngine;

public class GameStatusController : MonoBehaviour {
	
	private bool bGamePause = false;
	private bool bSlowMode = false;

    //ID_GAMEOBJ_UTILS_PAUSESCREEN
    //ID_GAMEOBJ_UTILS_TIMEDOWN
    private GameObject objDarkScreenPauseGame = null;
    private GameObject objDarkScreenSlowMode = null;
	
	public GameStatusController()
	{
		bGamePause = false; //  status of this frame.
		bSlowMode = false;
	}

    public void LoadAllData()
    {
        objDarkScreenPauseGame = Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_PAUSESCREEN.ID], new Vector3(0f, 35f, 0f), Quaternion.identity ) as GameObject;
        objDarkScreenPauseGame.SetActive(false);
        objDarkScreenSlowMode = Instantiate(GameCore.Instance.resources.myGameObjects[DataConst.ID_GAMEOBJ_UTILS_TIMEDOWN.ID], new Vector3(0f, 35f, 0f), Quaternion.identity) as GameObject;
        objDarkScreenSlowMode.SetActive(false);
    }
	
	public void SetGamePause(bool isPause)
	{	
		// Repeated calls with the same value do nothing.
		if(bGamePause == isPause)
		{
			return ;	
		}
		
		bGamePause = isPause;
		
		if(bGamePause)
		{
			// Pause slows time to 0.1 rather than stopping it.
			Time.timeScale = 0.1f;
            if (objDarkScreenPauseGame != null)
            {
                objDarkScreenPauseGame.SetActive(true);
            }
		}
		else
		{
			// Unpausing returns to slow mode when its flag is still set, so slow motion survives a
			// pause.
			if(isSlowMode())
			{
				SetSlowMode(true);
			}else{
				Time.timeScale = 1f;
			}
            if (objDarkScreenPauseGame != null)
            {
                objDarkScreenPauseGame.SetActive(false);
            }
		}
	}
	
	public bool isGamePause()
	{
		return bGamePause;
	}
	
	/// <summary>
	/// Sets the time scale whether or not the game is paused, so calling this during a pause
	/// replaces the 0.1 pause scale.
	/// </summary>
	public void SetSlowMode(bool isSlow)
	{
		bSlowMode = isSlow;
		
		if(bSlowMode)
		{
			Time.timeScale = 0.3f;
            if (objDarkScreenSlowMode != null)
            {
                objDarkScreenSlowMode.SetActive(true);
            }
		}
		else
		{
			Time.timeScale = 1f;
            if (objDarkScreenSlowMode != null)
            {
                objDarkScreenSlowMode.SetActive(false);
            }
		}
	}
	
	public bool isSlowMode()
	{
		return bSlowMode;
	}
}
