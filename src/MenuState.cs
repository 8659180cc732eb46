/*
 * Named integer codes for menu states, menus, submenus and in-game buttons, grouped by comments.
 * The values restart at 0 in each group, so a code has meaning only when compared with codes from
 * the same group.
 */
using UnityEngine;

public class MenuState : MonoBehaviour
{
    // Menu State
    public const int STATE_WORLDMAP = 0;
    public const int STATE_BATTLE = 1;

    // Menu
    public const int MENU_WORLDMAP = 0;
    public const int MENU_WORLDMAP_ATTACK = 1;

    // Submenu of Worldmap
    public const int WORLDMAP_ATTACK_EXIT_BUTTON = 0;
    public const int WORLDMAP_ATTACK_ATTACK_BUTTON = 1;
    public const int WORLDMAP_ATTACK_DIFFICULT_NEXT = 2;
    public const int WORLDMAP_ATTACK_DIFFICULT_PREV = 3;

    // Ingame
    public const int INGAME_PLAY = 0;
    public const int INGAME_SLOWDOWN = 1;
    public const int INGAME_PAUSE = 2;
    public const int INGAME_ENDGAME_VICTORY = 3;
    public const int INGAME_ENDGAME_VICTORY_REWARD = 4;
    public const int INGAME_ENDGAME_LOST = 5;
    public const int INGAME_ENDGAME_RESULT = 6;
	

    // Submenu of Ingame Timeslow
    public const int INGAME_TIMESLOW_PAUSE = 0;
    public const int INGAME_TIMESLOW_SKILL_1 = 1;
    public const int INGAME_TIMESLOW_SKILL_2 = 2;
    public const int INGAME_TIMESLOW_SKILL_3 = 3;
    /// <summary>
    /// The cheat and speed codes share the time-slow submenu numbering with the pause and skill
    /// buttons.
    /// </summary>
    public const int INGAME_TIMESLOW_CHEAT_NEXT = 4;
    public const int INGAME_TIMESLOW_CHEAT_PRE = 5;
    public const int INGAME_TIMESLOW_SPEED_INCREASE = 6;
	public const int INGAME_TIMESLOW_SPEED_DECREASE = 7;
    /// <summary>
    /// Back-to-game is 10, so 8 and 9 are unassigned in this group.
    /// </summary>
    public const int INGAME_TIMESLOW_BACK_TO_GAME = 10;

    // Submenu of Ingame pause popup
    public const int INGAME_PAUSE_POPUP_BACK = 0;
    public const int INGAME_PAUSE_POPUP_MAIN = 1;
    public const int INGAME_PAUSE_POPUP_REPLAY = 2;
}
