/*
 * An Enemy that records which power-up, from PowerUpType, it holds.
 */
using UnityEngine;

public class PowerUpBox : Enemy {

	public enum PowerUpType {
		CRAZYBULLET,
		ANGLE_BESIDE_ME,
		ENERGY_SHIELD,
		BABY_COMING,	
		SUPER_BOMB,
		ROCKET_WALL,
		LIGHTING,
		MAX_LEVEL,	
		RANDOM
	}
	public PowerUpType type;
}
