// Stand-in for NGUI's NGUITools (library not available): AddChild instantiates a prefab under a parent, on the
// parent's layer, with a reset local transform.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}
