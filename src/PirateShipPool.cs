/*
 * Creates ten inactive ship copies under this object in Awake and returns the first inactive one,
 * or null when all are active. An inactive copy counts as free: the caller claims it by activating
 * it, and PirateShipMove frees it by switching it off.
 */
using System.Collections.Generic;
using UnityEngine;

public class PirateShipPool : MonoBehaviour
{
    [SerializeField] GameObject pooledObject;
    private List<GameObject> pooledObjects;

    void Awake()
    {
        pooledObjects = new List<GameObject>();

        byte totalObjects = 10;

        for (byte i = 0; i < totalObjects; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);
            obj.transform.parent = gameObject.transform;
            pooledObjects.Add(obj);
        }
    }

    public GameObject GetPooledObject()
    {
        int totalObjects = pooledObjects.Count;

        for (byte i = 0; i < totalObjects; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        return null;
    }
}
