/*
 * Builds five windmill instances in Start from the serialized template, falling back to a scene
 * object tagged as a windmill tower, then parents them under the pool and leaves them inactive.
 * GetPooledObject returns the first inactive instance, or null when all five are out, and needs
 * Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class WindmillPool : MonoBehaviour
{
    [SerializeField] GameObject pooledObject;
    private List<GameObject> pooledObjects;



    void Start()
    {
        if(pooledObject == null)
        {
            pooledObject = GameObject.FindGameObjectWithTag(GameConstants.windmillTower);
        }

        pooledObjects = new List<GameObject>();

        for (byte i = 0; i < 5; i++)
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
