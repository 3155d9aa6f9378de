/*
 * Runs one coroutine that walks through lightningStrikes in order, with a random gap between
 * strikes. Each strike is switched on for two end-of-frame waits and then off again.
 * StartLightning begins the loop unless it already runs. StopLightning only clears the flag, which
 * the loop checks after its gap wait, so a strike already shown finishes first.
 */
using System.Collections;
using UnityEngine;

public class LightningSystem : MonoBehaviour
{
    bool startFlashLightning = false;
    bool routineRunning = false;
    public GameObject[] lightningStrikes;
    /// <summary>
    /// Kept between runs, so a restarted loop carries on from the strike after the last one shown.
    /// </summary>
    byte lightningGameObjectIndex = 0;

    // ===================================
    // Code that allows lightning to start
    // ===================================
    public void StartLightning()
    {
        // A loop still in its wait after a stop goes on, so only one loop walks the strikes.
        startFlashLightning = true;
        if (!routineRunning)
        {
            StartCoroutine(LightningFlashes());
        }
    }

    public void StopLightning()
    {
        startFlashLightning = false;
    }

    IEnumerator LightningFlashes()
    {
        routineRunning = true;
        startFlashLightning = true;
        byte sizeOfLightningArray = (byte) lightningStrikes.Length;
        // The first strike comes 6 to 8 seconds after the loop starts.
        yield return new WaitForSeconds(Random.Range(6f, 8f));

        while (startFlashLightning)
        {
            // An empty slot is skipped, but it still advances the index.
            if (lightningStrikes[lightningGameObjectIndex] != null)
            {
                lightningStrikes[lightningGameObjectIndex].SetActive(true);
                yield return new WaitForEndOfFrame();
                yield return new WaitForEndOfFrame();
                lightningStrikes[lightningGameObjectIndex].SetActive(false);
            }

            lightningGameObjectIndex++;

            if (lightningGameObjectIndex >= sizeOfLightningArray)
            {
                byte resetBackToFirstIndexOfLightningArray = 0;

                lightningGameObjectIndex = resetBackToFirstIndexOfLightningArray;
            }

            yield return new WaitForSeconds(Random.Range(0.25f, 4f));
        }

        routineRunning = false;
    }
}
