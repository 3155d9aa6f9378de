/*
 * Builds fixed pools of 12 mountain and 10 volcano copies, all inactive and parented under this
 * object, and hands out the first inactive copy of the kind asked for. A copy counts as free
 * whenever it is inactive. The caller claims it by activating it and gives it back by deactivating
 * it, as MountainSpawner and MountainScript do. When every copy of a kind is active, the getter
 * returns null.
 */
using System.Collections.Generic;
using UnityEngine;

public class MountainPool : MonoBehaviour
{
    // 1st list is mountains
    //2nd list is volcano
    private List<GameObject> pooledMountainObjects;
    private List<GameObject> pooledVolcanoObjects;

    [SerializeField] MountainObjects mountainObjs = new MountainObjects();


    /// <summary>
    /// The lists exist only after Start, so the getters must not run before it.
    /// </summary>
    void Start()
    {
        pooledMountainObjects = new List<GameObject>();
        pooledVolcanoObjects = new List<GameObject>();
        byte mountainsPooled = 12;
        byte volcanoPooled = 10;

        for (byte i = 0; i < mountainsPooled; i++)
        {
            GameObject obj = Instantiate(mountainObjs.Mountain);
            obj.SetActive(true); // this stupid bug set it to active and false
            obj.SetActive(false);
            obj.transform.parent = gameObject.transform;
            pooledMountainObjects.Add(obj);
        }

        for (byte i = 0; i < volcanoPooled; i++)
        {
            GameObject obj = Instantiate(mountainObjs.Volcano);
            obj.SetActive(true); // this stupid bug set it to active then false
            obj.SetActive(false);
            obj.transform.parent = gameObject.transform;
            pooledVolcanoObjects.Add(obj);
        }
    }

    public GameObject GetMountainObject()
    {
        int totalObjects = pooledMountainObjects.Count;

        for (byte i = 0; i < totalObjects; i++)
        {
            if (!pooledMountainObjects[i].activeInHierarchy)
            {
                return pooledMountainObjects[i];
            }
        }

        return null;
    }

    public GameObject GetVolcanoObject()
    {
        int totalObjects = pooledVolcanoObjects.Count;

        for (byte i = 0; i < totalObjects; i++)
        {
            if (!pooledVolcanoObjects[i].activeInHierarchy)
            {
                return pooledVolcanoObjects[i];
            }
        }

        return null;
    }
}
