/*
 * Forwards clicks to MenuMng with ButtonId and -1, first playing sound 25 unless SkipSound is set.
 */
using UnityEngine;

public class MenuButtonID : MonoBehaviour
{
	public int ButtonId;

	public bool SkipSound;

	public MenuButtonID()
	{
	}

	public virtual void OnClick()
	{
		if (!this.SkipSound)
		{
			SoundManager.instance.Play(25, 1f);
		}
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
