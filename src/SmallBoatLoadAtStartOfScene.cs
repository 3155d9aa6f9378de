/*
 * At scene start, waits for the end of the first frame, then takes up to ten boats from
 * SmallBoatPool. Each boat is placed at a random x (-85 to 86), height -21 and z between 10 and
 * 200 before it is switched on.
 */
using System.Collections;
using UnityEngine;

public class SmallBoatLoadAtStartOfScene : MonoBehaviour
{
    public SmallBoatPool smallBoatPoolObj;

    private void Awake()
    {
        if (smallBoatPoolObj == null)
        {
            smallBoatPoolObj = FindObjectOfType<SmallBoatPool>();
        }
    }

    private void Start()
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
        byte numOfObjectsToLoad = 10;
        GameObject[] objectArray = new GameObject[numOfObjectsToLoad];

        for (byte i = 0; i < numOfObjectsToLoad; i++)
        {
            objectArray[i] = smallBoatPoolObj.GetPooledObject();

            // Null when the pool has no free boat, in which case that slot is skipped.
            if (objectArray[i] != null)
            {
                objectArray[i].transform.position = new Vector3(Random.Range(-85.0f, 86.0f), -21, Random.Range(10.0f, 200.0f));
                objectArray[i].SetActive(true);
            }
        }
    }
}
