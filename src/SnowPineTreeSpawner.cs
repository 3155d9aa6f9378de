/*
 * Spawns pooled snow pine trees along a far line every quarter second from a single coroutine.
 * BringOutTheSnowPineTrees starts it and StopSpawn ends it, and the pool is found in the scene if
 * it is not assigned.
 */
using System.Collections;
using UnityEngine;

public class SnowPineTreeSpawner : MonoBehaviour {
    [SerializeField]
    private SnowPineTreePool treeObjectFromPool;
    private bool routineRunning;
    private bool stopSpawn;

    public bool StopSpawn {
        set { stopSpawn = value; }
    }

    private void Start() {
        if (treeObjectFromPool == null) {
            treeObjectFromPool = FindObjectOfType<SnowPineTreePool>();
        }
    }

    public void BringOutTheSnowPineTrees() {
        stopSpawn = false;
        // routineRunning stops a second coroutine from starting. If a stop was requested but the
        // loop has not checked it yet, clearing stopSpawn above keeps the running loop going.
        if (!routineRunning) {
            StartCoroutine(SpawnObject());
        }
    }

    IEnumerator SpawnObject() {
        routineRunning = true;
        while (!stopSpawn) {
            Spawn();
            yield return new WaitForSeconds(0.25f);
        }
        stopSpawn = false;
        routineRunning = false;
    }

    private void Spawn() {
        GameObject treeFromPool = treeObjectFromPool.GetPooledObject();
        if (treeFromPool == null) {
            return;
        }

        // Float Random.Range includes both ends, so x runs from -150 to 151. Rotate adds this yaw
        // to whatever rotation the pooled tree already has.
        treeFromPool.transform.position = new Vector3(Random.Range(-150f, 151f), -29.6f, 220f);
        treeFromPool.transform.Rotate(new Vector3(0f, Random.Range(-50f, 50f), 0f));
        treeFromPool.SetActive(true);
    }
}
