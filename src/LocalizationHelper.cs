/*
 * Fills a set of labels with menu text by id and redoes it only when the language changes.
 */
using UnityEngine;

public class LocalizationHelper : MonoBehaviour {
	public GameObject[] Texts;

	/// <summary>
	/// Parallel to Texts: TextIds[i] is the menu text id for Texts[i].
	/// </summary>
	private int[] TextIds = null;
	private bool isSetTextId = false;
	private int LangId = -1;
	
	public bool IsSetTextId()
	{
		return isSetTextId;
	}
	public void SetTextId(int[] ids)
	{
		TextIds = new int[ids.Length];
		// The ids are copied, so later changes to the caller's array do not reach the labels.
		System.Array.Copy(ids,TextIds,ids.Length);
		isSetTextId = true;
	}
	public void UpdateText(int lang)
	{
		if(LangId == lang)
		{
			return;
		}
		if(Texts == null)
		{
			return;
		}
		if(TextIds == null)
		{
			return;
		}
		for(int i=0; i<Texts.Length; ++i)
		{
			if(Texts[i]!=null)
			{
				UILabel label = Texts[i].GetComponent<UILabel>();
				label.text = TextResource.Instance.GetMenuText(TextIds[i]);
			}

		}
		// Recorded only after a full pass, so calls made before SetTextId keep retrying.
		LangId = lang;
	}
}
