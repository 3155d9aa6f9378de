/*
 * Moves a pooled cloud toward negative z at GameConstants.objectSpeed and sends it back to the
 * pool by deactivating it. Deactivation happens once it passes depth limits that depend on how far
 * it sits from x = 0. OnEnable stretches the cloud by a random amount, and OnDisable restores the
 * scale saved at enable time. This keeps the stretching from adding up each time the pool reuses
 * the cloud.
 */
using UnityEngine;


public class CloudScript : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    private Transform thisTransform;
    private Vector3 initialCloudSize;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    private void OnEnable()
    {
        // Saved before stretching, so OnDisable can undo it. Example: scale (1,1,1) with stretch X
        // 2 and Z 0.5 becomes (3,1,1.5), then returns to (1,1,1) on disable.
        initialCloudSize = thisTransform.localScale;
        float randomStretchZ = Random.Range(0.1f, 1.9f);
        float randomStretchX = Random.Range(0.1f, 3.1f);
        thisTransform.localScale += new Vector3(randomStretchX, 0f, randomStretchZ);
    }

    private void Update()
    {
        // Outer band: clouds with |x| from 120 to 141 are retired once z reaches 50.
        if (System.Math.Abs(thisTransform.position.x) <= 141f)
        {
            if (System.Math.Abs(thisTransform.position.x) >= 120f)
            {
                if (thisTransform.position.z <= 50f)
                {
                  Destroy();
                }
            }

        }
        // Inner band: |x| from 100 up to 120 is retired at z 20. Closer to the center, clouds run
        // on to the z -10 limit.
        if (System.Math.Abs(thisTransform.position.x) < 120f)
        {
            if (System.Math.Abs(thisTransform.position.x) >= 100f)
            {
                if (thisTransform.position.z <= 20f)
                {
                    Destroy();
                }
            }

        }
        if (thisTransform.position.z <= -10f)
        {
            Destroy();
        }
        thisTransform.Translate(new Vector3(0f, 0f, -1 * Time.deltaTime * GameConstants.objectSpeed), Space.World);
    }

    //-----------------------------Private Methods--------------------------
    private void Destroy()
    {
        gameObject.SetActive(false);
    }

    //-----------------------------MonoBehaviour Methods--------------------------
    private void OnDisable()
    {
        thisTransform.localScale = initialCloudSize;
    }
}
