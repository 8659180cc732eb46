/*
 * Attaches one public integer level id to a game object.
 */
using UnityEngine;

public class LevelGameID : MonoBehaviour
{
	public int LevelID;

	public LevelGameID()
	{
	}
}
