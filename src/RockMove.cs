/*
 * Moves a rock toward negative z each frame at GameConstants.objectSpeed. It switches the rock off
 * once it passes a z limit that grows with its distance from x = 0, or when it touches scenery
 * with one of the listed tags. Switched-off rocks become free again in RockPool.
 */
using System;
using UnityEngine;

public class RockMove : MonoBehaviour
{
    private Transform thisTransform;

    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    private void Update()
    {
        // Limits by |x|: 125–152 switches off at z ≤ 75, 100–125 at 45, 75–100 at 15, and any x at
        // 0. For example, a rock at x = -110, z = 44 is switched off.
        if (Math.Abs(thisTransform.position.x) <= 152.0)
        {
            if (Math.Abs(thisTransform.position.x) >= 125.0)
            {
                if (thisTransform.position.z <= 75.0)
                {
                    Destroy();
                }
            }
        }

        if (Math.Abs(thisTransform.position.x) < 125)
        {
            if (Math.Abs(thisTransform.position.x) >= 100)
            {
                if (thisTransform.position.z <= 45.0)
                {
                    Destroy();
                }
            }
        }

        if (Math.Abs(thisTransform.position.x) < 100)
        {
            if (Math.Abs(thisTransform.position.x) >= 75)
            {
                if (thisTransform.position.z <= 15.0)
                {
                    Destroy();
                }
            }
        }

        if (thisTransform.position.z <= 0.0)
        {
            Destroy();
        }

        // Translate uses the rock's own axes, so the y turn given by RockSpawner sets the
        // direction the rock travels.
        thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.objectSpeed));
    }

    private void Destroy()
    {
        gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag(GameConstants.mountain) || obj.CompareTag(GameConstants.house)
            || obj.CompareTag(GameConstants.pineTree) || obj.CompareTag(GameConstants.windmillTower)
            || obj.CompareTag(GameConstants.volcano) || obj.CompareTag(GameConstants.snowman))
        {
            gameObject.SetActive(false);
        }
    }
}
