/*
 * Looks up the current map's title, description and chapter heading in TextResource by turning the
 * map id into text ids.
 */
using UnityEngine;

public class MapStoryHelper{

	public static void GetMapInfo(ref string title, ref string des, ref string chaptername)
	{
		chaptername = "";
		int mapid = GameLoop.instance.getMapId();
		int titleid = 0;
		int desid = 20;
		// Maps below 100 use the id minus one, so map 3 gives title 2, description 22 and the
		// heading "Chapter 3:".
		if(mapid < 100){
			titleid = 0 + (mapid-1);
			desid =  20 + (mapid-1);
			chaptername = "Chapter "+mapid+":";
		}else{
			// Maps 200, 300 and 500 have fixed ids; any other id of 100 or more keeps title 0 and
			// description 20.
			switch (mapid)
			{
			case 200:
				titleid = 13;
				desid = 32;
				break;
			case 300:
				titleid = 14;
				desid = 33;
				break;
			case 500:
				titleid = 16;
				desid = 34;
				break;
			}
			chaptername = "Special chapter:";
		}
		title = TextResource.Instance.GetMapTitleText(titleid);
		des = TextResource.Instance.GetMapTitleText(desid);
	}

	/// <summary>
	/// Uses the same title mapping as GetMapInfo, without the description or the heading.
	/// </summary>
	public static string GetCurrentMapTitle()
	{
		int mapid = GameLoop.instance.getMapId();
		int titleid = 0;
		if(mapid < 100){
			titleid = 0 + (mapid-1);
		}else{
			switch (mapid)
			{
			case 200:
				titleid = 13;
				break;
			case 300:
				titleid = 14;
				break;
			case 500:
				titleid = 16;
				break;
			}
		}
		return TextResource.Instance.GetMapTitleText(titleid);
	}
}
