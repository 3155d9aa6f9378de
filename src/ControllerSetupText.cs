/*
 * Sets the Text on the same GameObject to "Tilt" or "Touch" to show the current controller mode,
 * and does nothing if there is no Text there.
 */
using UnityEngine;
using UnityEngine.UI;


public class ControllerSetupText : MonoBehaviour
{
    //-------------------------Public Methods------------------------
    public void TiltText()
    {
        Text setting = GetComponent<Text>();
        if (setting != null)
        {
            setting.text = "Tilt";
        }
    }

    //-------------------------Public Methods------------------------
    public void TouchText()
    {
        Text setting = GetComponent<Text>();
        if (setting != null)
        {
            setting.text = "Touch";
        }
    }
}
