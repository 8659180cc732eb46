/*
 * Integer IDs for enemy and obstacle resources, numbered 0 to 22 with no gaps. TOTAL_ID_COUNTER,
 * 23, is the highest ID plus one, and TOTAL_COLUMNS_COUNTER is a separate constant of 5.
 */
using UnityEngine;

public class GameResourceZombie 
{
	public const int AIR_001			= 0;
	public const int AIR_010			= 1;
	
	public const int SHIP_001			= 2;
	public const int SHIP_02			= 3;
	
	public const int TANK_MINIB			= 4;
	public const int TANK_NORMAL		= 5;
	public const int TANK_ROCKET		= 6;
	
	public const int TURRET_GUN_MULTI_P3 = 7;
	public const int TURRET_GUN_MULTI_P3_1 = 8;
	public const int TURRET_GUN_MULTI_5	= 9;
	
	public const int TURRET_POWER_GUN	= 10;
	public const int TURRET_S1			= 11;
	public const int TURRET_S2			= 12;
	public const int TURRET_S3			= 13;
	
	public const int TURRET_LASER		= 14;
	public const int TURRET_MISSLE_P2	= 15;
	public const int TURRET_MISSLE_P4	= 16;
	public const int TURRET_SPIDER_GUN_P2 = 17;
	
	public const int ELECTRICWALL		= 18;
	public const int BARREL				= 19;
	public const int CONTAINER			= 20;
	public const int ELECTRICWALL1		= 21;
	public const int CONTAINER1			= 22;
	
	/// <summary>
	/// A new entry takes 23 and raises this count. Suffixed variants such as ELECTRICWALL1 and
	/// CONTAINER1 are their own IDs, 21 and 22, not offsets from 18 and 20.
	/// </summary>
	public const int TOTAL_ID_COUNTER		= 23;	
	public const int TOTAL_COLUMNS_COUNTER	= 5;
	
}
