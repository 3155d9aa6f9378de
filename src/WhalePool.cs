/*
 * Holds three whale instances built from one template in Awake, each parented under the pool and
 * left inactive. GetPooledObject hands out the first inactive one, or null when all three are in
 * use.
 */
using System.Collections.Generic;
using UnityEngine;

public class WhalePool : MonoBehaviour
{
    [SerializeField] GameObject pooledObject;
    private List<GameObject> pooledObjects;



    void Awake()
    {
        pooledObjects = new List<GameObject>();

        for (byte i = 0; i < 3; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(true);
            obj.SetActive(false);
            obj.transform.parent = gameObject.transform;
            pooledObjects.Add(obj);
        }
    }



    public GameObject GetPooledObject()
    {
        int j = pooledObjects.Count;
        for (byte i = 0; i < j; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        return null;
    }
}
