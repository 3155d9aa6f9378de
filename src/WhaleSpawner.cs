/*
 * Spawns pooled whales on a loop. BringOutTheWhales starts the loop at most once at a time; it
 * waits 3 seconds, then places a whale every 3.25 to 6 seconds until StopSpawn is set. When the
 * loop ends it clears both flags, so a later call starts a fresh loop after the same initial
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WhaleSpawner : MonoBehaviour
{
    [SerializeField] private WhalePool whaleObjectFromPool;
    private bool routineRunning;
    private bool stopSpawn;

    public bool RoutineRunning
    {
        get
        {
            return routineRunning;
        }
    }

    public bool StopSpawn
    {
        set
        {
            stopSpawn = value;
        }
    }



    private void Awake()
    {
        if (whaleObjectFromPool == null)
        {
            whaleObjectFromPool = FindObjectOfType<WhalePool>();
        }
    }



    public void BringOutTheWhales()
    {
        if (!routineRunning)
        {
            StartCoroutine(SpawnObject());
        }
    }



    private IEnumerator SpawnObject()
    {
        routineRunning = true;

        yield return new WaitForSeconds(3f);

        // Checked only after each wait, so setting StopSpawn ends the loop at its next check
        // without another spawn.
        while (!stopSpawn)
        {
            Spawn();
            float rateOfSpawn = Random.Range(3.25f, 6f);
            yield return new WaitForSeconds(rateOfSpawn);
        }

        routineRunning = false;
        stopSpawn = false;
    }



    private void Spawn()
    {
        GameObject planeGameObj = whaleObjectFromPool.GetPooledObject();

        if (planeGameObj == null)
        {
            return;
        }

        float _xPositionToSpawn = GetRandomXPosition();
        planeGameObj.transform.position = new Vector3(_xPositionToSpawn, -45, 220f);
        planeGameObj.transform.rotation = new Quaternion(0, 0, 0, 1);
        planeGameObj.SetActive(true);
    }

    /// <summary>
    /// Picks the left or right side with equal odds, jittered outward more than inward: -25 to
    /// -17.5 on the left, 17.5 to 25 on the right.
    /// </summary>
    private float GetRandomXPosition()
    {
        float xPosition;

        byte randomPosition = (byte)Random.Range(0, 2);
        switch (randomPosition)
        {
            case 0:
                {
                    xPosition = -20f + Random.Range(-5f, 2.5f);
                    break;
                }
            default:
                {
                    xPosition = 20f + Random.Range(-2.5f, 5f);
                    break;
                }
        }

        return xPosition;
    }
}
