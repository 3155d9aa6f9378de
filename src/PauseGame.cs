/*
 * Pauses and resumes play from one button. Pause(true) saves the time scale, freezes time, mutes
 * sound if it is on, hands screen sleep back to the system setting and starts flashing the button.
 * Any call while paused shows the countdown object instead, waits until PauseCountdown clears
 * ShowingPauseCountdown, then restores time, sound and the button colour. The flashing and the
 * wait are frame-driven coroutines, since they must run while the time scale is 0.
 */
using System.Collections; // needed for coroutines
using UnityEngine;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour
{
    [SerializeField] GameObject pauseCountdownObject;

    bool pressed = false;
    bool showingPauseCountdown = false;
    float currentTimeScale = 0f;

    public bool ShowingPauseCountdown
    {
        set { showingPauseCountdown = value; }
    }

    public void Pause(bool pause)
    {
        // Once paused, every call takes the resume path, whatever is passed.
        if (pressed)
        {
            pause = false;
        }

        if (pause)
        {
            PauseTheGame();
        } 
        else if (!pause)
        {  
            StartCoroutine(ShowUnpauseCountdown());
        }

        GameFunctions.ForceGarbageCollection();
    }

    void PauseTheGame()
    {
        pressed = true;
        currentTimeScale = Time.timeScale;
        GameManager.gm.PlayerPaused = pressed;
        StartCoroutine(FlashPauseButton());
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        if (SoundManager.sm.IsSoundOn)
        {
            SoundManager.sm.MuteSoundDuringPause(pressed);
        }

        Time.timeScale = 0f;
    }

    IEnumerator ShowUnpauseCountdown()
    {     
        // Activating the object runs PauseCountdown's OnEnable at once. Its coroutine sets the
        // flag before its first yield, so the loop below sees the flag as true.
        pauseCountdownObject.SetActive(true);
        StopCoroutine(FlashPauseButton());

        while (showingPauseCountdown)
        {
            yield return null;
        }

        pauseCountdownObject.SetActive(false);
        UnpauseTheGame();
    }

    void UnpauseTheGame()
    {
        Image pauseButtonImage = GetComponent<Image>();

        pressed = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        GameManager.gm.PlayerPaused = pressed;
        Time.timeScale = currentTimeScale;

        if (SoundManager.sm.IsSoundOn)
        {
            SoundManager.sm.MuteSoundDuringPause(pressed);
        }

        // Ends the endless FlashPauseButton loop, which is why the colour is set back to blue
        // afterwards.
        StopAllCoroutines();
        Color32 blueish = new Color32(96, 123, 255, 255);
        pauseButtonImage.color =  blueish;
    }

    IEnumerator FlashPauseButton()
    {
        Image pauseButtonImage = GetComponent<Image>();
 
        Color32 unpausedBlueishColor = new Color32(96, 123, 255, 255);
        Color32 pausedPinkishColor = new Color32(255, 105, 105, 255);

        bool flipColor = true;
        ushort countdown = 0;

        while (true)
        {
            if (countdown == 0)
            {
                if (flipColor)
                {
                    pauseButtonImage.color = pausedPinkishColor;
                    flipColor = false;
                    // Each colour stays for 50 frames before it flips.
                    countdown = 50;
                }
                else if (!flipColor)
                {
                    pauseButtonImage.color = unpausedBlueishColor;
                    flipColor = true;
                    countdown = 50;
                }
            }

            countdown--;
            yield return null;
        }
    }
}
