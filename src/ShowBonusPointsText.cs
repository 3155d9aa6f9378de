/*
 * Slides a UI text from x = -50 to 115, holds it for one second, then slides it back to -50,
 * moving at 4000 units per second. isRoutineRunning stays true from the start of the slide in
 * until the slide out ends. ShowBonusText calls made during that time are ignored, not queued.
 */
using System.Collections;
using UnityEngine;

public class ShowBonusPointsText : MonoBehaviour
{
    private bool isRoutineRunning;
    private RectTransform textTransform;
    /// <summary>
    /// The 165-unit trip takes about 0.04 s, which is roughly three frames at 60 fps.
    /// </summary>
    private float speed = 4000.0f;

    private void Start()
    {
        textTransform = GetComponent<RectTransform>();
        // Starts at -50, the same point the slide out returns to.
        textTransform.anchoredPosition3D = new Vector3(-50, -77.7f, 0);
    }

    public void ShowBonusText()
    {
        if (!isRoutineRunning)
        {
            StartCoroutine(MoveTextToScreen());
        }
    }

    private IEnumerator MoveTextToScreen()
    {
        // Set before the first wait, so a second call in the same frame is dropped.
        isRoutineRunning = true;
        yield return new WaitForEndOfFrame();

        // Animate value xPosition, store yPosition and zPosition 
        float xPosition = textTransform.anchoredPosition3D.x;
        float yPositionUnchanged = textTransform.anchoredPosition3D.y;
        float zPositionUnchanged = textTransform.anchoredPosition3D.z;
        float xTargetPosition = 115.0f;

        // The exact float test ends because the clamp below sets xPosition to exactly the target.
        while (xPosition != xTargetPosition)
        {
            xPosition += Time.deltaTime * speed;

            if (xPosition > xTargetPosition)
            {
                xPosition = xTargetPosition;
            }

            textTransform.anchoredPosition3D = new Vector3(xPosition, yPositionUnchanged, zPositionUnchanged);
            yield return new WaitForEndOfFrame();
        }

        float showTextTimePeriod = 1.0f;
        yield return new WaitForSeconds(showTextTimePeriod);

        // The running flag stays set through this hand-off, and only the slide out clears it.
        StartCoroutine(MoveTextOffScreen());
    }

    private IEnumerator MoveTextOffScreen()
    {
        // Animate value xPosition, store yPosition and zPosition 
        float xPosition = textTransform.anchoredPosition3D.x;
        float yPositionUnchanged = textTransform.anchoredPosition3D.y;
        float zPositionUnchanged = textTransform.anchoredPosition3D.z;
        float xTargetPositionOffScreen = -50.0f;

        while (xPosition != xTargetPositionOffScreen)
        {
            xPosition -= Time.deltaTime * speed;

            if (xPosition < xTargetPositionOffScreen)
            {
                xPosition = xTargetPositionOffScreen;
            }

            textTransform.anchoredPosition3D = new Vector3(xPosition, yPositionUnchanged, zPositionUnchanged);
            yield return new WaitForEndOfFrame();
        }

        isRoutineRunning = false;
    }
}
