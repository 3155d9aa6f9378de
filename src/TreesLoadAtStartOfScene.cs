/*
 * Scatters up to 18 pooled trees over the whole field at scene start, so the field is already
 * populated before TreeSpawner's first spawn. The end-of-frame wait lets the first frame's Start
 * methods run, including TreePool's, which builds the list.
 */
using UnityEngine;
using System.Collections;

public class TreesLoadAtStartOfScene : MonoBehaviour
{
    public TreePool treePoolObj; 

    private void Awake() 
    {
        if(treePoolObj == null)
            treePoolObj = FindObjectOfType<TreePool>(); 
    }

    private void Start() 
    {
        StartCoroutine(WaitForSceneToLoad());
    }

    private IEnumerator WaitForSceneToLoad()
    {
        yield return new WaitForEndOfFrame(); 
        LoadTreesOntoScene(); 
    }

    private void LoadTreesOntoScene()
    {
        // Eighteen of the pool's 20 copies, leaving a few for the spawner.
        const byte forestOfTrees = 18;
        GameObject[] indexOfPooledObjects = new GameObject[forestOfTrees];  

        for(byte i = 0; i < forestOfTrees; i++)
        {
            indexOfPooledObjects[i] = treePoolObj.GetPooledObject(); 
            // Null means the pool ran dry, and that slot is skipped.
            if(indexOfPooledObjects[i] != null)
            {                
                // z from 10 to 230 covers the whole path, unlike the spawner's fixed 220.
                indexOfPooledObjects[i].transform.position = new Vector3(Random.Range(-150.0f, 150.0f), -29.5f, Random.Range(10.0f,230.0f));    
                indexOfPooledObjects[i].transform.Rotate(new Vector3(0.0f, Random.Range(-50.0f, 50.0f), 0.0f));
                indexOfPooledObjects[i].SetActive(true);
            }
        }
    }
}
