/*
 * Runs a survey screen made of enter, answer and end panels. ChangeState shows exactly one panel
 * and fills its label, and entering the answer state loads the survey picked by MenuMng and shows
 * its first question. UpdateQuestion rebuilds the answer buttons from a prefab, gives them button
 * ids and marks the chosen one. NextQuestion and BackQuestion move the index, and the last Next
 * switches to the end panel. Each choice is stored on its Question, and GetAnswerArray gathers
 * them; every frame Update lays out the grid and refreshes the back and next buttons.
 */
using UnityEngine;

public partial class SurveyIndex : MonoBehaviour {
	public const int SURVEY_STATE_ENTER = 0;
	public const int SURVEY_STATE_ANSWER = 1;
	public const int SURVEY_STATE_END = 2;

	public GameObject SurveyEnter;
	public GameObject SurveyEnter_ButtonYes;
	public GameObject SurveyEnter_ButtonNo;

	public GameObject SurveyAnswer;
	public GameObject SurveyAnswer_ButtonBack;
	public GameObject SurveyAnswer_ButtonNext;
	public GameObject SurveyAnswer_ButtonContainer;
	public GameObject[] SurveyAnswer_Answers;

	public GameObject SurveyEnd;
	public GameObject SurveyEnd_ButtonOK;

	[HideInInspector]
	public int Survey_State;

	public int Survey_NumOfQuestion;
	public int Survey_QuestionIndex;
	public Survey CurrentSurvey;
	/// <summary>
	/// Answer buttons get id GOTO * BUTTON_MASK + answer index, so answer 2 becomes GOTO*1000+2;
	/// the index stays separable while it is below 1000.
	/// </summary>
	public static int BUTTON_MASK = 1000;

	void Update(){
		UIGrid container = SurveyAnswer_ButtonContainer.GetComponent<UIGrid> ();
		container.Reposition ();
		UpdateButton ();
	}

	void OnEnable(){
		// Every enable restarts the screen at the enter panel.
		ChangeState (SURVEY_STATE_ENTER);
	}

	public void LoadSurvey() {
		Utils.Log ("-------------------------------- surveyid:" + GameInstance.mainPlayerInfo.surveyId);

		// Surveys lie back to back in the text table, so each earlier one must be parsed to find
		// where the next begins. Example: a survey with 2 questions of 3 answers uses entries 0 to
		// 8, so the next survey starts at offset 9.
		int offset = 0;
		for(int i = 0; i < MenuMng.Instance.totalSurvey; i++) {
			Survey newsurvey = new Survey();
			offset = newsurvey.Load((int)GLOBALTEXT.SURVEY_TEXT, offset);
			if(i == MenuMng.Instance.currentSurveyId) {
				CurrentSurvey = newsurvey;
				break;
			}
		}
		
		// If currentSurveyId is not below totalSurvey, the loop never assigns CurrentSurvey and it
		// keeps its earlier value.
		Survey_NumOfQuestion = CurrentSurvey.Questions.Length;
		UpdateQuestion(0);
	}

	public void UpdateQuestion(int questionindex) {
		Survey_QuestionIndex = questionindex;
		Transform label = SurveyAnswer.transform.FindChild("Title/Label");
		if(label != null) {
			UILabel label_title = label.GetComponent<UILabel>();
			if(label_title != null) {
				// The title is 1-based: index 0 of 5 questions shows "Question 1/5".
				label_title.text = "Question "+ (questionindex+1) + "/"+Survey_NumOfQuestion;
			}
		}

		Transform label_question = SurveyAnswer.transform.FindChild("Bg/TextBG/Label");
		if(label_question != null) {
			UILabel label_2 = label_question.GetComponent<UILabel>();
			if(label_2 != null) {
				label_2.text = CurrentSurvey.Questions[questionindex].GetQuestionContent();
			}
		}

		// Buttons from the previous question are destroyed first so they don't stay in the grid
		// next to the new ones.
		if(SurveyAnswer_Answers != null) {
			for(int i = 0; i < SurveyAnswer_Answers.Length; i++) {
				if(SurveyAnswer_Answers[i] != null) {
					Destroy(SurveyAnswer_Answers[i]);
					SurveyAnswer_Answers[i] = null;
				}
			}
			SurveyAnswer_Answers = null;
		}

		GameObject surveyAnswerResource = Resources.Load<GameObject>("Menu/Survey/Answer");

		SurveyAnswer_Answers = new GameObject[CurrentSurvey.Questions[questionindex].AnswerTextIDs.Length];
		for(int i = 0; i < SurveyAnswer_Answers.Length; i++) {
			SurveyAnswer_Answers[i] = Instantiate(surveyAnswerResource) as GameObject;
			// Parenting to the container lets the UIGrid repositioned in Update lay the new
			// buttons out; the container's scale is copied onto each one.
			SurveyAnswer_Answers[i].transform.parent = SurveyAnswer_ButtonContainer.transform;
			SurveyAnswer_Answers[i].transform.localScale = SurveyAnswer_ButtonContainer.transform.localScale;

			Transform labelanswer = SurveyAnswer_Answers[i].transform.FindChild("Label");
			if(labelanswer != null) {
				UILabel label_answer = labelanswer.GetComponent<UILabel>();
				if(label_answer != null) {
					label_answer.text = TextResource.Instance.GetSurveyText(CurrentSurvey.Questions[questionindex].AnswerTextIDs[i]);
				}
			}
		}
		// Ids are set only after the array is filled, and UpdateAnswer then marks the stored or
		// default choice.
		setAnswerButtonID ();
		DepthManager.setDepth(gameObject, 200, false);
		UpdateAnswer();
	}

