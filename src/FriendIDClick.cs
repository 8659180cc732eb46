/*
 * Sends a click on a friend avatar to MenuMng, recording the avatar id first; clicks on the "me"
 * id are ignored.
 */
using UnityEngine;

public class FriendIDClick : MonoBehaviour {
	
	public string avatarId;
	
	public int ButtonId = 333;
	
	// Use this for initialization
	void Start () {
		// Start resets the id to 333, overriding any value set in the inspector.
		ButtonId = 333;
	}

	public virtual void OnClick()
	{
		if(avatarId.CompareTo("me")!=0)
		{
			MenuMng.Instance.setFriendIdClick(avatarId);
			MenuMng.Instance.OnClick(ButtonId, -1);
		}
		
	}

	public void setButtonId(int value)
	{
		ButtonId = value;
	}

	public int getButtonId()
	{
		return ButtonId;
	}
}
