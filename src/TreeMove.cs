/*
 * Moves a pooled tree toward the player along world -z at GameConstants.objectSpeed each frame. It
 * deactivates the tree once it passes a distance cut-off that depends on how far the tree is to
 * the side, or when it touches an obstacle. Deactivation is what makes the tree available again
 * from TreePool.
 */
using UnityEngine;

public class TreeMove : MonoBehaviour
{
    private Transform thisTransform; 

    private void Awake() 
    {
        thisTransform = GetComponent<Transform>(); 
    }

    private void Update() 
    {
        // Outer trees vanish earlier. A tree at |x| 125–152 goes at z ≤ 65, at 100–125 at z ≤ 35,
        // and at 75–100 at z ≤ 15; any tree goes at z ≤ -10. Example: x = -110, z = 30 falls in
        // the second band.
        if(System.Math.Abs(thisTransform.position.x) <= 152.0f)
        {
            if(System.Math.Abs(thisTransform.position.x) >= 125.0f)
            {
                if(thisTransform.position.z <= 65.0f)
                    Destroy();
            }
        }
        if(System.Math.Abs(thisTransform.position.x) < 125.0f)
        {
            if(System.Math.Abs(thisTransform.position.x) >= 100.0f)
            {
                if(thisTransform.position.z <= 35.0f)
                    Destroy();
            }
        }
        if(System.Math.Abs(thisTransform.position.x) < 100.0f)
        {
            if(System.Math.Abs(thisTransform.position.x) >= 75.0f)
            {
                if(thisTransform.position.z <= 15.0f)
                    Destroy();
            }
        }
        if(thisTransform.position.z <= -10.0f)
            Destroy();
        thisTransform.Translate(new Vector3(0.0f, 0.0f, -1.0f * Time.deltaTime * GameConstants.objectSpeed), Space.World);
    }

    /// <summary>
    /// Only deactivates the object, keeping it in the pool.
    /// </summary>
    private void Destroy()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable() 
    {
        // Resets to identity because TreeSpawner's Rotate adds to the current rotation; without
        // this the yaw would build up over reuses.
        thisTransform.rotation = new Quaternion(0.0f, 0.0f, 0.0f, 1.0f); 
    }

    private void OnTriggerEnter(Collider obj) 
    {
        // A tree overlapping any of these obstacle tags is hidden.
        if(obj.CompareTag(GameConstants.mountain) || obj.CompareTag(GameConstants.house) 
            || obj.CompareTag(GameConstants.windmillTower) || obj.CompareTag(GameConstants.volcano) ||
            obj.CompareTag(GameConstants.snowman))
        {
            gameObject.SetActive(false);
        }
    }
}
