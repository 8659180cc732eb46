using UnityEngine;

public class MenuResourceInit : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Constructing MenuResource comes before Instance is read; LoadAll runs on that Instance.
		MenuResource menuResource = new MenuResource();
		MenuResource.Instance.LoadAll();
	}
}
