/*
 * Makes seven inactive copies of a rock template, parents them under this object, and hands out
 * the first inactive one. It returns null while all seven are active. When no template is set in
 * the inspector, it uses a scene object tagged "Rock" instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class RockPool : MonoBehaviour
{
    [SerializeField] private GameObject pooledObject;
    private List<GameObject> pooledObjects;

    private void Start()
    {
        if (pooledObject == null)
        {
            Debug.Log("Object was not set in inspector.");
            pooledObject = GameObject.FindGameObjectWithTag("Rock");
        }

        pooledObjects = new List<GameObject>();

        for (byte i = 0; i < 7; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            // Switching each copy on and then off lets its enable and disable handlers run once
            // before first use.
            obj.SetActive(true);
            obj.SetActive(false);
            obj.transform.parent = gameObject.transform;
            pooledObjects.Add(obj);
        }
    }

    public GameObject GetPooledObject()
    {
        int objectListCount = pooledObjects.Count;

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
