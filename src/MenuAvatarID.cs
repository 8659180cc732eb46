/*
 * A click stores avatarId in MenuMng before dispatching ButtonId, so the click handler can read
 * which avatar was chosen.
 */
using UnityEngine;

public class MenuAvatarID : MonoBehaviour
{
	public int ButtonId;

	public int avatarId;

	private UISprite avatarImage;

	public MenuAvatarID()
	{
	}

	public virtual void OnClick()
	{
		MenuMng.Instance.setAvatarIdClick(this.avatarId);
		MenuMng.Instance.OnClick(this.ButtonId, -1);
	}

	public void setButtonId(int value)
	{
		this.ButtonId = value;
	}

	public int getButtonId()
	{
		return this.ButtonId;
	}
}
