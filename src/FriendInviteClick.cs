/*
 * Forwards each click to the assigned FriendInviteInfo through OnClickFriend.
 */
using UnityEngine;

public class FriendInviteClick : MonoBehaviour {
	
	public FriendInviteInfo friendInfo;
	
	public int ButtonId = 333;

	public virtual void OnClick()
	{
		friendInfo.OnClickFriend();
	}
}
