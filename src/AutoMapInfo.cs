/*
 * Serializable enemy tables: per-prefab availablePercent lists for ground, water, sky and rocket
 * enemies, plus single floating-enemy and mini-boss prefabs.
 */
using UnityEngine;
using System;

[System.Serializable]
public class AutoMapEnemyType
{
	public GameObject inst;
	public int availablePercent;
}

[System.Serializable]
public class AutoMapEnemy
{
	public AutoMapEnemyType[] groundEnemy;
	public AutoMapEnemyType[] waterEnemy;
	public AutoMapEnemyType[] skyEnemy;
	public AutoMapEnemyType[] rocketEnemy;
	public GameObject floatingEnemy;
	public GameObject miniBoss;
}
