using System.Collections;
using UnityEngine;

/// <summary>
/// On player death, drops game speed to 0.08 and eases it back to normal.
/// </summary>
public class SlowMotion : MonoBehaviour
{
    private void OnEnable()
    {
        // Subscribes in OnEnable and unsubscribes in OnDisable so a disabled object never reacts
        // to the static event.
        PlayerHealth.OnPlayerHasDied += StartSlowMotion;
    }

    private void StartSlowMotion()
    {
        StartCoroutine(TheSlowMotion());
    }

    private IEnumerator TheSlowMotion()
    {
        Time.timeScale = 0.08f;

        while (Time.timeScale < 1.0f)
        {
            // Physics step scales with game speed, so physics stays smooth while slowed.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            // Plus 0.01 per step from 0.08 gives 92 steps to reach 1.
            Time.timeScale += 0.01f;
            // This wait uses scaled time, so early steps take much longer in real time.
            yield return new WaitForSeconds(1.0f/60.0f);
        }

        // Sets speed and the physics step back to exactly 1 and 0.02, since the float steps
        // overshoot slightly.
        Time.timeScale = 1.0f;
        Time.fixedDeltaTime = 0.02f;
    }

    private void OnDisable()
    {
        PlayerHealth.OnPlayerHasDied -= StartSlowMotion;
    }
}
