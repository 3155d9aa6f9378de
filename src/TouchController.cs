/*
 * Steers the player plane sideways from a single touch held still near the left or right edge of
 * the screen, with inertia, a speed cap, banking and propeller pitch. Update turns the touch into
 * holdDown in the range -1 to 1 and adds acceleration times holdDown times deltaTime to moveSpeed.
 * It then clamps moveSpeed to ±2.5, moves along local x and banks toward holdDown times -55
 * degrees. After death it schedules its own disabling two seconds later and lets the speed decay
 * while the plane stays within |x| < 60.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{

    private Transform thisTransform; 
    private Quaternion rotateTo;
    private AudioSource propellerSound; 

    private bool turnOffOnDeath; 
    private float leftSideOfScreen;
    private float rightSideOfScreen;
    private float rightSideOfScreenAndBelowPauseButton; 

    private float holdDown; 
    private float moveSpeed; 
    private float rotationSpeed = 5.0f;  
    private float acceleration = 8.0f; 
    /// <summary>
    /// Resets the current speed and stores half the value as acceleration. The byte cast truncates
    /// the value to pick the bank speed. For example, 8 gives acceleration 4 and rotationSpeed 10,
    /// while 3 or 2.9 (which becomes 2 → 4) fall to the default or a listed case.
    /// </summary>
    public float Acceleration
    {
        set
        {
            moveSpeed = 0.0f; 
            acceleration = value / 2.0f;
            switch((byte)value)
            {
                case 1: 
                    rotationSpeed = 3.0f; 
                    break; 
                case 2: 
                    rotationSpeed = 4.0f; 
                    break;
                case 4: 
                    rotationSpeed = 6.0f; 
                    break;
                case 6: 
                    rotationSpeed = 8.0f; 
                    break;
                case 8: 
                    rotationSpeed = 10.0f; 
                    break;
                case 10: 
                    rotationSpeed = 12.0f; 
                    break;
                case 16: 
                    rotationSpeed = 14.0f; 
                    break;
                default: 
                    rotationSpeed = 5.0f; 
                    break;
            }
        }
    }

    private void Awake()
    {
        thisTransform = GetComponent<Transform>(); 
        propellerSound = GetComponent<AudioSource>(); 
    }

    private void Start() 
    {
        // Integer division places the steering zones outside the middle quarter of the width; for
        // example, 1080 wide gives 405 and 675. Right-side touches must also lie below 3/4 of the
        // height, measured from the bottom.
        leftSideOfScreen = (Screen.width / 2) - (Screen.width / 8); 
        rightSideOfScreen = (Screen.width / 2) + (Screen.width / 8);
        rightSideOfScreenAndBelowPauseButton = (Screen.height / 2) + (Screen.height / 4);     
    }

    /// <summary>
    /// Clears drift so re-enabling starts the plane at rest.
    /// </summary>
    private void OnDisable()
    {
        moveSpeed = 0.0f; 
    }

    private void MovePlane(ref float _moveSpeed)
    {
        thisTransform.Translate(_moveSpeed, 0.0f, 0.0f); 
    }

    private void RotatePlane(ref float _rotateDirection)
    {
        // The eulerAngles setter replaces whatever rotateTo held, so only the target angle
        // matters; holdDown 1 means -55 degrees about z.
        rotateTo.eulerAngles = new Vector3(0.0f, 0.0f, -1.0f * _rotateDirection * 55.0f);
        // Lerping with deltaTime times rotationSpeed eases toward the target bank instead of
        // snapping, and a higher rotationSpeed turns faster.
        thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation, rotateTo, Time.deltaTime * rotationSpeed);
    }

    private void SetMaxSpeed(ref float _moveSpeed)
    {
        if(_moveSpeed > 2.5f)
            _moveSpeed = 2.5f; 
        else if(_moveSpeed < -2.5f)
            _moveSpeed = -2.5f;
    }

    /// <summary>
    /// Moves the speed toward zero by 0.1 per second and stops inside the ±0.01 band; a speed such
    /// as -0.005 is left untouched.
    /// </summary>
    private void SlowDown(ref float _moveSpeed)
    {
        if(_moveSpeed < -0.01f)
        {
            _moveSpeed += 0.1f * Time.fixedDeltaTime; 
            if(_moveSpeed > 0.01)
                _moveSpeed = 0.01f; 
        }
        else if(_moveSpeed > 0.01f)
        {
            _moveSpeed -= 0.1f * Time.fixedDeltaTime; 
            if(_moveSpeed < -0.01)
                _moveSpeed = -0.01f; 
        }
    }

    private void DisableTouch() 
    {
        // Disables the first TouchController on this object, which stops Update entirely.
        TouchController tc = GetComponent<TouchController>(); 
        if(tc != null)
            tc.enabled = false; 
    }



    /// <summary>
    /// Pitch follows the absolute speed between 1 and 1.45, and resets to 1 inside ±1. Speeds
    /// beyond ±1.45 leave the last pitch in place.
    /// </summary>
    private void PlaneSound(ref float _move)
    {
        if(SoundManager.sm.IsSoundOn == true)
        {
            if(_move > 1.0f && _move <= 1.45f)
            {
                propellerSound.pitch = _move; 
            }
            if(_move < -1.0f && _move >= -1.45f)
            {
                propellerSound.pitch = _move * -1.0f; 
            }
            if(_move <= 1.0f && _move >= -1.0f)
            {
                propellerSound.pitch = 1.0f; 
            }            
        }
    }

    private void Update()
    {
        if(PlayerHealth.playerHealth.IsPlayerAlive == false)
        {
            // Latch so the delayed disable is scheduled only once per death.
            if(turnOffOnDeath == false)
            {
                turnOffOnDeath = true; 
                Invoke("DisableTouch", 2.0f); 
            }
            SlowDown(ref moveSpeed);
            // Drift continues only while the plane is within 60 units of the centre.
            if(System.Math.Abs(thisTransform.position.x) < 60.0f)
                MovePlane(ref moveSpeed);
            
            return; 
        }
        if(PlayerHealth.playerHealth.IsPlayerAlive == true && GameManager.gm.PlayerPaused == false)
        {
            if(Input.touchCount == 1)
            {
                // Only a touch held still counts, adding 0.5 per frame, so full deflection is
                // reached in two frames. A moving touch leaves holdDown unchanged.
                if(Input.GetTouch(0).phase == TouchPhase.Stationary)
                {
                    if(Input.GetTouch(0).position.x < leftSideOfScreen)
                    {
                        if(Input.GetTouch(0).position.x >= 0.0f)
                        {
                            holdDown -= 0.5f; 
                            if(holdDown < -1.0f)
                                holdDown = -1; 
                        }
                    }
                    else if(Input.GetTouch(0).position.x > rightSideOfScreen)
                    {
                        if(Input.GetTouch(0).position.y < rightSideOfScreenAndBelowPauseButton)
                        {
                            holdDown += 0.5f; 
                            if(holdDown > 1.0f)
                                holdDown = 1.0f; 
                        }
                    }
                }

                // Lifting the finger drops steering at once, but moveSpeed keeps its value, so the
                // plane coasts.
                if(Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    holdDown = 0.0f; 
                }
            }

            // No touch or several touches also cancel steering.
            if(Input.touchCount >= 2 || Input.touchCount == 0)
            {
                holdDown = 0.0f; 
            }

            // Example: acceleration 4, holdDown 1 and deltaTime 0.02 add 0.08 per frame, reaching
            // the 2.5 cap after about 32 frames.
            moveSpeed += (acceleration * holdDown) * Time.deltaTime;
            SetMaxSpeed(ref moveSpeed);

            MovePlane(ref moveSpeed);

            RotatePlane(ref holdDown);
            
        }
    }

}
