/*
 * Spins the vane about world Y at a speed picked from 20 to 60 degrees per second on every enable.
 */
using UnityEngine;

public class WindmillVaneSpin : MonoBehaviour
{
    private float randomRotation;



    void OnEnable()
    {
        randomRotation = Random.Range(20f, 60f);
    }
    


    void Update()
    {
        transform.Rotate(0f, randomRotation * Time.deltaTime, 0f, Space.World);
    }
}
