/*
 * Spins its transform about its local X axis at a steady 500 degrees per second, whatever the
 * frame rate.
 */
using UnityEngine;



public class CarWheelRotating : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    private Transform thisTransform;
    private float wheelRotatingAngle;
    private float wheelRotatingSpeed = 500;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    private void Update()
    {
        // Degrees for this frame. Example: at 60 fps deltaTime is about 0.0167, giving about 8.3
        // degrees per frame.
        wheelRotatingAngle = wheelRotatingSpeed * Time.deltaTime;
        thisTransform.Rotate(wheelRotatingAngle, 0f, 0f, Space.Self);
    }
}
