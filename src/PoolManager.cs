using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pools of objects shown again and again (the floating numbers): Recycle hides an object
/// that is done and keeps it in its pool, by name, to be shown again.
/// </summary>
public class PoolManager
{
	private static PoolManager mInstance;

	private Dictionary<string, List<Transform>> mPools = new Dictionary<string, List<Transform>>();

	public static PoolManager Instance()
	{
		if (mInstance == null)
		{
			mInstance = new PoolManager();
		}
		return mInstance;
	}

	public void Recycle(string poolName, Transform obj)
	{
		List<Transform> pool;
		if (!mPools.TryGetValue(poolName, out pool))
		{
			pool = new List<Transform>();
			mPools.Add(poolName, pool);
		}
		obj.gameObject.SetActive(false);
		if (!pool.Contains(obj))
		{
			pool.Add(obj);
		}
	}
}
