/*
 * Spawns pooled snowmen along a far line with a random yaw. A single coroutine waits a random 0.5
 * to 1.5 seconds between spawns until StopSpawn is set.
 */
using System.Collections;
using UnityEngine;

public class SnowmanSpawner : MonoBehaviour {
    [SerializeField]
    private SnowmanPool snowmanObjectFromPool;
    private bool routineRunning;
    private bool stopSpawn;

    public bool StopSpawn {
        set { stopSpawn = value; }
    }

    private void Start() {
        if (snowmanObjectFromPool == null) {
            snowmanObjectFromPool = FindObjectOfType<SnowmanPool>();
        }
    }

    public void BringOutTheSnowmen() {
        stopSpawn = false;
        // Only one coroutine runs at a time. Calling this while a stop is pending cancels the stop
        // instead of starting another loop.
        if (!routineRunning) {
            StartCoroutine(SpawnObject());
        }
    }

    IEnumerator SpawnObject() {
        routineRunning = true;
        float rateOfSpawn = 0f;
        while (!stopSpawn) {
            Spawn();
            rateOfSpawn = Random.Range(0.5f, 1.5f);
            yield return new WaitForSeconds(rateOfSpawn);
        }
        stopSpawn = false;
        routineRunning = false;
    }

    private void Spawn() {
        GameObject snowmanFromPool = snowmanObjectFromPool.GetPooledObject();
        // The pool returns null when every snowman is active, so that tick spawns nothing.
        if (snowmanFromPool == null) {
            return;
        }

        snowmanFromPool.transform.position = new Vector3(Random.Range(-150f, 151f), -27f, 220f);
        snowmanFromPool.transform.Rotate(new Vector3(0f, Random.Range(-20f, 20.1f), 0f));
        snowmanFromPool.SetActive(true);
    }
}
