/*
 * Pushes HUD counts into the NumberCounter on a given object. setRandNum passes a maximum only for
 * the cat label, and setFixNum sets the value directly.
 */
using UnityEngine;

public class IngameHudIndex : MonoBehaviour {
	
	public UILabel lbl_Score;
	public UILabel lbl_Star;
	public UILabel lbl_Box;
	public UILabel lbl_Cat;
	public UILabel lbl_Can;
	
	public UISprite Star;
	public UISprite Box;
	public UISprite Cat;
	public UISprite Can;
	
	//random number
	public void setRandNum(GameObject obj, int value, int max = 0)
	{
		NumberCounter num = obj.GetComponent<NumberCounter>();
		// The max argument is used only for the cat label; for other labels it is dropped.
		if (obj == lbl_Cat.gameObject)
		{
			num.UpdateNumberTotal(value, 0f, 
					false, max);
		}
		else
		{
			num.UpdateNumberTotal(value, 0f, 
			false);
		}
		
	}
	public void setFixNum(GameObject obj, int value)
	{		
		NumberCounter num = obj.GetComponent<NumberCounter>();
		// Sets the counter to value with 0 as the second argument.
		num.SetNumber(value, 0);
	}
}
