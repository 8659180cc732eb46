/*
 * Turns a horizontal swipe of the first touch into an avatar choice, sent to MenuMng as button
 * 333.
 */
using UnityEngine;

public class MenuAvatarScroll : MonoBehaviour
{
	private bool isDown;

	private float value = -1f;

	public MenuAvatarScroll()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.touches.Length > 0)
		{
			this.HandleTouch(Input.touches[0]);
		}
	}

	private void HandleTouch(Touch face)
	{
		switch (face.phase)
		{
		case TouchPhase.Began:
			this.value = face.position.x;
			this.isDown = true;
			break;
		case TouchPhase.Moved:
			if (this.isDown)
			{
				// A move of more than 100 pixels right from the start picks 2, and one to the left
				// picks 1. isDown then blocks further picks until a new touch begins.
				if (face.position.x > this.value + 100f)
				{
					MenuMng.Instance.setAvatarIdClick(2);
					MenuMng.Instance.OnClick(333, -1);
					this.isDown = false;
				}
				else if (face.position.x < this.value - 100f)
				{
					MenuMng.Instance.setAvatarIdClick(1);
					MenuMng.Instance.OnClick(333, -1);
					this.isDown = false;
				}
			}
			break;
		}
	}
}
