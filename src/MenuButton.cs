/*
 * Plays sound 0 on click and forwards ButtonId to WorldMenu.
 */
using UnityEngine;

public class MenuButton : MonoBehaviour
{
	public int ButtonId;

	public MenuButton()
	{
	}

	private void OnClick()
	{
		SoundManager.instance.Play(0, 1f);
		WorldMenu.Instance.OnClick(this.ButtonId);
	}
}
