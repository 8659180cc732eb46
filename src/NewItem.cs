using UnityEngine;

/// <summary>
/// The "new" badge on a menu button; the count shows only when there is a positive one.
/// </summary>
public class NewItem : MonoBehaviour
{
	public GameObject Badge;
	public UILabel Count;

	public void SetNew(bool isNew, int count)
	{
		Badge.SetActive(isNew);
		Count.text = count > 0 ? count.ToString() : string.Empty;
	}
}
