/*
 * Integer IDs for explosion and effect resources, numbered 0 to 35 with no gaps. TOTAL_ID_COUNTER
 * equals the number of IDs, and TOTAL_COLUMNS_COUNTER is a separate fixed count of 3.
 */
using UnityEngine;

public class GameResourceExplosion 
{
	public const int EXPLOSION_GROUND01				= 0;
	public const int EXPLOSION_GROUND02				= 1;
	public const int EXPLOSION_GROUND03				= 2;
	public const int EXPLOSION_GROUND04				= 3;
	public const int EXPLOSION_GROUND05				= 4;
	public const int EXPLOSION_SKY01				= 5;
	public const int EXPLOSION_SKY02				= 6;
	public const int EXPLOSION_SKY03				= 7;
	public const int EXPLOSION_SKY04				= 8;
	public const int EXPLOSION_BIGBANG01			= 9;
	public const int EXPLOSION_PLAYER01				= 10;
	public const int EXPLOSION_HELICOPTER			= 11;
	public const int EXPLOSION_BARREL				= 12;
	public const int EXPLOSION_TENT					= 13;
	public const int EXPLOSION_CONTAINER			= 14;
	public const int EXPLOSION_WORM					= 15;
	
	/// <summary>
	/// IDs continue straight from 15 to 16 with no reserved gap, so inserting an effect in the
	/// middle would force every later ID to change.
	/// </summary>
	public const int LIGHTNING						= 16;
	public const int LIGHTNINGPLAYER				= 17;
	public const int EF_GIFTBOX						= 18;
	public const int EF_ITEM_WHITE					= 19;
	public const int EXPLOSION_BIGBANG02			= 20;
	public const int EF_ITEM_GB						= 21;
	public const int FX_ITEMBUFF					= 22;
	public const int FX_START_LIGHT					= 23;
	public const int EF_STARTPLAYER					= 24;
	public const int EXPLOSION_GROUND06				= 25;
	public const int DUSTTURRET						= 26;
	public const int LASERMISSLE					= 27;
	
	public const int EF_BUFFLASER					= 28;
	public const int LASERBOSSBUFF					= 29;
	public const int EF_BOSS02_BUNGKHOI				= 30;
	public const int EF_BOSS04_TOXIC				= 31;
	public const int EF_SILENT						= 32;
	
	public const int EF_EXPLOSIONBARREL				= 33;
	public const int EF_EXPLOSIONCONTAINER			= 34;
	public const int EF_EXPLOSIONEGG				= 35;
	
	/// <summary>
	/// 36 is the highest ID, 35, plus one, so a valid ID satisfies 0 &lt;= id &lt; 36. A new effect
	/// takes 36 and raises this count to 37.
	/// </summary>
	public const int TOTAL_ID_COUNTER				= 36;
	public const int TOTAL_COLUMNS_COUNTER			= 3;
	
}
