/*
 * Routes a click to FirstLoading: button id 0 exits and 1 retries. Any other id, or a missing
 * script, does nothing.
 */
using UnityEngine;

public class FirstLoadingButtonID : MonoBehaviour {
	public int ButtonId;
	public FirstLoading firstLoadingScript;
	
	
	public void OnClick()
	{
		if(firstLoadingScript == null)
		{
			return;
		}
		switch(ButtonId)
		{
		case 0: firstLoadingScript.Exit(); break;
		case 1: firstLoadingScript.Retry(); break;
		}
	}
}
