/*
 * Switches the object's UISprite between a checked and an unchecked sprite name.
 */
using UnityEngine;

public class UIChecker : MonoBehaviour {
	public string spritename_checked;
	public string spritename_unchecked;

	private UISprite _mysprite;
	// Use this for initialization
	void Start () 
	{
		_mysprite = gameObject.GetComponent<UISprite>();
	}
	
	public void Set(bool ischecked)
	{
		// Also fetched on demand, so Set works even when called before Start.
		if(_mysprite == null)
		{
			_mysprite = gameObject.GetComponent<UISprite>();
		}
		if(ischecked)
		{
			_mysprite.spriteName = spritename_checked;
		}
		else
		{
			_mysprite.spriteName = spritename_unchecked;
		}
	}
}
