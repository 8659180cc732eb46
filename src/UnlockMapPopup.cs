using UnityEngine;

/// <summary>
/// Popup telling that a map and difficulty were opened; its closing tween calls
/// MessageBoxManager.OnFinishUnlockMapPopup.
/// </summary>
public class UnlockMapPopup : MonoBehaviour
{
	public UILabel Message;

	public void Set(string message)
	{
		Message.text = message;
	}
}
