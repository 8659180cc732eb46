using UnityEngine;

// The pages of ChangeState and Survey_State, as MenuMng names them.
public partial class SurveyIndex : MonoBehaviour
{
	public class SURVEY_STATE
	{
		public const int SURVEY_QUESTION_ANSWER = SURVEY_STATE_ANSWER;
		public const int SURVEY_FINISH = SURVEY_STATE_END;
	}
}
