/*
 * Shows 3, 2, 1, Go! on this Text, each for 60 frames, while telling the PauseGame found under its
 * parent to wait. It then clears that flag and plays the timer sound through LevelTransitionSounds
 * if sound is on.
 */
using System.Collections; // needed for coroutines
using UnityEngine;
using UnityEngine.UI;

public class PauseCountdown : MonoBehaviour {

    void OnEnable() {
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown() {
        PauseGame pauseGame = transform.parent.GetComponentInChildren<PauseGame>();
        pauseGame.ShowingPauseCountdown = true;

        Text countdownText = GetComponent<Text>();
        string[] countdownStrings = {"3", "2", "1", "Go!"};

        ushort countdown = 0;
        byte index = 0;

        // Counts frames, not seconds, because time scale is 0 while paused and yield null still
        // resumes every frame. The four labels take 240 frames, about 4 seconds at 60 fps.
        while (true) {
            if (countdown == 0) {
                if (index == countdownStrings.Length) {
                    break;
                }

                countdownText.text = countdownStrings[index];
                index++;
                countdown = 60;
            }

            countdown--;
            yield return null;
       }

  
        pauseGame.ShowingPauseCountdown = false;

        if (SoundManager.sm.IsSoundOn)
        {
            LevelTransitionSounds.lts.PlayerStartGameTimerSound();
        }
    }

    void OnDisable() {
        StopCoroutine(Countdown());
    }
}
