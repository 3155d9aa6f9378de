using System.Collections;
using UnityEngine;

// This script works to rotate the plane exactly how the accelerometer moves towards X-Axis
// We should only have one instance of this script, in the Plane GameObject Script
public class AccelerometerRotation : MonoBehaviour
{
    // This should be set to true when wanting to deactivate the script at anytime
    private bool stopRoutine = false;
    public bool StopRoutine { set => stopRoutine = value; }

    /// <summary>
    /// Degrees of roll per fixed step at full tilt; the result is capped at 40 per step below.
    /// </summary>
    private float rotatingSpeed = 25.0f;
    public float RotatingSpeed { get => rotatingSpeed; set => rotatingSpeed = value; }

    // Method to initiate and StartCoroutine to rotate the plane or object
    public void TurnOnAccelerometerRotatePlayer()
    {
        stopRoutine = false;
        StartCoroutine(RotatePlayer());
    }

    private void OnDisable()
    {
        // Leaves the plane level when the component is turned off so a later run starts from no
        // roll.
        transform.rotation = Quaternion.identity;
    }

    #region Accelerometer Rotating Functionality

    /// <summary>
    /// This should only be called once, at anytime in the game.
    /// Everytime Input.X changes, the plane moves in that direction 
    /// so this will always run if the accelerometer is used.
    /// It constantly checks for where Input.X is, and rotates the player left or right.
    /// </summary>
    /// <returns></returns>
    private IEnumerator RotatePlayer()
    {
        Transform thisTransform = GetComponent<Transform>();
        // Degrees per second used to ease the roll back to level when the device is held flat.
        float rotateBackToInitalRotationSpeed = 200.0f;

        while (PlayerHealth.playerHealth.IsPlayerAlive)
        {
            if (stopRoutine)
            {
                break;
            }

            // Rotation is only driven while the current roll is within 55 degrees of level either
            // way; eulerAngles.z is reported from 0 to 360, so left roll shows up as 305 to 360.
            float inputAccelInX = Input.acceleration.x;

            // This is where the plane will determine which way to
            // turn its rotation without wanting to rotate it so much it's going backwards
            // It should not make the negative go up when the z is negative 
            // Bounds aka the z Euler angle numbers where it should turn is between 0-55 or 305-360
            if ((thisTransform.eulerAngles.z >= 0 && thisTransform.eulerAngles.z <= 55) ||
                (thisTransform.eulerAngles.z <= 360 && thisTransform.eulerAngles.z >= 305) ||
                (thisTransform.eulerAngles.z <= 0 && thisTransform.eulerAngles.z >= -55))
            {
                // This is where a dead zone should be
                // We do not want the plane to keep rotating back and forth
                if (Input.acceleration.x <= -0.1f || Input.acceleration.x >= 0.1f)
                {
                    // Rotate the plane IF the device is not 0 in Input.X
                    // rotatingSpeed being the speed we want the plane to rotate at
                    float planeRotation = -inputAccelInX * rotatingSpeed;

                    // Limits a single step's added roll to 40 degrees either way.
                    float angleLock = 40;

                    if (planeRotation <= -angleLock)
                        planeRotation = -angleLock;

                    if (planeRotation >= angleLock)
                        planeRotation = angleLock;

                    // Rotate adds to the current roll each step, so holding a tilt keeps banking
                    // until the limits below snap it back.
                    thisTransform.Rotate(0, 0, planeRotation);
                }
                else
                {
                    // If not tilting the phone at all, should rotate back to the initial rotation slowly
                    thisTransform.rotation = Quaternion.RotateTowards(thisTransform.rotation, Quaternion.identity, rotateBackToInitalRotationSpeed * Time.deltaTime);
                }
            }

            // The following if statements are to make sure the plane does not pass a certain treshold of rotation.
            // It will only be between plus minus 55 degrees
            // These if statements below without the right positive will not let the value go to negative 0
            if (thisTransform.eulerAngles.z > 55)
                if (thisTransform.eulerAngles.z < 95)
                {
                    // A roll that overshot past 55 but not as far as 95 is pulled back to 54, just
                    // inside the allowed range.
                    thisTransform.rotation = Quaternion.Euler(0, 0, 54);
                }


            // Should not pass 306 in the positive area of the eulerAngle.z
            if (thisTransform.eulerAngles.z < 305)
                if (thisTransform.eulerAngles.z > 265)
                {
                    // The mirror case for left roll, holding it at 306, just inside the 305 limit.
                    thisTransform.rotation = Quaternion.Euler(0, 0, 306);
                }

            // Should not pass -54 in the negative area of the eulerAngle.z
            if (thisTransform.eulerAngles.z < -55)
                if (thisTransform.eulerAngles.z > -95)
                {
                    thisTransform.rotation = Quaternion.Euler(0, 0, -54);
                }

            // One rotation step per fixed update.
            yield return new WaitForFixedUpdate();
        }
    }
    #endregion
}
