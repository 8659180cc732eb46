/*
 * Runs the end-game score tally as a sequence of steps, one NumberCounter per score entry, and
 * mirrors the running total into a label. StartCounter stores the scores and an optional delay in
 * unscaled time. Update then launches the current step's counter, and FinishStep must be called
 * before the next step starts. When the last index is reached, Finish reports to IGMMng. One
 * second later EndGameStatsNext is called, but only if the menu is still in the victory state.
 */
using UnityEngine;

public class EndGameScoreCounter : MonoBehaviour {

	public NumberCounter[] numbercounter;

	public UILabel totalscore;

	private int[] Scores;

	private bool needupdate;
	private int current;
	private bool instep;
	private float timestartupdate;

	private bool needsendfinish;
	private float timesendfinish;

	public void StartCounter(int[] score, float skip = 0.0f)
	{
		Scores = score;
		needupdate = true;
		current = 0;
		instep = false;
		timestartupdate = Time.unscaledTime + skip;
		needsendfinish = false;
	}

	void Update()
	{
		if(needupdate == true && Time.unscaledTime > timestartupdate)
		{
			if(instep == false)
			{
				if(current >= Scores.Length-1)
				{
					Finish();
				}
				else
				{
					// Non-positive scores and inactive counters are skipped, one index per check.
					if(Scores[current] <= 0 && current < Scores.Length-1)
					{
						current++;
					}
					if(!numbercounter[current].gameObject.activeInHierarchy && current < numbercounter.Length-1)
					{
						current++;
					}
					instep = true;
					numbercounter[current].UpdateNumberTotal(Scores[current], 0.025f, true);
				}
			}
			
			// Up to step 5, the live total treats counter 5 as gold and the sum of counters 0 to 4
			// as silver; later steps use IGMMng's own total.
			if(current <= 5)
			{
				int gold = numbercounter[5].Current();
				int silver = 0;
				for(int i=0; i<5; i++)
				{
					silver += numbercounter[i].Current();
				}
				totalscore.text = IGMMng.Instance.GetTotalScore(gold,silver).ToString();
			}
			else
			{
				InventoryItem[] items = new InventoryItem[]{GameInstance.mainPlayerInfo.newItem};
				// From step 12 on, steps map onto items, which holds only the player's new item,
				// so only step 12 updates an item slot (slot 0).
				if(current >= 12 && (current-12) < items.Length)
				{
					IGMMng.Instance.UpdateEndGameItem(current-12, items[current-12]);
				}
				totalscore.text = IGMMng.Instance.GetTotalScore();
			}
		}
		
		if(needsendfinish == true)
		{
			if(Time.unscaledTime > timesendfinish)
			{
				needsendfinish = false;
				if(IGMMng.Instance.getState() == MenuDef.MENUSTATE.IGM_VICTORYGAME)
					IGMMng.Instance.EndGameStatsNext();
			}
		}
	}

	public void FinishStep()
	{
		current++;
		instep = false;
	}

	public void Finish()
	{
		needupdate = false;
		totalscore.text = IGMMng.Instance.GetTotalScore();
		needsendfinish = true;
		timesendfinish = Time.unscaledTime + 1f;
		IGMMng.Instance.EndGameStatsFinish();
	}
}
