/*
 * Types a string into a UILabel one character per tick and, when clicked at the end, hands control
 * to a GameStory. StartText resets the state. A click while typing switches to fast mode, which
 * shows the whole string on the next tick. A click while waiting stops typing and calls the
 * story's Next.
 */
using UnityEngine;

public class TypingText : MonoBehaviour {
	
	public const int TYPING_NORMAL = 0;
	public const int TYPING_SPEEDLY = 1;
	public const int TYPING_WAITING = 2;
	public const int TYPING_STOPED = 3;

	public const float TYPING_NORMAL_DELTA_TIME = 0.05f;
	public const float TYPING_SPEEDLY_DELTA_TIME = 0.005f;

	private UILabel m_text;
	private GameStory m_story;
	private string m_string;
	private string m_currentstring;
	private int count;
	private int state;
	private bool isstart = false;

	public GameObject story;

	private float lasttimetyping;
	private float timetonext;

	// Use this for initialization
	void Start () 
	{
		m_text = gameObject.GetComponent<UILabel>();
		m_story = story.GetComponent<GameStory>();
	}

	public void StartText(string str)
	{
		m_string = str;
		m_currentstring = "";
		isstart = true;
		count = 0;
		state = TYPING_NORMAL;
		// Uses scaled Time.time, so typing stalls while timeScale is 0.
		lasttimetyping = Time.time;
	}
	void Update()
	{
		
		if(isstart == true)
		{
			UpdateTextTyping();
		}
	}

	void UpdateTextTyping()
	{
		if(state == TYPING_STOPED)
		{
			return;
		}
		if(Time.time < lasttimetyping)
		{
			return;
		}
		if(state != TYPING_WAITING)
		{
			m_currentstring += m_string[count];
			m_text.text = m_currentstring;
			++count;
			
			if(state == TYPING_NORMAL)
			{
				lasttimetyping = Time.time + TYPING_NORMAL_DELTA_TIME;
			}
			if(state == TYPING_SPEEDLY)
			{
				// Fast mode shows the whole string at once and goes to waiting, even though count
				// is still short of the string length.
				m_text.text = m_string;
				state = TYPING_WAITING;
				timetonext = Time.time + 1;
			}
			if(count >= m_string.Length)
			{
				state = TYPING_WAITING;
				timetonext = Time.time + 1;
			}
		}
	}
	
	void OnClick()
	{
		if(isstart == false)
			return;
		
		if(state == TYPING_NORMAL)
		{
			state = TYPING_SPEEDLY;
		}
		// The checks run in sequence, so a click during normal typing only switches to fast mode;
		// the state it sets never reaches the waiting check in the same click.
		if(state == TYPING_WAITING)
		{
			state = TYPING_STOPED;
			m_story.Next();
		}
	}
}
