using UnityEngine;
using System.Collections.Generic;

public class EnemyPlanePool : MonoBehaviour {

    // This script uses object pooling in order to better use our RAM memory
    // So we dont have to keep creating and recreating new Objects. We just reuse them.

    [SerializeField]
    GameObject pooledObject;
    List<GameObject> pooledObjects;

    void Start () 
    {
        if (pooledObject == null) 
        {
            pooledObject = GameObject.FindGameObjectWithTag(GameConstants.badPlane);
        }

        pooledObjects = new List<GameObject>();
        // Fixed pool of five, which matches the five-plane cap in EnemyPlaneSpawner.
        for (int i = 0; i < 5; i++) 
        {
            // Find the object
            // Then set it inactive
            GameObject go = Instantiate(pooledObject);
            /* We need to activate the object first due to unity crashing and saying the method was never called. 
             * So what we do is activate it so its all preset and saved in memory.
             * The we deactivate it after. */
            go.SetActive(true);
            // Awake runs during this first activation, so later reuses only trigger OnEnable.
            go.SetActive(false);
            // Parenting keeps the pooled planes grouped under the pool in the hierarchy.
            go.transform.parent = gameObject.transform;
            pooledObjects.Add(go);
        }
    }

    /// <summary>
    /// Return the next pooled object we arent currently using.
    /// </summary>
    public GameObject GetPooledObject()
    {
        // Keep looping until we find an object thats inactive(not being used)
        byte count = (byte)pooledObjects.Count;
        for (byte i = 0; i < count; i++) 
        {
            if (!pooledObjects[i].activeInHierarchy) 
            {
                // Return that object we found to our spawner
                // Where ever the object returned goes to our Spawner()
                return pooledObjects[i];
            }
        }

        // Returns null when all five are in use; callers must check for it.
        return null;
    }
}
