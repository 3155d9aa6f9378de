/*
 * Flashes a white full-screen image: alpha rises, holds for a chosen time, then falls, and the
 * image is hidden. Both entry points stop all running coroutines first, which also cancels a
 * pending fall-off started by an earlier flash, so a new flash always restarts from zero alpha.
 * FlashPlayerScreen picks the hold time from a magnitude; StartTheFlash takes hold time, peak
 * alpha and speed directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FlashTheScreen : MonoBehaviour {

    Image panelScreen;

    const float white = 1;

    void Awake () 
    {
        panelScreen = GetComponent<Image>();
    }
	
    public void FlashPlayerScreen(byte magnitude)
    {
        float lengthOfFlashInSeconds = 0;
        // Magnitudes 0 to 7 map to hold times from 0.05 to 2.5 seconds; any larger byte falls back
        // to 0.05.
        switch (magnitude)
        {
            case 0:
                lengthOfFlashInSeconds = .05f;
                break;
            case 1:
                lengthOfFlashInSeconds = .15f;
                break;
            case 2:
                lengthOfFlashInSeconds = .45f;
                break;
            case 3:
                lengthOfFlashInSeconds = .75f;
                break;
            case 4:
                lengthOfFlashInSeconds = 1.15f;
                break;
            case 5:
                lengthOfFlashInSeconds = 1.50f;
                break;
			case 6:
				lengthOfFlashInSeconds = 2.00f;
				break;
			case 7:
				lengthOfFlashInSeconds = 2.50f;
				break;
            default:
                lengthOfFlashInSeconds = .05f;
                break;
        }

        StopAllCoroutines();
        StartCoroutine(StartFlash(lengthOfFlashInSeconds));
    }

    IEnumerator StartFlash(float _flashTimeLength)
    {
        panelScreen.enabled = true;

        float alpha = 0;
        while (alpha != white)
        {
            // At 15 per second, the rise to full white takes about 0.07 seconds.
            alpha += 15 * Time.deltaTime;
            if (alpha >= white)
            {
                alpha = white;
            }
            panelScreen.color = new Color(1, 1, 1, alpha);
            yield return new WaitForEndOfFrame();
        }
        EndTheFlash(_flashTimeLength);
    }

    void EndTheFlash(float _flashTimeLength)
    {
        StartCoroutine(EndFlash(_flashTimeLength));
    }

    IEnumerator EndFlash(float _flashTimeLength)
    {
        yield return new WaitForSeconds(_flashTimeLength);
        float alpha = white;
        while (alpha != 0)
        {
            // At 2 per second, the fall from full white takes about half a second after the hold.
            alpha -= 2 * Time.deltaTime;
            if (alpha < 0) { alpha = 0; }
            panelScreen.color = new Color(1, 1, 1, alpha);
            yield return new WaitForEndOfFrame();
        }

		// The exact float comparison holds because 2.5 reaches here only as the literal set for
		// magnitude 7.
		if (_flashTimeLength == 2.5f && PlayerHealth.playerHealth.IsPlayerAlive) 
		{
			Achievements.LivedThroughTheStrongestFlash();
		}

        panelScreen.enabled = false;
    }

    // This one can choose how strong the flash is
    public void StartTheFlash(float _flashTime, float _flashStrength, float _flashSpeed)
    {
        StopAllCoroutines();

        StartCoroutine(StartFlash(_flashTime, _flashStrength, _flashSpeed));
    }

    IEnumerator StartFlash(float _flashTimeLength,float _alphaMagnitude, float _flashSpeed)
    {
        panelScreen.enabled = true;

        float alpha = 0;
        while (alpha < _alphaMagnitude)
        {
            panelScreen.color = new Color(1, 1, 1, alpha);
            yield return new WaitForEndOfFrame();
            // Alpha grows by 1/_flashSpeed per second, so a peak of 0.6 with speed 0.5 is reached
            // in about 0.3 seconds. The last written value stops just short of the peak, so the
            // next line sets it exactly.
            alpha += Time.deltaTime / _flashSpeed;
        }

        panelScreen.color = new Color(1, 1, 1, _alphaMagnitude);

        EndTheFlash(ref _flashTimeLength,ref _alphaMagnitude, ref _flashSpeed);
    }

    void EndTheFlash(ref float _flashTimeLength, ref float _currentAlpha, ref float _flashSpeed)
    {
        StartCoroutine(EndFlash(_flashTimeLength, _currentAlpha, _flashSpeed));
    }

    IEnumerator EndFlash(float _flashTimeLength, float _currentAlpha, float _flashSpeed)
    {
        yield return new WaitForSeconds(_flashTimeLength);
        float alpha = _currentAlpha;

        while (alpha > 0)
        {
            panelScreen.color = new Color(1, 1, 1, alpha);
            yield return new WaitForEndOfFrame();
            // The fall uses the same rate as the rise, so it takes about as long.
            alpha -= (Time.deltaTime / _flashSpeed);
        }

        panelScreen.enabled = false;
    }
}
