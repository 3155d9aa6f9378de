/*
 * Flashes a UI Image between a pink and a blue color while the object is enabled. A coroutine
 * started in OnEnable swaps the color every 60 frames and loops while isOn stays true. OnDisable
 * clears isOn and stops the coroutine, so each re-enable starts again from pink.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class ButtonFlash : MonoBehaviour
{
    /// <summary>
    /// Loop flag for FlashButton; OnDisable sets it to false.
    /// </summary>
    private bool isOn;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void OnEnable()
    {
        StartCoroutine(FlashButton());
    }

    //-----------------------------Private Methods--------------------------
    private IEnumerator FlashButton()
    {
        isOn = true;
        Image flashImage = GetComponent<Image>();
        Color32 startPinkishColor = new Color32(255, 156, 156, 255);
        Color32 flashBlueishColor = new Color32(156, 197, 255, 255);
        bool flashColor = true;
        byte countdown = 0;
            // Trace: countdown starts at 0, so the first frame sets pink and 60, and the decrement
            // leaves 59. After 60 yielded frames it is 0 again and blue is set, so each color
            // holds for 60 frames.
            while (isOn)
            {
                if(countdown == 0)
                {
                    if (flashColor)
                    {
                        flashImage.color = startPinkishColor;
                        flashColor = false;
                        countdown = 60;
                    }
                    else if (!flashColor)
                    {
                        flashImage.color = flashBlueishColor;
                        flashColor = true;
                        countdown = 60;
                    }
                }
                countdown--;
                yield return null;
            }
            Debug.Log("off");

    }


    private void OnDisable()
    {
        isOn = false;
        // Stops FlashButton right away, so the frame loop does not run on after the object turns
        // off.
        StopAllCoroutines();
    }
}
