/*
 * Decodes a reason record from binary and turns it into display text. The constructor reads an
 * integer id, integer parameters and optional string parameters from keys 0, 1 and 2. toStr then
 * picks a text template by id and fills it from those parameters, using the static helpers for
 * package, difficulty and map names, so TextResource must be loaded before it runs.
 */
using UnityEngine;

public class GameReason {

	public int reasonID;
	public int[] reasonParams;
	public string[] reasonStrParams;
	
	public GameReason(byte[] bin) {
		
		FBDecode fbDecode = new FBDecode();
		// On a decode failure the fields keep their defaults: id 0 and both arrays null.
		if (!fbDecode.decode(bin)) {
			Utils.LogError ("Can't load game reason!");
			return;
		}
		
		
		reasonID = fbDecode.getInt(0);
		reasonParams = fbDecode.getArrayInt(1);
		
		// Key 2 is optional; without it reasonStrParams stays null and getStrParams answers
		// "Unknown".
		if (fbDecode.containsKey(2)) {
			reasonStrParams = fbDecode.getArrayString(2);
		}
	}

	public string getStrParams(int idx) {
		// Covers a null array, an empty one, or an index at or past the end; e.g. a two-entry
		// array with idx 2 gives "Unknown".
		if (reasonStrParams == null || reasonStrParams.Length == 0 || idx >= reasonStrParams.Length) {
			return "Unknown";
		} else {
			return reasonStrParams[idx];
		}
	}
	
	
	/// <summary>
	/// Each case reads reasonParams by position, so the record must carry as many integers as its
	/// case uses; an unlisted id gives "Unknown".
	/// </summary>
	public string toStr() {
		switch (reasonID) {
		case 0:
			return "System event...";
			
		case 1:
			return Utils.ParseString(TextResource.Instance.GetText(163), getShopPackageName(reasonParams[0]));
			
		case 2:
			return Utils.ParseString(TextResource.Instance.GetText(164), getMapName(reasonParams[0]), 
				getMapDifficutlyLevel(reasonParams[1]));
			
		case 3:
			return Utils.ParseString(TextResource.Instance.GetText(165), reasonParams[0]);
		
		case 4:
			return TextResource.Instance.GetText(166);
			
		case 5:			
			// Achievement texts are read at even indexes, e.g. parameter 3 reads achievement text
			// 6.
			int textIdx = reasonParams[0] * 2;
			string achievementName = TextResource.Instance.GetAchievementText(textIdx);
			string levelName = Utils.ParseString(TextResource.Instance.GetText(185), reasonParams[1]);
			
			return Utils.ParseString(TextResource.Instance.GetText(167), achievementName, levelName);
			
		case 6:			
			return TextResource.Instance.GetText(168);
			
		case 7:			
			return TextResource.Instance.GetText(169);
			
		case 8:			
			return TextResource.Instance.GetText(170);
			
		case 9:			
			return TextResource.Instance.GetText(171);
			
		case 10:
			string lvl1 = reasonParams[0] + "";
			string m_name1 = getMapDifficutlyLevel(reasonParams[1]);
			return Utils.ParseString(TextResource.Instance.GetText(172),lvl1,m_name1);
			
			
		case 11:
			return Utils.ParseString(TextResource.Instance.GetText(173), getStrParams(0));
			
		case 12:
			return TextResource.Instance.GetText(174);
			
		case 13:
			return TextResource.Instance.GetText(175);
			
		case 14:
			return TextResource.Instance.GetText(176);
			
		case 15:           
			return Utils.ParseString(TextResource.Instance.GetText(177),reasonParams[0]);
			
		case 16:
			string m_name = getMapName(reasonParams[0]);
			string m_lvl = getMapDifficutlyLevel(reasonParams[1]);
			
			// For map id 500 the difficulty text is replaced by text 157.
			if (reasonParams[0] == 500) {
				m_lvl = TextResource.Instance.GetText(157);
			}
			
			return Utils.ParseString(TextResource.Instance.GetText(178),m_name, m_lvl);
			
		case 17:
			return Utils.ParseString(TextResource.Instance.GetText(179),reasonParams[0]);
			
		default:
			return "Unknown";
		}
	}
	
	public static string getShopPackageName(int id) {
		if (id == 1) {
			return TextResource.Instance.GetText(158);
		}else
		{
			return TextResource.Instance.GetText(159);
	}
	
	}
	
	public static string getMapDifficutlyLevel(int id) {
		switch(id){
		case 0:
			return TextResource.Instance.GetText(153);
		case 1:
			return TextResource.Instance.GetText(154);
		case 2:
			return TextResource.Instance.GetText(155);
		case 3:
			return TextResource.Instance.GetText(156);
		
		default:
			return "Unknown";
		}
	}
	
	public static string getMapName(int mapId) {
		// Ids under 100 map one to one from text 242, e.g. id 3 reads text 244; larger ids use
		// their hundreds, e.g. id 500 reads text 254 + 4 = 258.
		if (mapId < 100) {
			return TextResource.Instance.GetText(242 + (mapId - 1));
		} else {
			return TextResource.Instance.GetText(254 + (mapId / 100 - 1));	
		}
	}
}
