/*
 * Moves an active mountain or volcano toward negative z at GameConstants.objectSpeed. Once z
 * reaches -25 it deactivates the object, which frees it for the pool.
 */
using UnityEngine;

public class MountainScript : MonoBehaviour
{
    Transform thisTransform;

    void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    void OnEnable()
    {
        // OnDisable resets scale to 1, so each activation varies the size by at most 0.1 from 1 on
        // every axis.
        float scaleRan = Random.Range(-0.1f, 0.1f);

        thisTransform.localScale +=
                    new Vector3(scaleRan, scaleRan, scaleRan);
    }

    void Update()
    {
        if (thisTransform.position.z <= -25f)
        {
            Destroy();
        }

        thisTransform.Translate(new Vector3(0f, 0f, -1f * Time.deltaTime * GameConstants.objectSpeed), Space.World);
    }

    void Destroy()
    {
        gameObject.SetActive(false);
    }

    void OnDisable()
    {
        thisTransform.rotation = Quaternion.identity;
        thisTransform.localScale = new Vector3(1f, 1f, 1f);
    }
}
