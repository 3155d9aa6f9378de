using System.Collections;
using UnityEngine;

public class BirdSeagullSpawner : MonoBehaviour
{
    // This class works on a object pooling system
    // Keeping the game objects in the memory and 
    // setting them to active and in-active when we want to spawn or remove them
    [SerializeField]
    BirdSeagullPool birdSeagullObjectFromPool;

    // To check if the loop isn't running and allow it to run if not running
    bool routineRunning = false;
    public bool RoutineRunning { get => routineRunning; }

    // Set to true as an intervention to ending the while loop
    bool stopSpawn = false;
    /// <summary>
    /// Unlike the cardinal spawner this can be set while no run is active, and the next run would
    /// then stop after a single spawn.
    /// </summary>
    public bool StopSpawn { set => stopSpawn = value; }

    private void Awake()
    {
        if (birdSeagullObjectFromPool == null)
        {
            birdSeagullObjectFromPool = FindObjectOfType<BirdSeagullPool>();
        }
    }

    public void BringOutSeagullBirds()
    {
        if (!routineRunning)
        {
            StartCoroutine(SpawnObject());
        }
    }

    IEnumerator SpawnObject()
    {
        routineRunning = true;
        // The first bird appears at once; after that birds come every 0.5 to 0.8 seconds.
        float rateOfSpawn = 0f;

        while (!stopSpawn)
        {
            Spawn();

            rateOfSpawn = Random.Range(0.5f, 0.8f);

            yield return new WaitForSeconds(rateOfSpawn);
        }

        routineRunning = false;
        stopSpawn = false;
    }

    void Spawn()
    {
        GameObject currentObject = birdSeagullObjectFromPool.GetPooledObject();

        if (currentObject == null)
            return;

        Vector3 spawnVector = Vector3.zero;

        // The x of the vector3 is random, the z is 200 further than this spawner
        // the y should be 30 in the y spot
        spawnVector = new Vector3(Random.Range(-50.0f, 50.1f), 30, transform.position.z + 200.0f);

        currentObject.transform.position = spawnVector;

        currentObject.transform.rotation = new Quaternion(0, 0, 0, 1);


        currentObject.SetActive(true);
    }
}
