/*
 * Places six pooled clouds at random depths when the scene opens, so the sky is not empty while
 * CloudSpawner's first clouds travel in from z 260. It waits until the end of the first frame,
 * after every Start has run, so CloudPool has already built its pool.
 */
using UnityEngine;
using System.Collections;


public class CloudsLoadAtStartOfScene : MonoBehaviour
{
    public CloudPool cloudPoolObj;

    private void Awake()
    {
        if (cloudPoolObj == null)
        {
            cloudPoolObj = FindObjectOfType<CloudPool>();
        }
    }

    private void Start ()
    {
        StartCoroutine(WaitForSceneToLoad());
    }

    private IEnumerator WaitForSceneToLoad()
    {
        yield return new WaitForEndOfFrame();
        LoadTreesOntoScene();
    }

    private void LoadTreesOntoScene()
    {
        byte numberOfClouds = 6;
        GameObject[] pooledClouds = new GameObject[numberOfClouds];
        for (byte i = 0; i < numberOfClouds; i++)
        {

            // The previous cloud was activated before this call, so each pass gets a different
            // inactive cloud. A null from an empty pool is skipped.
            pooledClouds[i] = cloudPoolObj.GetPooledObject();
            if (pooledClouds[i] != null)
            {
                // Depth from 60 to 220 spreads the clouds between the spawn line and the player,
                // and x from -120 up to 121 stays inside the outer band.
                pooledClouds[i].transform.position = new Vector3(Random.Range(-120f, 121f), 45f + Random.Range(-5f, 6f), Random.Range(60f, 220f));
                pooledClouds[i].SetActive(true);
            }

        }
    }
}
