using UnityEngine;

/// <summary>
/// In-game counterpart of MenuButtonID: NGUI's click and press messages go to IGMMng with this
/// button's id. Only the press-down half of OnPress is passed on.
/// </summary>
public class IGMButtonID : MonoBehaviour
{
	public int ButtonId;

	public virtual void OnClick()
	{
		SoundManager.instance.Play(25, 1f);
		IGMMng.Instance.OnClick(this.ButtonId);
	}

	public virtual void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			IGMMng.Instance.OnPress(this.ButtonId);
		}
	}

	public void setButtonId(int value)
	{
		this.ButtonId = value;
	}
}
