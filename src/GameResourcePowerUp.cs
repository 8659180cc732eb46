/*
 * Integer IDs for power-up resources, 0 to 11 with no gaps. TOTAL_ID_COUNTER, 12, equals the
 * highest ID plus one, and TOTAL_COLUMNS_COUNTER is a separate constant of 4.
 */
using UnityEngine;

public class GameResourcePowerUp 
{
	
	public const int SHIELD_BY_TIME		= 0;
	public const int SHIELD_BY_DAMAGE	= 1;
	public const int CRAZY_BULLET		= 2;
	public const int ANGEL_BESIDE_ME	= 3;
	public const int PLAYER_CHILD		= 4;
	public const int SUPER_BOMB			= 5;
	public const int SUPER_BOMB_SIGN	= 6;
	public const int ROCKET_WALL		= 7;
	public const int ROCKET_WALL_BUFF	= 8;
	public const int LIGHTNING			= 9;
	public const int LIGHTNING_BUFF		= 10;
	public const int LASER				= 11;

	
	public const int TOTAL_ID_COUNTER		= 12;
	public const int TOTAL_COLUMNS_COUNTER	= 4;
	
}
