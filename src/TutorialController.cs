/*
 * Keeps tutorial conversation objects for two tutorial types, indexed by id and created only when
 * first needed by cloning a template. It exposes itself through a static Instance set in Start.
 * GetConversation grows the matching array when needed and clones the template into an empty slot
 * under the template's parent. DestroyConversation destroys a slot and clears it, so the next
 * request clones a fresh object.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

#region Singleton

	/// <summary>
	/// Set in Start, so it stays null until this component has started.
	/// </summary>
	public static TutorialController Instance;
	
	private void Start()
	{
		Instance = this;
		Utils.Log("TutorialController Start Start Start");
		if(Conversations_Tutorial == null)
		{
			// Null arrays become empty, so later Clone and Length calls work.
			Conversations_Tutorial = new GameObject[0];
		}
		if(Conversations_Trigger == null)
		{
			Conversations_Trigger = new GameObject[0];
		}
		CheckBossAppeared = false;
	}
#endregion
	
	private void Update () {
	}

	public GameObject[] Conversations_Tutorial;

	public GameObject[] Conversations_Trigger;

	public GameObject Conversation;						//For template and clone

	public GameObject GetConversation(Tutorial.TYPE type, int id)
	{
		// A type other than NORMAL or TRIGGER works on an empty array that is never stored, so
		// each such call clones a new object.
		GameObject[] conversations = new GameObject[0];
		if(type == Tutorial.TYPE.NORMAL)
		{
			conversations =  (GameObject[])Conversations_Tutorial.Clone();
		}
		else if(type == Tutorial.TYPE.TRIGGER)
		{
			conversations =  (GameObject[])Conversations_Trigger.Clone();
		}

		// Growing copies the existing entries into an array of length id + 1: asking for id 5 with
		// 2 entries gives 6 slots, with slots 2 to 5 empty.
		if(id >= conversations.Length)
		{
			GameObject[] newtutconv = new GameObject[id+1];
			for(int i=0; i<conversations.Length; i++)
			{
				newtutconv[i] = conversations[i];
			}
			conversations = (GameObject[])newtutconv.Clone();
		}
		if(conversations[id] == null)
		{
			conversations[id] = Instantiate(this.Conversation, Vector3.zero, Quaternion.identity) as GameObject;
			// The clone is created at the origin, then moved under the template's parent with the
			// template's local scale and position.
			conversations[id].transform.parent = this.Conversation.transform.parent;
			conversations[id].transform.localScale = this.Conversation.transform.localScale;
			conversations[id].transform.localPosition = this.Conversation.transform.localPosition;
		}
		if(type == Tutorial.TYPE.NORMAL)
		{
			Conversations_Tutorial = conversations;
		}
		else if(type == Tutorial.TYPE.TRIGGER)
		{
			Conversations_Trigger = conversations;
		}
		return conversations[id];
	}

	public void DestroyConversation(Tutorial.TYPE type, int id)
	{
		if(type == Tutorial.TYPE.NORMAL)
		{
			// Ids past the end of the array are ignored.
			if(id < Conversations_Tutorial.Length)
			{
				DestroyObject(Conversations_Tutorial[id]);
				Conversations_Tutorial[id] = null;
			}
		}
		else if(type == Tutorial.TYPE.TRIGGER)
		{
			if(id < Conversations_Trigger.Length)
			{
				DestroyObject(Conversations_Trigger[id]);
				Conversations_Trigger[id] = null;
			}
		}
	}

	public GameObject HintWithCursor;

	/// <summary>
	/// Set once by BossAppeared; later calls return early.
	/// </summary>
	bool CheckBossAppeared;
	public void BossAppeared()
	{
		if(CheckBossAppeared)
		{
			return;
		}
		CheckBossAppeared = true;
	}
}
