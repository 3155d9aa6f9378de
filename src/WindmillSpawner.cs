/*
 * Each BringOutTheWindmills call, if no run is active, spawns a batch of pooled windmills one by
 * one after random delays. Each finished batch raises the count by one, up to 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WindmillSpawner : MonoBehaviour
{
    [SerializeField] private WindmillPool windmillObjectFromPool;
    private bool routineRunning;
    private byte numberOfWindmills = 2;
    private float minSpawnDelayTime = 1f;
    private float maxSpawnDelayTime = 16f;



    void Start()
    {
        if(windmillObjectFromPool == null)
        {
            windmillObjectFromPool = FindObjectOfType<WindmillPool>();
        }
    }



    public void BringOutTheWindmills()
    {
        if (!routineRunning)
        {
            StartCoroutine(SpawnObject());
        }
    }



    private IEnumerator SpawnObject()
    {
        routineRunning = true;
        // Delays shrink as the batch grows. With 2 windmills each delay is 4 to 12 s; with 10 it
        // is about 1.71 to 2.4 s.
        maxSpawnDelayTime = 24f / numberOfWindmills;
        minSpawnDelayTime = 24f / (numberOfWindmills + 4f);

        for (byte i = 0; i < numberOfWindmills; i++)
        {
            float randomNumber = Random.Range(minSpawnDelayTime, maxSpawnDelayTime);
            yield return new WaitForSeconds(randomNumber);
            Spawn();
        }

        numberOfWindmills++;
        if(numberOfWindmills > 10)
        {
            numberOfWindmills = 10;
        }

        routineRunning = false;
    }



    private void Spawn()
    {
        GameObject planeGameObj = windmillObjectFromPool.GetPooledObject();

        if (planeGameObj == null)
        {
            return;
        }

        // Spawn x is the spawner's x plus -40 to 41. The yaw tweak of up to 15 degrees either way
        // is added to the current rotation.
        planeGameObj.transform.position = new Vector3(transform.position.x + Random.Range(-40f, 41f), -29.5f, 220f);

        planeGameObj.transform.Rotate(new Vector3(0f, Random.Range(-15f, 15.1f), 0f));

        planeGameObj.SetActive(true);
    }
}
