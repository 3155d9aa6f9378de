/*
 * Spawns boats in three lanes, each run by its own coroutine. The left lane uses x -80 to -30.1,
 * the middle -25 to 26 and the right 30 to 80.1, all at height -21 and z 235. Each lane places a
 * pooled boat, waits a random 1.25–3.75 s in the tutorial scene or 0.2–0.5 s otherwise, and
 * repeats until StopSpawn is set true. Nothing spawns until BringOutTheSmallBoats is called.
 */
using System.Collections;
using UnityEngine;

public class SmallBoatSpawner : MonoBehaviour
{
    [SerializeField] private bool tutorialScene;
    private bool routineRunning;
    private bool middleRoutineRunning;
    private bool rightRoutineRunning;
    private bool stopSpawn;

    [SerializeField] private SmallBoatPool smallBoatObjectFromPool;

    /// <summary>
    /// A lane sees the stop only after its current wait, so it can end up to 3.75 s later. The flag
    /// stays true until BringOutTheSmallBoats clears it.
    /// </summary>
    public bool StopSpawn { set { stopSpawn = value; } }

    private void Start()
    {
        if (smallBoatObjectFromPool == null)
        {
            smallBoatObjectFromPool = FindObjectOfType<SmallBoatPool>();
        }
    }

    public void BringOutTheSmallBoats()
    {
        stopSpawn = false;

        // Each lane has its own flag, cleared when its loop ends, so a restart starts again
        // whichever lanes have already stopped.
        if (!routineRunning)
        {
            // Set before starting, so a second call in the same frame finds it true and starts no
            // second loop for this lane.
            routineRunning = true;
            StartCoroutine(SpawnObjectsLeftSide());
        }
        if (!middleRoutineRunning)
        {
            middleRoutineRunning = true;
            StartCoroutine(SpawnObjectsMiddle());
        }
        if (!rightRoutineRunning)
        {
            rightRoutineRunning = true;
            StartCoroutine(SpawnObjectsRightSide());
        }
    }

    private IEnumerator SpawnObjectsLeftSide()
    {
        float minRateOfSpawn;
        float maxRateOfSpawn;

        if (tutorialScene)
        {
            minRateOfSpawn = 1.25f;
            maxRateOfSpawn = 3.75f;
        }
        else
        {
            minRateOfSpawn = 0.2f;
            maxRateOfSpawn = 0.5f;
        }

        // Checked before each spawn, so no boat appears once the stop has been seen.
        while (!stopSpawn)
        {
            Spawn(0);
            // Outside the tutorial, a lane averages one boat per 0.35 s, which is about 8.6 per
            // second across three lanes, drawn from a pool of forty.
            float randomSpawnRate = Random.Range(minRateOfSpawn, maxRateOfSpawn);
            yield return new WaitForSeconds(randomSpawnRate);
        }

        routineRunning = false;
    }

    private IEnumerator SpawnObjectsMiddle()
    {
        float minRateOfSpawn;
        float maxRateOfSpawn;

        if (tutorialScene)
        {
            minRateOfSpawn = 1.25f;
            maxRateOfSpawn = 3.75f;
        }
        else
        {
            minRateOfSpawn = 0.2f;
            maxRateOfSpawn = 0.5f;
        }

        while (!stopSpawn)
        {
            Spawn(1);
            float randomSpawnRate = Random.Range(minRateOfSpawn, maxRateOfSpawn);
            yield return new WaitForSeconds(randomSpawnRate);
        }

        middleRoutineRunning = false;
    }

    private IEnumerator SpawnObjectsRightSide()
    {
        float minRateOfSpawn;
        float maxRateOfSpawn;

        if (tutorialScene)
        {
            minRateOfSpawn = 1.25f;
            maxRateOfSpawn = 3.75f;
        }
        else
        {
            minRateOfSpawn = 0.2f;
            maxRateOfSpawn = 0.5f;
        }

        while (!stopSpawn)
        {
            Spawn(2);
            float randomSpawnRate = Random.Range(minRateOfSpawn, maxRateOfSpawn);
            yield return new WaitForSeconds(randomSpawnRate);
        }

        rightRoutineRunning = false;
    }

    private void Spawn(byte sectionValue)
    {
        GameObject obj = smallBoatObjectFromPool.GetPooledObject();

        if (obj == null)
        {
            return;
        }

        float randomPosition = GetRandomPositionValue(sectionValue);
        obj.transform.position = new Vector3(randomPosition, -21, 235);
        // The identity rotation undoes any tilt a boat took under gravity in its last use, so
        // SmallBoatMove's Translate heads along world -z.
        obj.transform.rotation = new Quaternion(0, 0, 0, 1);
        obj.SetActive(true);
    }

    private float GetRandomPositionValue(byte sectionValue)
    {
        float randomValue;

        switch (sectionValue)
        {
            case 0:
                randomValue = Random.Range(-80.0f, -30.1f);
                break;
            case 1:
                randomValue = Random.Range(-25.0f, 26.0f);
                break;
            // Any value other than 0 or 1 picks the right lane. No boats spawn at x -30.1 to -25
            // or 26 to 30, which leaves gaps between the lanes.
            default:
                randomValue = Random.Range(30.0f, 80.1f);
                break;
        }

        return randomValue;
    }
}
