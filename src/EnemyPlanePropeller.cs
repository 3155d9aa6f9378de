/*
 * Spins the object about its own y axis at 1200 degrees per second of frame time.
 */
using UnityEngine;

public class EnemyPlanePropeller : MonoBehaviour {

    void Update() 
    {
        transform.Rotate(0, 1200 * Time.deltaTime, 0, Space.Self);
    }
}
