using UnityEngine;

/// <summary>
/// The "Go" button of a mission card: starts the mission if it is not active yet (134) and opens the
/// place where it is played, or says why it cannot be played yet and keeps the mission popup open.
/// </summary>
public class MissionController
{
	public enum PopupType
	{
		Keep,
		Close
	}

	public static PopupType DoMission(MissionObj mission, MonoBehaviour popup)
	{
		MenuMng menu = MenuMng.Instance;
		switch (mission.getId())
		{
		case Mission.MISSION_UPGRADEITEM:
		case Mission.MISSION_SELLITEM:
			menu.OpenInventory();
			break;
		case Mission.MISSION_GACHA:
			menu.OpenShop((int)MenuDef.SHOP_TAB.BOX);
			break;
		default:
			int mapId = mission.getMapID();
			int difficulty = mission.getDifficulty();
			int maxDiff = GameInstance.worldMapInfo.getMaxDiffOnMap(mapId);
			int textId = -1;
			if (mapId == -1)
			{
				textId = IngameTextMain.ID_ERROR_CAN_NOT_DETECT_MAP;
			}
			else if (maxDiff < 0)
			{
				textId = IngameTextMain.ID_ERROR_MAP_NOT_UNLOCK_YET;
			}
			else if (difficulty > maxDiff)
			{
				textId = IngameTextMain.ID_ERROR_DIFFICULTY_NOT_UNLOCK_YET;
			}
			if (textId >= 0)
			{
				menu.ShowTextPopup(TextResource.Instance.GetText(textId), 10000f, 10000f);
				return PopupType.Keep;
			}
			GameLoop.instance.setMapDifficulty(difficulty);
			if (mapId < 100)
			{
				menu.onClickMainMap(mapId, difficulty);
			}
			else
			{
				menu.onClickSupMap(mapId, difficulty);
			}
			break;
		}
		if (!mission.isActive())
		{
			GameInstance.httpInst.SendStartMission(mission.getId(), mission.getDifficulty());
		}
		MenuTweenControler tween = popup.GetComponent<MenuTweenControler>();
		if (tween != null)
		{
			tween.GoOut();
		}
		return PopupType.Close;
	}
}
