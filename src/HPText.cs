using UnityEngine;

public class HPText : MonoBehaviour {
	private UILabel text;
	// Use this for initialization
	void Start () {
		text = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// The label keeps its last text while no player exists.
		if (GameInstance.mainPlayer != null) {
			CPlayer player = GameInstance.mainPlayer.GetComponent<CPlayer>();
			text.text = "Player HP: " + player.GetCurrentHP();
		}
	}
}
