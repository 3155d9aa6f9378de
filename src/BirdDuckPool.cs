/*
 * Creates 21 inactive copies of one prefab in Awake, parented under this object, for the formation
 * spawner to reuse. Each formation asks for up to seven.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirdDuckPool : MonoBehaviour
{
    [SerializeField]
    GameObject pooledObject;

    private List<GameObject> pooledObjects;
    
    private void Awake()
    {
        pooledObjects = new List<GameObject>();
        for (byte i = 0; i < 21; i++)
        {
            // Should all be invisible at first
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(true);
            obj.SetActive(false);

            obj.transform.parent = gameObject.transform;

            pooledObjects.Add(obj);
        }
    }

    public GameObject GetPooledObject()
    {
        int pooledObjectsCount = pooledObjects.Count;

        for (byte i = 0; i < pooledObjectsCount; i++)
        {
            // The first inactive copy is returned. Null means all 21 are out, and the formation
            // loops stop placing birds at that point.
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        // All pooled objects are in use, nothing is returned
        return null;
    }
}
