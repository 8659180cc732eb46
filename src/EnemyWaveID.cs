/*
 * Holds a wave's ID and the Z window filled in by EnemyWaveController.
 */
using UnityEngine;

public class EnemyWaveID : MonoBehaviour {

	public int waveID;
	
	public float posZ_bot = 0;
	public float posZ_top = 0;
}
