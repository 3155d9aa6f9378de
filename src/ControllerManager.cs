/*
 * Switches the player's steering between touch and tilt (accelerometer) input, and keeps the
 * choice in PlayerPrefs under "controllerSetting". Start reads the saved value (default touch) and
 * applies it. ControllerSetting toggles between the modes, and the TurnThe...On methods force one.
 * Each switch enables one input path and disables the other, updates the propeller sound mode
 * flags and the mode label, and saves the choice. Missing inspector references are found in Awake.
 * The propeller sound and label are optional, while the three input components are required.
 */
using UnityEngine;


public class ControllerManager : MonoBehaviour
{
    //----------------------------Variables-----------------------
    private enum ControllerValue : byte { touch = 0, tilt = 1 };
    //---------------------------Monobehaviour Variables-----------------
    [SerializeField] private AccelerometerLeftRight tiltMove;
    [SerializeField] private AccelerometerRotation tiltRotate;
    [SerializeField] private TouchController touchController;
    [SerializeField] private PlanePropellerSound propellerSound;
    [SerializeField] private ControllerSetupText controllerSetupText;

    /// <summary>
    /// False means touch and true means tilt. It must match the active mode, or ControllerSetting
    /// would flip to the mode already in use.
    /// </summary>
    private bool setting;



    //----------------------------Monobehaviour Methods-------------------

    private void Awake()
    {
        if (tiltMove == null)
        {
            tiltMove = FindObjectOfType<AccelerometerLeftRight>();
        }
        if (tiltRotate == null)
        {
            tiltRotate = FindObjectOfType<AccelerometerRotation>();
        }
        if (touchController == null)
        {
            touchController = FindObjectOfType<TouchController>();
        }
        if (propellerSound == null)
        {
            propellerSound = FindObjectOfType<PlanePropellerSound>();
        }
        if (controllerSetupText == null)
        {
            controllerSetupText = FindObjectOfType<ControllerSetupText>();
        }
    }

    private void Start()
    {
        // A stored value other than 0 or 1 matches neither branch, so no mode is applied and
        // setting stays false.
        byte controllerValue = (byte)PlayerPrefs.GetInt("controllerSetting", (int)ControllerValue.touch);
        if (controllerValue == (byte)ControllerValue.touch)
        {
            setting = false; //touch
            TurnTouchOn();
        }
        else if (controllerValue == (byte)ControllerValue.tilt)
        {
            setting = true; //tilt
            TurnTiltOn();
        }
    }

    //----------------------------Private Methods--------------------

    public void ControllerSetting()
    {
        ButtonSounds.bs.PlayControlsChangingSound();
        setting = !setting;
        if (setting)
        {
            TurnTiltOn();
        }
        else if (!setting)
        {
            TurnTouchOn();
        }
    }

    public void TurnTheTouchOn()
    {
        setting = false; //touch
        TurnTouchOn();
    }

    public void TurnTheTiltOn()
    {
        setting = true; //tilt
        TurnTiltOn();
    }

    private void TurnTouchOn()
    {
        // Sets the tilt components' StopRoutine flags before disabling them.
        tiltMove.StopRoutine = true;
        tiltRotate.StopRoutine = true;
        tiltMove.enabled = false;
        tiltRotate.enabled = false;
        touchController.enabled = true;
        if (propellerSound != null)
        {
            propellerSound.AccelerometerModeActivated = false;
            propellerSound.TouchModeActivated = true;
        }

        if (controllerSetupText != null)
        {
            controllerSetupText.TouchText();
        }
        // Saved on every switch, so the next scene load starts in this mode.
        PlayerPrefs.SetInt("controllerSetting", (int)ControllerValue.touch);
   
    }

    private void TurnTiltOn()
    {

        touchController.enabled = false;

        // Calls the tilt components' turn-on methods before they are enabled.
        tiltRotate.TurnOnAccelerometerRotatePlayer();
        tiltMove.TurnOnAccelerometerMovePlayer();

        tiltRotate.enabled = true;
        tiltMove.enabled = true;

        if (propellerSound != null)
        {
            propellerSound.TouchModeActivated = false;
            propellerSound.AccelerometerModeActivated = true;
        }
        if (controllerSetupText != null) 
        {
            controllerSetupText.TiltText();
        }
        PlayerPrefs.SetInt("controllerSetting", (int)ControllerValue.tilt);

    }
}
