/*
 * Creates twelve inactive copies of the tree template in Awake and parents them under this object.
 * It hands out the first inactive one, or null while all twelve are active.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnowPineTreePool : MonoBehaviour
{
    [SerializeField] private GameObject pooledObject;
    private List<GameObject> pooledObjects;

    // Use this for initialization
    private void Awake()
    {
        pooledObjects = new List<GameObject>();

        for (byte i = 0; i < 12; i++)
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
        int objectListCount = pooledObjects.Count;

        // A copy counts as free only while inactive, so the same copy keeps being returned until
        // its caller switches it on.
        for (byte i = 0; i < objectListCount; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }

        return null;
    }
}
