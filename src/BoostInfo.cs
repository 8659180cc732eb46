/*
 * Fills each info label in order with consecutive text entries, so infos[i] gets the text at BOMB
 * + i.
 */
using UnityEngine;

public class BoostInfo : MonoBehaviour {

	public GameObject[] infos;

	// Use this for initialization
	void Start () {
		if(infos != null)
		{
			for (int i=0; i<infos.Length; i++) {
                infos[i].GetComponent<UILabel>().text = TextResource.Instance.GetText((int)TextResource.CONST_STRINGS.BOMB + i);
			}
		}
	}
}
