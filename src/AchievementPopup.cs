/*
 * Fills an achievement popup with an Achievement's title, description, icon and star level,
 * writing each into a label, sprite or star component on an assigned child object. The popup hides
 * itself on Start. The description text gets one value inserted through Utils.ParseString.
 */
using UnityEngine;

public class AchievementPopup : MonoBehaviour {

	public GameObject Title;
	public GameObject Des;
	public GameObject AchiIcon;
	public GameObject StarLevel;

	void Start() {
		this.gameObject.SetActive (false);
	}
	/// <summary>
	/// Each setter reads its component from the matching field, so all four fields must be
	/// assigned.
	/// </summary>
	public void Set(Achievement achi) {
		SetTitle (achi);
		SetDes (achi);
		SetIcon (achi);
		SetStar (achi);
	}

	private void SetStar(Achievement achi) {
		StarLevel starLevel = StarLevel.GetComponent<StarLevel> ();
		starLevel.SetStart (achi.m_level);
	}
	private void SetIcon(Achievement achi) {
		UISprite sprite = AchiIcon.GetComponent<UISprite> ();
		sprite.spriteName = achi.m_icon_name;

	}
	private void SetTitle(Achievement achi) {
		UILabel label = Title.GetComponent<UILabel> ();
		label.text = TextResource.Instance.GetAchievementText (achi.m_textid_name);
	}

	private void SetDes(Achievement achi) {
		UILabel label = Des.GetComponent<UILabel> ();
		string text = TextResource.Instance.GetAchievementText (achi.m_textid_description);
		string retText = string.Empty;
		// For ids 1 and 10, a level outside 1 to 3 leaves retText empty and the label is cleared;
		// id 1 at level 2 inserts "8".
		switch (achi.m_id) {
		case 1: 
			if (achi.m_level == 1)
				retText = Utils.ParseString (text, "4");
			if (achi.m_level == 2)
				retText = Utils.ParseString (text, "8");
			if (achi.m_level == 3)
				retText = Utils.ParseString (text, "12");
			break;
		case 10:
			if (achi.m_level == 1)
				retText = Utils.ParseString (text, TextResource.Instance.GetText (181));
			if (achi.m_level == 2)
				retText = Utils.ParseString (text, TextResource.Instance.GetText (183));
			if (achi.m_level == 3)
				retText = Utils.ParseString (text, TextResource.Instance.GetText (184));
			break;
		default:
			// Every other id inserts the achievement's total quantity.
			retText = Utils.ParseString (text, achi.m_totalquantity.ToString());
			break;
		}

		label.text = retText;
	}
}
