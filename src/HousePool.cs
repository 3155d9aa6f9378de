/*
 * Keeps two copies of the house prefab, parented under this object and left inactive, and hands
 * out the first inactive one on request.
 */
using UnityEngine;
using System.Collections.Generic;

public class HousePool : MonoBehaviour
{
    [SerializeField]
    private GameObject pooledObject;
    
    List<GameObject> pooledObjects;
    
    void Start()
    {
    	// Falls back to the object tagged GameConstants.house when none is assigned in the
    	// inspector.
    	if(pooledObject == null)
		{
			pooledObject = GameObject.FindGameObjectWithTag(GameConstants.house);
		}
    	
    	pooledObjects = new List<GameObject>();
    	
    	for(byte i = 0; i < 2; i++)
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
    	int maximumBullets = pooledObjects.Count;
    	
    	for(byte i = 0; i < maximumBullets; i++)
    	{
    		if(!pooledObjects[i].activeInHierarchy)
    		{
    			return pooledObjects[i];
    		}
    	}
    	// Returned when both copies are active, so callers must handle null.
    	return null;
    }
}
