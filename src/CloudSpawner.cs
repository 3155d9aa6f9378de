/*
 * Feeds clouds into the sky from the CloudPool, one every 0.75 seconds after a first wait of one
 * second. Each spawn takes an inactive cloud and places it at a random x and height at z 260. It
 * turns the cloud by a random multiple of 90 degrees about the world Y axis and then activates it.
 * When the pool is used up, that spawn is skipped.
 */
using UnityEngine;
using System.Collections;


public class CloudSpawner : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    [SerializeField]private CloudPool cloudObjectFromPool;


    //-----------------------------MonoBehaviour Methods--------------------------
    private void Start()
    {
        if (cloudObjectFromPool == null)
        {
            Debug.Log("Rock Script wasn't set up in the inspector.");
            cloudObjectFromPool = FindObjectOfType<CloudPool>();
        }

        StartCoroutine(SpawnObject());
    }

    //-----------------------------Private Coroutines--------------------------
    private IEnumerator SpawnObject()
    {
        // The one-second wait gives CloudPool's Start time to fill the pool before the first
        // request.
        yield return new WaitForSeconds(1f);
        while (true)
        {
            Spawn();
            yield return new WaitForSeconds(0.75f);
        }
    }

    //-----------------------------Private Methods--------------------------
    private void Spawn()
    {
        GameObject GO = cloudObjectFromPool.GetPooledObject();
        // Int range 0 to 3, matching the four rotation cases below.
        byte whichCloudToSpawn = (byte)Random.Range(0, 4);
        // All nine pooled clouds are in flight, so this tick is skipped.
        if (GO == null)
        {
            return;
        }
       // x ranges from -140 up to 141, within the outer band that CloudScript retires, and the
       // height is 40 to 51.
       GO.transform.position = new Vector3(Random.Range(-140f, 141f), 45f + Random.Range(-5f, 6f), 260f);

        switch (whichCloudToSpawn)
        {
            case 0:
                // Rotate adds to the cloud's current rotation, so a reused cloud keeps turning
                // from where its last spawn left it. Case 0 adds nothing.
                GO.transform.Rotate(new Vector3(0f, 0f ,0f), Space.World);
                break;
            case 1:
                GO.transform.Rotate(new Vector3(0f, 90f, 0f), Space.World);
                break;
            case 2:
                GO.transform.Rotate(new Vector3(0f, 180f, 0f), Space.World);
                break;
            case 3:
                GO.transform.Rotate(new Vector3(0f, 270f, 0f), Space.World);
                break;
            default:
                break;
        }
        GO.SetActive(true);
    }
}
