using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns birds at random x positions until StopSpawn is set, getting faster each time a run ends.
/// </summary>
public class BirdCardinalSpawner : MonoBehaviour
{
    // This class works on a object pooling system
    // Keeping the game objects in the memory and 
    // setting them to active and in-active when we want to spawn or remove them
    [SerializeField]
    BirdCardinalPool birdCardinalObjectFromPool;

    // To check if the loop isn't running and allow it to run if not running
    bool routineRunning = false;
    public bool RoutineRunning { get => routineRunning; }


    // Set to true as an intervention to ending the while loop
    bool stopSpawn = false;
    /// <summary>
    /// A stop request is ignored when no run is active, so it cannot cancel the next run before it
    /// starts.
    /// </summary>
    public bool StopSpawn { set { if (routineRunning) { stopSpawn = value; } } }

    float maxTopSpawnRate = 0.8f;

    private void Awake()
    {
        if (birdCardinalObjectFromPool == null)
        {
            birdCardinalObjectFromPool = FindObjectOfType<BirdCardinalPool>();
        }
    }

    public void BringOutRandomPositionEnemyBirds()
    {
        if (!routineRunning)
        {
            StartCoroutine(SpawnObject());
        }
    }

    IEnumerator SpawnObject()
    {
        routineRunning = true;
        // This first value is overwritten before it is ever waited on, so the first bird always
        // appears at once.
        float rateOfSpawn = Random.Range(0, 0.6f);

        while (!stopSpawn)
        {
            Spawn();

            rateOfSpawn = Random.Range(0.2f, maxTopSpawnRate);

            yield return new WaitForSeconds(rateOfSpawn);
        }

        routineRunning = false;
        stopSpawn = false;

        // Each finished run lowers the top delay by 0.1, from 0.8 down to a floor of 0.3, so later
        // runs spawn more densely.
        maxTopSpawnRate -= .1f;

        if (maxTopSpawnRate < 0.3f)
        {
            maxTopSpawnRate = 0.3f;
        }
    }

    void Spawn()
    {
        GameObject currentObject = birdCardinalObjectFromPool.GetPooledObject();

        // A full pool just skips this spawn and the loop continues.
        if (currentObject == null)
            return;

        Vector3 spawnVector = Vector3.zero;

        // The x of the vector3 is random, the z is 200 further than this spawner
        // the y should never be changed
        spawnVector = new Vector3(Random.Range(-50.0f, 50.1f), transform.position.y, transform.position.z + 200.0f);

        currentObject.transform.position = spawnVector;

        currentObject.transform.rotation = new Quaternion(0, 0, 0, 1);


        currentObject.SetActive(true);
    }
}
