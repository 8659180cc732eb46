// Stand-in for NGUI's HUDText add-on (library not available): floating texts that only draw, so Add shows
// nothing. HUDText is in the global namespace (Enemy and InGameMenu name it without a using); IGMMng's
// `using NGUIAddon;` needs that namespace to exist.
using UnityEngine;

namespace NGUIAddon
{
	internal static class AddonNamespace
	{
	}
}

public class HUDText : MonoBehaviour
{
	public int fontSize = 20;

	public void Add(object obj, Color c, float stayDuration, int type)
	{
	}
}
