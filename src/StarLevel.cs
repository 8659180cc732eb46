/*
 * Shows a star rating: the first number child UICheckers are checked and the rest unchecked.
 */
using UnityEngine;

public class StarLevel : MonoBehaviour {

	public void SetStart(int number)
	{
		for(int i=0; i< this.transform.childCount; i++)
		{
			UIChecker checker = this.transform.GetChild(i).gameObject.GetComponent<UIChecker>();
			checker.Set(i<number);
		}
	}
}
