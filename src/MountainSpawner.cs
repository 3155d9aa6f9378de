/*
 * Spawns pooled mountains and volcanoes far ahead at random intervals until told to stop, then
 * makes the next round harder. BringOutTheMountains starts the loop if none runs, and setting
 * StopSpawn ends it after the current wait. The flag is then cleared, so a later call can start a
 * new round. Each round ends by shortening the longest gap and raising the volcano chance.
 */
using System.Collections;
using UnityEngine;

public class MountainSpawner : MonoBehaviour
{
    [SerializeField] MountainPool mountainObjectFromPool;
    /// <summary>
    /// Each spawn is a volcano with a chance of 1 in this value: 8 gives one in eight, and it never
    /// drops below 2.
    /// </summary>
    int chanceOfVolcano = 8; //higher the number the less likely to spawn volcano
    float topRangeSpawnRate;
    bool routineRunning;
    bool stopSpawn;

    public bool StopSpawn
    {
        set
        {
            stopSpawn = value;
        }
    }

    void Awake()
    {
        if (mountainObjectFromPool == null)
        {
            mountainObjectFromPool = FindObjectOfType<MountainPool>();
        }
    }

    void Start()
    {
        topRangeSpawnRate = 1f;
    }

    public void BringOutTheMountains()
    {
        if (!routineRunning)
        {
            StartCoroutine(SpawnObject());
        }
    }

    IEnumerator SpawnObject()
    {
        float spawnRate = 0.4f;

        routineRunning = true;

        while (!stopSpawn)
        {
            Spawn();

            spawnRate = Random.Range(0.35f, topRangeSpawnRate);
            
            yield return new WaitForSeconds(spawnRate);
        }

        stopSpawn = false;
        routineRunning = false;

        // increases difficulty
        topRangeSpawnRate -= 0.1f;

        if (topRangeSpawnRate < 0.4f)
        {
            topRangeSpawnRate = 0.4f;
        }

        chanceOfVolcano--;

        if (chanceOfVolcano < 2)
        {
            chanceOfVolcano = 2;
        }
    }

    void Spawn()
    {
        float x = ChooseRandomHorizontalPosition();

        GameObject randObj = ChooseRandomMountainObject();

        // When every copy of the chosen kind is in use, this spawn is skipped.
        if (randObj == null)
        {
            return;
        }

        randObj.transform.position = new Vector3(x, -29.8f, 260f);
        // Adds a random turn of -30 to 31 degrees about y. MountainScript resets rotation when the
        // copy is switched off, so turns do not build up.
        randObj.transform.Rotate(new Vector3(0f, Random.Range(-30f, 31f), 0f));
        randObj.SetActive(true);
    }

    /// <summary>
    /// Picks one of four bands, so x never falls between -10 and 10, between -35 and -25, or
    /// between 25 and 35.
    /// </summary>
    float ChooseRandomHorizontalPosition()
    {
        float x = 0f;
        int ranIndex = Random.Range(0, 4);

        switch (ranIndex)
        {
            case 0:
                x = Random.Range(-60f, -35f);
                break;
            case 1:
                x = Random.Range(-25f, -10f);
                break;

            case 2:
                x = Random.Range(10f, 25f);
                break;
            case 3:
                x = Random.Range(35f, 61f);
                break;
            default:
                x = Random.Range(-60f, 61f);
                break;
        }

        return x;
    }

    GameObject ChooseRandomMountainObject()
    {
        int randomNumber = Random.Range(0, chanceOfVolcano);

        switch (randomNumber)
        {
            case 0:

                return mountainObjectFromPool.GetVolcanoObject();

            default:

                return mountainObjectFromPool.GetMountainObject();
        }
    }
}
