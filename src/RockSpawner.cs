/*
 * After a one-second delay, places a pooled rock every 0.75 s at a random x (-150 to 151), height
 * -29.5 and z 220, with a random y turn. This repeats until StopSpawn is set true.
 * BringOutTheRocks clears the stop and starts the loop again only if it has ended.
 */
using System.Collections;
using UnityEngine;

public class RockSpawner : MonoBehaviour
{
    private bool routineRunning;
    private bool stopSpawn;

    [SerializeField] private RockPool rockObjectFromPool;

    public bool StopSpawn { set { stopSpawn = value; } }

    private void Start()
    {
        if (rockObjectFromPool == null)
        {
            rockObjectFromPool = FindObjectOfType<RockPool>();
        }

        StartCoroutine(SpawnObject());
    }

    public void BringOutTheRocks()
    {
        // Clears the stop flag first, so a loop that has not yet reached its stop check goes on.
        stopSpawn = false;

        if (!routineRunning)
        {
            StartCoroutine(SpawnObject());
        }
    }

    private IEnumerator SpawnObject()
    {
        routineRunning = true;
        yield return new WaitForSeconds(1.0f);

        while (true)
        {
            if (stopSpawn)
            {
                break;
            }

            Spawn();
            yield return new WaitForSeconds(0.75f);
        }

        // Both flags are cleared on exit, so the next BringOutTheRocks starts a fresh loop.
        stopSpawn = false;
        routineRunning = false;
    }

    private void Spawn()
    {
        GameObject obj = rockObjectFromPool.GetPooledObject();

        if (obj == null)
        {
            // When all seven rocks are in use, this tick places none.
            return;
        }

        obj.transform.position = new Vector3(Random.Range(-150.0f, 151.0f), -29.5f, 220.0f);
        // Rotate adds to whatever turn a reused rock already kept.
        obj.transform.Rotate(new Vector3(0.0f, Random.Range(0.0f, 360.0f), 0.0f));
        obj.SetActive(true);
    }
}
