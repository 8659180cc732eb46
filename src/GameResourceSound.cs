/*
 * Integer IDs for sound resources, numbered 0 to 29 with no gaps, plus two counts: the number of
 * IDs and a separate column count.
 */
using UnityEngine;

public class GameResourceSound 
{
    public const int INGAME_BG_MUSIC			= 0;
    public const int INGAME_BOSS_WARNING		= 1;
    public const int INGAME_REBORN				= 2;

    public const int POWERUP_BABY				= 3;
    public const int POWERUP_ROCKET				= 4;
    public const int POWERUP_BOMB				= 5;
    public const int POWERUP_LIGHTNING			= 6;
    public const int POWERUP_SHIELD				= 7;
    public const int POWERUP_ANGEL				= 8;
    public const int POWERUP_SPEED				= 9;

    public const int COLLECT_STAR				= 10;
    public const int COLLECT_BOX				= 11;
    public const int COLLECT_ITEM				= 12;
    public const int SUMMARY_POINT				= 13;

    public const int EFFECT_CAMERA_HIT			= 14;
    public const int EFFECT_ENEMY_CANON_SHOT	= 15;
    public const int EFFECT_ENEMY_MACHINEGUN_SHOT = 16;
    public const int EFFECT_ENEMY_TESLA_SHOT	= 17;
    public const int EFFECT_ROCKETLAUNCH		= 18;
    public const int EFFECT_EXPL_BIG			= 19;

    public const int EFFECT_EXPL_MEDIUM			= 20;
    public const int EFFECT_EXPL_SMALL			= 21;
    public const int EFFECT_PLAYER_BULLET		= 22;

	public const int IGM_BG_VICTORY		 	    = 23;
	public const int IGM_BG_LOSING     	 	    = 24;

	public const int MENU_CLICK					= 25;
	public const int MENU_COLLECT				= 26;
	public const int MENU_BG					= 27;

	public const int EFFECT_CAT_MEOW			= 28;
	public const int EFFECT_CAT_FAIL			= 29;  
	
	/// <summary>
	/// 30 is the highest ID, 29, plus one. A new sound takes ID 30 and raises this count to 31.
	/// </summary>
	public const int TOTAL_ID_COUNTER			= 30;
	/// <summary>
	/// If the per-size count or the premix count in the trailing breakdown changes, this total must
	/// be recomputed by hand; for example, 3 * 12 + 19 gives 55.
	/// </summary>
	public const int TOTAL_COLUMNS_COUNTER		= 52; //big, medium, small => 3 * 11 + 19  ( 19 sound premix )
}
