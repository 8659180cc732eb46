/// <summary>
/// First rows of text blocks in the text tables: the survey block starts with the first survey's
/// question count.
/// </summary>
public enum GLOBALTEXT
{
	SURVEY_TEXT = IngameTextSurvey.ID_SURVEY_ID_001_NUMOFQUESTION,
}
