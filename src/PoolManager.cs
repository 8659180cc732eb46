using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's own object pool: a fixed number of numbered pools, each a ring of GameObjects.
/// popFromPool takes the oldest object (null when the pool is empty) and the caller pushes it back
/// at the end once it is placed, so objects are reused in turn. pushToPools also records the
/// pool's capacity, which isPoolFull compares against while a weapon fills its pool.
/// </summary>
public class PoolManager
{
	private Queue<GameObject>[] pools;
	private int[] capacities;

	public PoolManager(int poolCount)
	{
		pools = new Queue<GameObject>[poolCount];
		capacities = new int[poolCount];
		for (int i = 0; i < poolCount; i++)
		{
			pools[i] = new Queue<GameObject>();
			capacities[i] = int.MaxValue;
		}
	}

	public void pushToPool(GameObject obj, int poolId)
	{
		pools[poolId].Enqueue(obj);
	}

	public void pushToPools(GameObject obj, int poolId, int capacity)
	{
		capacities[poolId] = capacity;
		pools[poolId].Enqueue(obj);
	}

	public GameObject popFromPool(int poolId)
	{
		if (pools[poolId].Count == 0)
		{
			return null;
		}
		return pools[poolId].Dequeue();
	}

	public bool isEmpty(int poolId)
	{
		return pools[poolId].Count == 0;
	}

	public bool isPoolFull(int poolId)
	{
		return pools[poolId].Count >= capacities[poolId];
	}

	public void InactiveAllObj(int poolId)
	{
		foreach (GameObject obj in pools[poolId])
		{
			if (obj != null)
			{
				obj.SetActive(false);
			}
		}
	}

	public void DestroyAllObj(int poolId)
	{
		foreach (GameObject obj in pools[poolId])
		{
			if (obj != null)
			{
				Object.Destroy(obj);
			}
		}
		pools[poolId].Clear();
	}
}
