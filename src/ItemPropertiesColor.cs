using UnityEngine;

/// <summary>
/// Colours item texts by rarity; rarity r uses colors[r], in the order of DefineIDs.ITEM_COLOR_*
/// (white, blue, green, yellow, orange).
/// </summary>
public class ItemPropertiesColor : MonoBehaviour
{
	public Color[] colors = new Color[]
	{
		Color.white,
		new Color(0f, 0.5f, 1f),
		Color.green,
		Color.yellow,
		new Color(1f, 0.5f, 0f)
	};

	public Color GetPropertiesColor(int rare)
	{
		return colors[rare];
	}

	public void UpdatePropertiesColor(int rare)
	{
		GetComponent<UILabel>().color = GetPropertiesColor(rare);
	}
}
