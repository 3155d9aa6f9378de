/*
 * Drops a pooled tree at the far edge every 0.25 seconds after a one-second delay, until StopSpawn
 * is set true. BringOutTheTrees clears the stop flag and restarts the loop if it has ended.
 * routineRunning keeps a second loop from starting while one runs.
 */
using UnityEngine;
using System.Collections;

public class TreeSpawner : MonoBehaviour
{
    private bool routineRunning;
    [SerializeField]
    private TreePool treeObjectFromPool;
    
    private bool stopSpawn;  

    public bool StopSpawn 
    {
        set{
            stopSpawn = value; 
        }
    }

    private void Start()
    {
        if(treeObjectFromPool == null)
            treeObjectFromPool = FindObjectOfType<TreePool>(); 

        StartCoroutine(SpawnObject());
    }

    public void BringOutTheTrees()
    {
        stopSpawn = false; 
        if(routineRunning == false)
            StartCoroutine(SpawnObject());
    }

    private IEnumerator SpawnObject()
    {
        routineRunning = true;  

        yield return new WaitForSeconds(1.0f);
        while(stopSpawn == false)
        {
            Spawn(); 
            yield return new WaitForSeconds(0.25f);
        }
        // Clears the stop request on exit, so the next start is not blocked by it.
        stopSpawn = false; 
        routineRunning = false; 
    }

    private void Spawn()
    {
        GameObject objectFromPool = treeObjectFromPool.GetPooledObject();
        // When the pool is empty, this tick is skipped.
        if(objectFromPool == null)
            return; 
        // Random x from -150 to 151 on the ground height, at z 220 where TreeMove begins carrying
        // it toward the player.
        objectFromPool.transform.position = new Vector3(Random.Range(-150.0f, 151.0f), -29.5f, 220.0f);
        objectFromPool.transform.Rotate(new Vector3(0.0f, Random.Range(-50.0f, 50.0f), 0.0f));
        objectFromPool.SetActive(true);
    }
}
