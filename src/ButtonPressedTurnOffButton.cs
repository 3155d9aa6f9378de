/*
 * Deactivates its own GameObject whenever TurnOffButtons is called.
 */
using UnityEngine;


public class ButtonPressedTurnOffButton : MonoBehaviour
{
    public void TurnOffButtons()
    {
        gameObject.SetActive(false);
    }
}
