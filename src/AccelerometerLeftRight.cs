using System;
using System.Collections;
using UnityEngine;

// This script is for future implementations when we want to move,
// the camera, or the planes left or right depending on accelerometer
// this way we could easily change how to move anything left or right
public class AccelerometerLeftRight : MonoBehaviour
{
    // This would be the max or min speed depending on where the plane is moving (say to the right)
    // To say that it is going -1 or 1 means that the plane can go left or right
    // The closer to 0 the plane or camera would be going
    private float speed = 0f;
    /// <summary>
    /// Scales the accumulated move each fixed step; at 0 the plane never drifts no matter how the
    /// device is tilted.
    /// </summary>
    public float Speed { get => speed; set => speed = value; }

    // Method to initiate and StartCoroutine to move the plane or object
    public void TurnOnAccelerometerMovePlayer()
    {
        // Clears a stop request left over from an earlier run so the new coroutine does not exit
        // on its first pass.
        stopRoutine = false;
        StartCoroutine(MovePlayer());
    }

    // This should be set to true when wanting to deactivate the script at anytime
    private bool stopRoutine = false;
    public bool StopRoutine { set => stopRoutine = value; }
    AudioSource propellerSound;

    private void Awake()
    {
        propellerSound = GetComponent<AudioSource>();
    }

    #region Accelerometer Moving Functionality

    /// <summary> 
    /// This should be called only once, in anytime of the game.
    /// The plane moves right and left wherever the angle is,
    /// the angle is either positive or negative, this changes the direction.
    /// This should move the player, camera and environment.
    /// </summary>
    /// <returns></returns>
    private IEnumerator MovePlayer()
    {
        // Move accumulates across frames rather than being reset, so tilt acts like acceleration
        // and the plane keeps gliding after the device levels out.
        float move = 0;
        float inputSpeed = 0;
        Transform thisTransform = GetComponent<Transform>();

        // Coroutine runs here while the player is alive
        while (PlayerHealth.playerHealth.IsPlayerAlive)
        {
            // Break if should no longer move the plane.
            if (stopRoutine)
            {
                break;
            }

            // Apply input for the Input x on the accelerometer
            inputSpeed = Input.acceleration.x;

            // Add to the variable the (InputAccelInX * Speed * DeltaTime) as the speed
            // Multiply by DeltaTime will make it an even speed across all devices (frame rate independent)
            move += inputSpeed * Speed * Time.fixedDeltaTime;
            // Clamped before translating so one step never exceeds 3 units, e.g. tilt 1, Speed 10
            // at a 0.02 step adds 0.2 per step until the cap is reached.
            SetMaxSpeed(ref move);

            // TransformTranslate with {move}, NOT {move * Speed * Time.deltaTime}
            // As we already have multiplied by the Speed and the DeltaTime
            thisTransform.Translate(move, 0, 0);

            // Changes the sound pitch based on the move speed 
            PlaneSound(ref move);
            // Waiting for fixed update keeps steps in line with the fixedDeltaTime used above.
            yield return new WaitForFixedUpdate();
        }

        // Coroutine runs here while the player is dead
        while (!PlayerHealth.playerHealth.IsPlayerAlive)
        {
            if (stopRoutine)
            {
                break;
            }

            // Stops moving until player is alive and allowed to move
            if (Math.Abs(move) <= 0.01f)
            {
                // Once the leftover drift is 0.01 or less there is nothing left to ease out, so the
                // coroutine ends; it must be started again to move.
                break;
            }

            // Slowly get the variable to 0 through the move variable
            SlowDown(ref move);

            // Drift after death stops being applied beyond 60 units either side, though the move
            // value keeps decaying.
            if (Math.Abs(thisTransform.position.x) < 60f)
            {
                thisTransform.Translate(move, 0, 0);
            }

            yield return new WaitForFixedUpdate();
                        
        }
    }

    /// <summary>
    /// Just makes sure the speed does not exceed 3 in either direction.
    /// </summary>
    private void SetMaxSpeed(ref float _move)
    {
        // Caps the speed at 3 units per fixed step in either direction; values inside the range
        // pass through unchanged.
        if (_move <= -3f) { _move = -3f; }
        if (_move >= 3f) { _move = 3f; }
    }

    private void PlaneSound(ref float _move)
    {
        if (SoundManager.sm.IsSoundOn)
        {
            // Pitch follows the move speed only between 1 and 1.45 in either direction; beyond
            // 1.45 the last pitch set stays in place.
            if (_move > 1f && _move <= 1.45f)
                propellerSound.pitch = _move;

            if (_move < -1f && _move >= -1.45f)
                propellerSound.pitch = (_move * -1);

            // Slow movement keeps the normal pitch of 1.
            if (_move <= 1f && _move >= -1f)
                propellerSound.pitch = 1f;
        }
    }

    /// <summary>
    /// Constantly brings the move to 0, or, if at 0, just keeps it at 0.
    /// This should be called when the player is not alive the plane will then slowly go back to 0.
    /// </summary>
    private void SlowDown(ref float _moveSpeed)
    {
        // Values within 0.01 of zero are left alone, which matches the exit check in the
        // dead-player loop.
        if (_moveSpeed < -0.01f)
        {
            // MoveSpeed + .5 * DeltaTime so it makes it slowly go to 0
            // Multiply by DeltaTime equalizes the speed across all devices, regardless of frames
            _moveSpeed += .5f * Time.fixedDeltaTime;

            // Here 0.01 so that the speed cannot go into the positives VS 
            // if it was 0, then it could go into the positives when multiplying.
            if (_moveSpeed > 0.01)
            {
                // Clamps to just past the threshold instead of overshooting past zero, so the next
                // call leaves it alone.
                _moveSpeed = 0.01f;
            }
        }
        else if (_moveSpeed > 0.01f)
        {
            // Same explanation as above only that it's going the other way
            _moveSpeed -= .5f * Time.fixedDeltaTime;

            if (_moveSpeed < -0.01)
            {
                _moveSpeed = -0.01f;
            }
        }
    }
    #endregion
}
