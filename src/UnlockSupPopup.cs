using UnityEngine;

/// <summary>
/// Popup telling that a map or difficulty is still locked and what opens it; its closing tween
/// calls MessageBoxManager.OnFinishUnlockSupPopup.
/// </summary>
public class UnlockSupPopup : MonoBehaviour
{
	public UILabel MapName;
	public UILabel Condition;

	public void Set(string mapName, string condition)
	{
		MapName.text = mapName;
		Condition.text = condition;
	}
}
