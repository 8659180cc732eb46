/// <summary>
/// Holds fixed integer ids 0 to 14 for survey text. Five general entries come first, then survey
/// 001's question count, then its three questions, each followed by its two answers.
/// </summary>
public class IngameTextSurvey {
  public const int ID_SURVEY_CONFIRM = 0;
  public const int ID_SURVEY_THANK_YOU = 1;
  public const int ID_SURVEY_PRIVATE_KEY = 2;
  public const int ID_SURVEY_TOTAL = 3;
  public const int ID_SURVEY_CURRENT_ID = 4;
  public const int ID_SURVEY_ID_001_NUMOFQUESTION = 5;
  /// <summary>
  /// Each question and its two answers take three consecutive ids, so question n is 3n + 3 and its
  /// answers are 3n + 4 and 3n + 5: question 1 spans ids 6 to 8.
  /// </summary>
  public const int ID_SURVEY_ID_001_QUESTION_01 = 6;
  public const int ID_SURVEY_ID_001_QUESTION_01_ANSWER_01 = 7;
  public const int ID_SURVEY_ID_001_QUESTION_01_ANSWER_02 = 8;
  public const int ID_SURVEY_ID_001_QUESTION_02 = 9;
  public const int ID_SURVEY_ID_001_QUESTION_02_ANSWER_01 = 10;
  public const int ID_SURVEY_ID_001_QUESTION_02_ANSWER_02 = 11;
  public const int ID_SURVEY_ID_001_QUESTION_03 = 12;
  public const int ID_SURVEY_ID_001_QUESTION_03_ANSWER_01 = 13;
  public const int ID_SURVEY_ID_001_QUESTION_03_ANSWER_02 = 14;

  //! Don't add new constant after that
  public const int TOTAL_ID_COUNTER = 15;
  public const int TOTAL_COLUMNS_COUNTER = 4;
}