	public void NextQuestion() {
		// With 5 questions, Next at index 3 shows index 4, and Next at index 4 switches to the end
		// panel.
		if(Survey_QuestionIndex < Survey_NumOfQuestion -1) {
			UpdateQuestion(++Survey_QuestionIndex);
		}else {
			ChangeState(SURVEY_STATE_END);
		}
	}

	public void BackQuestion() {
		if(Survey_QuestionIndex > 0) {
			UpdateQuestion(--Survey_QuestionIndex);
		}
	}

	// If user doesn't select any answer, we just select the first index
	public void UpdateAnswer(int answerindex = -1) {
		// Called with no argument, an existing choice is kept, so a question reached again through
		// Back still shows its earlier answer.
		if(answerindex == -1) {
			if(CurrentSurvey.Questions[Survey_QuestionIndex].SelectedIndex == -1) {
				CurrentSurvey.Questions[Survey_QuestionIndex].SelectedIndex = 0;
			}
		}else {
			CurrentSurvey.Questions[Survey_QuestionIndex].SelectedIndex = answerindex;
		}

		// Only the selected answer's "Selected" child is active; the others are switched off.
		for(int i = 0; i < SurveyAnswer_Answers.Length; i++) {
			Transform selecttranform = SurveyAnswer_Answers[i].transform.FindChild("Selected");
			if(selecttranform != null) {
				selecttranform.gameObject.SetActive(i == CurrentSurvey.Questions[Survey_QuestionIndex].SelectedIndex);
			}
		}
	}

	public void UpdateButton() {
		// On the first question Back is drawn at half alpha and its collider is off, so it cannot
		// be clicked.
		SurveyAnswer_ButtonBack.GetComponent<UISprite>().alpha = (Survey_QuestionIndex > 0)? 1f : 0.5f;
		SurveyAnswer_ButtonBack.GetComponent<Collider>().enabled = (Survey_QuestionIndex > 0);

		SurveyAnswer_ButtonNext.GetComponent<UISprite>().alpha = (Survey_QuestionIndex < Survey_NumOfQuestion)? 1f : 0.5f;
		SurveyAnswer_ButtonNext.GetComponent<Collider>().enabled = (Survey_QuestionIndex < Survey_NumOfQuestion);
	}

	public void ChangeState(int state) {
		Survey_State = state;
		SurveyEnter.SetActive(Survey_State == SURVEY_STATE_ENTER);
		SurveyAnswer.SetActive(Survey_State == SURVEY_STATE_ANSWER);
		SurveyEnd.SetActive(Survey_State == SURVEY_STATE_END);
		// Panels are switched before this step. The answer case builds fresh Question objects, so
		// entering it resets every selection to -1.
		switch(Survey_State) {
		case SURVEY_STATE_ENTER:
			Transform transform_label0 = SurveyEnter.transform.FindChild("Bg/TextBG/Label");
			if(transform_label0 != null) {
				UILabel label_survey_start = transform_label0.GetComponent<UILabel>();
				if(label_survey_start != null) {
					label_survey_start.text = TextResource.Instance.GetSurveyText((int)SURVEYTEXT.SURVEY_BEGIN);
				}
			}
	        break;
        case SURVEY_STATE_ANSWER:			
			LoadSurvey();
			break;
		case SURVEY_STATE_END:
			Transform transform_label2 = SurveyEnd.transform.FindChild("Bg/TextBG/Label");
			if(transform_label2 != null) {
				UILabel label_survey_end = transform_label2.GetComponent<UILabel>();
				if(label_survey_end != null) {
					label_survey_end.text = TextResource.Instance.GetSurveyText((int)SURVEYTEXT.SURVEY_END);
				}
			}
			break;
	    }
	}

	public int[] GetAnswerArray() {
		// One entry per question: visited questions hold their choice (0 at least), and unvisited
		// ones stay at -1.
		int[] answer = new int[CurrentSurvey.Questions.Length];
		for(int i = 0; i < answer.Length; i++) {
			answer[i] = CurrentSurvey.Questions[i].SelectedIndex;
		}
		return answer;
	}

	public void DisableAll() {
		SurveyEnter.SetActive(false);
		SurveyAnswer.SetActive(false);
		SurveyEnd.SetActive(false);
	}

	public void SetUpButtonID(){
		setMenuButtonId (SurveyEnter_ButtonYes, MenuDef.BUTTONID.SURVEY_YES);
		setMenuButtonId (SurveyEnter_ButtonNo, MenuDef.BUTTONID.SURVEY_NO);
		setMenuButtonId (SurveyAnswer_ButtonNext, MenuDef.BUTTONID.SURVEY_NEXT);
		setMenuButtonId (SurveyAnswer_ButtonBack, MenuDef.BUTTONID.SURVEY_BACK);
		setMenuButtonId (SurveyEnd_ButtonOK, MenuDef.BUTTONID.SURVEY_OK);
	}

	public void setAnswerButtonID() {
		for (int i=0; i<SurveyAnswer_Answers.Length; i++) {
			setMenuButtonId(SurveyAnswer_Answers[i], (int)MenuDef.BUTTONID.GOTO * BUTTON_MASK + i);
		}
	}

	private void setMenuButtonId (GameObject obj, MenuDef.BUTTONID id) {
		int s_id = (int)id;
		setMenuButtonId (obj, s_id);
	}

	private void setMenuButtonId (GameObject obj, int id){
		// Each object passed in is expected to carry a MenuButtonID component.
		MenuButtonID menu = obj.GetComponent<MenuButtonID> ();
		menu.setButtonId (id);
	}
}
