/*
 * Keeps a fixed pool of 20 copies of a tree object under this object and hands out inactive ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreePool : MonoBehaviour
{
    [SerializeField]
    private GameObject pooledObject; 
    private List<GameObject> pooledObjects;

    private void Start() {
        // Falls back to the first object tagged pineTree when none is assigned.
        if(pooledObject == null)
            pooledObject = GameObject.FindGameObjectWithTag(GameConstants.pineTree);

        pooledObjects = new List<GameObject>();

        for(byte i = 0; i < 20; i++)
        {
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(true); 
            // Each copy ends inactive, which marks it free for GetPooledObject.
            obj.SetActive(false); 
            obj.transform.parent = gameObject.transform; 
            pooledObjects.Add(obj); 
        }
    }

    /// <summary>
    /// Returns the first inactive copy by linear scan, or null when all are in use, so callers must
    /// check for null.
    /// </summary>
    public GameObject GetPooledObject()
    {
        int size = pooledObjects.Count; 
        for(byte i = 0; i < size; i++)
        {
            if(!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i]; 
            }
        }
        return null; 
    }
}
