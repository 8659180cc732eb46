/*
 * Integer ids for combo power-ups, 0 to 7, with TOTAL_ID_COUNTER giving their count of 8 and a
 * column count kept beside them.
 */
using UnityEngine;

public class ComboSystemPowerUp
{
	public const int CRAZY_BULLET   = 0;
	public const int ANGLE_BESIDE_ME= 1;
	public const int ENERGY_SHIELD  = 2;
	public const int BABY_COMING    = 3;
	public const int SUPER_BOMB     = 4;
	public const int ROCKET_WALL    = 5;
	public const int LIGHTING       = 6;
	public const int MAX_LEVEL      = 7;
	
	public const int TOTAL_ID_COUNTER       = 8;
	public const int TOTAL_COLUMNS_COUNTER  = 6;
}
