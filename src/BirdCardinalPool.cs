/*
 * Creates 16 copies of one prefab up front in Awake, parented under this object and left inactive,
 * so the spawner reuses them instead of instantiating during play.
 */
using System.Collections.Generic;
using UnityEngine;

public class BirdCardinalPool : MonoBehaviour
{
    [SerializeField]
    GameObject pooledObject;

    private List<GameObject> pooledObjects;
    
    private void Awake()
    {
        pooledObjects = new List<GameObject>();
        for (byte i = 0; i < 16; i++)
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
            // An inactive copy counts as free and the first one found is returned. The caller
            // activates it, so two calls before activation return the same copy.
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        // All pooled objects are in use, nothing is returned
        return null;
    }
}
