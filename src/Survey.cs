using UnityEngine;

public class Survey {
	public Question[] Questions;

	public Survey() {		
	}

	// Return current offset
	public int Load(int textid, int offset) {
		// First text index is the total question count
		int size = int.Parse(TextResource.Instance.GetSurveyText(textid + offset++));
		Questions = new Question[size];
		for(int i = 0; i < Questions.Length; i++) {
			Questions[i] = new Question();
			offset = Questions[i].Load(textid, offset++);
			Utils.Log(Questions[i].ToString());
		}
		return offset;
	}	
}
