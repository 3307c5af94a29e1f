/*
 * Object pool that creates pooledAmount inactive copies of each of eight prefabs in Start, stored
 * in consecutive blocks, and hands out an inactive copy on request. pooledTypes needs at least
 * eight entries. Other code reaches the pool through current, which is set in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyBigPoolerScript : MonoBehaviour
{

	public static EnemyBigPoolerScript current;
	public GameObject[] pooledTypes;
	public int pooledAmount = 20;
	public int color = 0;
	public int skin = 0;

	List<GameObject> pooledObjects;
	GameObject pooledObject;

	void Awake()
	{
		current = this;

	}

	// Use this for initialization
	void Start()
	{
		pooledObjects = new List<GameObject>(pooledAmount * 8);

		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < pooledAmount; j++)
			{
				GameObject obj = (GameObject)Instantiate(pooledTypes[i]);
				obj.SetActive(false);
				pooledObjects.Add(obj);
			}
		}
	}

	public GameObject GetPooledObject(int color)
	{
		// Integer Range excludes its maximum, so this picks color or color + 1. With 20 copies per
		// prefab, a pick of 3 starts the scan at index 60. The method returns null if no inactive
		// copy is found.
		color = UnityEngine.Random.Range(color, color + 2);
		for (int i = color * pooledAmount; i < pooledObjects.Count; i++)
		{
			if (!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}
		return null;
	}
}
