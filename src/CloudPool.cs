/*
 * Keeps a fixed pool of nine cloud objects that are reused instead of being created and destroyed.
 * Start picks a random prefab for each one from the first four entries of the array, parents the
 * clones under this object and leaves them inactive. GetPooledObject hands out the first inactive
 * cloud, and a caller claims it by activating it.
 */
using UnityEngine;
using System.Collections.Generic;


public class CloudPool : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    [SerializeField] private GameObject[] pooledObject;
    private List<GameObject> pooledObjects;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Start()
    {
        pooledObjects = new List<GameObject>();
        {
            for (byte i = 0; i < 9; i++)
            {
                // Random.Range with int arguments excludes the maximum, so this picks index 0 to 3
                // and the array needs at least four prefabs.
                byte whichCloudToSpawn = (byte)Random.Range(0, 4);
                GameObject cloud = Instantiate(pooledObject[whichCloudToSpawn]);
                cloud.SetActive(true);
                // Turning the clone on and then off leaves it inactive and ready to hand out after
                // its enable and disable callbacks have run once.
                cloud.SetActive(false);
                cloud.transform.parent = gameObject.transform;
                pooledObjects.Add(cloud);
            }
        }
    }

    //-----------------------------Public Methods--------------------------
    public GameObject GetPooledObject()
    {
        int max = pooledObjects.Count;

        for(byte i = 0; i < max; i++)
        {
            if (!pooledObjects[i].activeInHierarchy)
            {
                return pooledObjects[i];
            }
        }
        // Null means all nine clouds are active, and callers must check for it.
        return null;
    }
}
