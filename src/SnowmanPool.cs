/*
 * Creates four snowman instances once in Awake and parents them to this object. It hands out the
 * first inactive one, or null when all four are in use.
 */
using System.Collections.Generic;
using UnityEngine;

public class SnowmanPool : MonoBehaviour {
    [SerializeField]
    private GameObject pooledObject;
    private List<GameObject> pooledObjects;

    private void Awake() {
        pooledObjects = new List<GameObject>();
        for (byte i = 0; i < 4; i++) {
            GameObject obj = Instantiate(pooledObject);
            // Activating the instance once runs its Awake before it is parked inactive.
            obj.SetActive(true);
            obj.SetActive(false);
            obj.transform.parent = gameObject.transform;
            pooledObjects.Add(obj);
        }
    }

    public GameObject GetPooledObject() {
        int pooledObjectCount = pooledObjects.Count;
        for (byte i = 0; i < pooledObjectCount; i++) {
            if (!pooledObjects[i].activeInHierarchy) {
                return pooledObjects[i];
            }
        }
        return null;
    }
}
