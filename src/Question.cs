/*
 * Reads one survey question out of the survey text table. Load treats the entry at textid+offset
 * as a '|'-separated config of type, answer count and question text. It claims the entries that
 * follow as answer text ids and returns the advanced offset so the caller can go on reading.
 * GetQuestionContent and ToString read the table again through the stored ids.
 */
using UnityEngine;

public class Question {
	public const int QUESTION_FORMAT_INDEX_TYPE = 0;
	public const int QUESTION_FORMAT_INDEX_NUMANSWER = 1;
	public const int QUESTION_FORMAT_INDEX_QUESTIONCONTENT = 2;
	public const int QUESTION_FORMAT_INDEX_TOTAL = 3;

	public int[] AnswerTextIDs;
	public int QuestionTextID = -1;	// 	Text id in SURVEY_TEXT ([Type]|[NumOfAns]|[QuestionContent])
	public int Type = -1;
	public int SelectedIndex = -1;

	public Question(){
	}

	// Return current offset
	public int Load(int textid, int offset) {
		// The question takes the first slot and each answer the next. Example: textid 100, offset
		// 5 with two answers gives question 105, answers 106 and 107, and returns 8.
		QuestionTextID = textid + offset++;
		string[] config = TextResource.Instance.GetSurveyText(QuestionTextID).Split('|');
		// If the entry does not split into exactly three parts, Type and AnswerTextIDs keep their
		// defaults, but the offset has still moved on by one.
		if(config.Length == QUESTION_FORMAT_INDEX_TOTAL) {
			Type = int.Parse(config[QUESTION_FORMAT_INDEX_TYPE]);
			AnswerTextIDs = new int[int.Parse(config[QUESTION_FORMAT_INDEX_NUMANSWER])];
			for(int i = 0; i < AnswerTextIDs.Length; i++) {
				AnswerTextIDs[i] = textid + offset++;
			}
		}
		return offset;
	}

	public string GetQuestionContent() {
		string text = string.Empty;
		string[] config = TextResource.Instance.GetSurveyText(QuestionTextID).Split('|');
		if(config.Length == QUESTION_FORMAT_INDEX_TOTAL) {
			text = config[QUESTION_FORMAT_INDEX_QUESTIONCONTENT];
		}
		return text;
	}

	public override string ToString() {
		string text = string.Empty;		
		text += GetQuestionContent() + "\n";
		for(int i = 0; i < AnswerTextIDs.Length; i++) {
			text += TextResource.Instance.GetSurveyText (AnswerTextIDs [i]) + "\n";
		}
		return text;
	}
}
