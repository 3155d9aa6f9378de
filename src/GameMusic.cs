using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the music clips set in the inspector. Each getter returns null when no clip is assigned,
/// and callers skip playback in that case.
/// </summary>
[System.Serializable] internal sealed class TheGameMusic
{
    [SerializeField] AudioClip tutorialMusic;

    [SerializeField] AudioClip mainMenuMusic;

    [SerializeField] AudioClip beginningSectionMusic;

    [SerializeField] AudioClip snowSectionMusic;

    [SerializeField] AudioClip cardinalSectionMusic;

    [SerializeField] AudioClip pirateShipSectionMusic;

    [SerializeField] AudioClip whaleSectionMusic;

    [SerializeField] AudioClip mallardSectionMusic;

    [SerializeField] AudioClip gameOverMusic;

    public AudioClip TutorialMusic
    {
        get
        {
            if (tutorialMusic != null)
            {
                return tutorialMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip MainMenuMusic
    {
        get
        {
            if (mainMenuMusic != null)
            {
                return mainMenuMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip BeginningSectionMusic
    {
        get
        {
            if (beginningSectionMusic != null)
            {
                return beginningSectionMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip SnowSectionMusic
    {
        get
        {
            if (snowSectionMusic != null)
            {
                return snowSectionMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip CardinalSectionMusic
    {
        get
        {
            if (cardinalSectionMusic != null)
            {
                return cardinalSectionMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip PirateShipSectionMusic
    {
        get
        {
            if (pirateShipSectionMusic != null)
            {
                return pirateShipSectionMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip WhaleSectionMusic
    {
        get
        {
            if (whaleSectionMusic != null)
            {
                return whaleSectionMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip MallardSectionMusic
    {
        get
        {
            if (mallardSectionMusic != null)
            {
                return mallardSectionMusic;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip GameOverMusic
    {
        get
        {
            if (gameOverMusic != null)
            {
                return gameOverMusic;
            }
            else
            {
                return null;
            }
        }
    }

}

/// <summary>
/// Plays one looping music track at a time on this object's AudioSource, fading between tracks.
/// Nothing happens while sound is switched off in SoundManager.
/// </summary>
public class GameMusic : MonoBehaviour
{
    public static GameMusic gm;

    AudioSource audioSource;

    AudioClip soundClip;

    /// <summary>
    /// Fade-ins wait on this flag, so a new track only starts once the previous fade-out has
    /// finished. It stays false until the first fade-out completes, so a fade-in waits for a stop
    /// call first.
    /// </summary>
    bool isVolumeDoneFadingOut = false;

    [SerializeField] TheGameMusic theGameMusic = new TheGameMusic();

    void Awake ()
    {
        gm = this;

        audioSource = GetComponent<AudioSource>();

        // Music is set to loop here, so every track repeats until it is stopped.
        audioSource.loop = true;
    }

    bool SoundIsOn ()
    {
        bool getSoundStatus = false;

        getSoundStatus = SoundManager.sm.IsSoundOn;

        return (getSoundStatus);
    }

    void StopSounds ()
    {
        StartCoroutine(FadeOutVolumeSound());
    }

    void StopSoundsImmediately ()
    {
        // A step of 1 takes the volume from 1 to 0 in a single fixed update.
        float decrementVolume = 1f;

        StartCoroutine(FadeOutVolumeSound(decrementVolume));
    }

    /// <summary>
    /// The fade always starts from full volume, whatever the current volume is. With the default
    /// step of 0.02 it takes about 50 fixed updates.
    /// </summary>
    IEnumerator FadeOutVolumeSound (float _decrementVolumeRate = 0.02f)
    {
        isVolumeDoneFadingOut = false;

        float volumeLevelFade = 1f;

        while (volumeLevelFade > 0)
        {
            audioSource.volume = volumeLevelFade;

            volumeLevelFade -= _decrementVolumeRate;

            // Steps once per physics tick, so the fade length follows the fixed timestep and
            // Time.timeScale.
            yield return new WaitForFixedUpdate();
        }

        audioSource.volume = 0;

        audioSource.Stop();

        isVolumeDoneFadingOut = true;
    }

    IEnumerator FadeInVolumeSound (AudioClip soundClip ,  float volumeIncrementor = 0.02f, float delayTime = 0f)
    {
        // Skips one frame so a fade-out started in the same call can reset the flag to false
        // before it is checked.
        yield return null;

        yield return new WaitUntil(() => isVolumeDoneFadingOut == true);

        float volumeLevelFade = 0f;

        // The clip is assigned before the delay, but playback only starts after it.
        audioSource.clip = soundClip;

        // Wait delay seconds
        yield return new WaitForSeconds(delayTime);

        audioSource.Play();

        // A step of 1 jumps straight to full volume; 0.005 takes about 200 fixed updates.
        while (volumeLevelFade < 1f)
        {
            audioSource.volume = volumeLevelFade;

            volumeLevelFade += volumeIncrementor;

            yield return new WaitForFixedUpdate();
        }

        audioSource.volume = 1f;
    }

    /// <summary>
    /// Stopping all coroutines cancels any fade-in still in progress before the new fade-out
    /// starts.
    /// </summary>
    public void OverrideAndStopMusic ()
    {
        // Check to see if sound is on
        if (SoundIsOn() == true)
        {
            // Stop coroutines
            StopAllCoroutines();

            // Stop music that is playing
            StopSounds();
        }
    }

    public void OverrideAndStopMusicAbruptly ()
    {
        // Check to see if sound is on
        if (SoundIsOn() == true)
        {
            // Stop coroutines
            StopAllCoroutines();

            // Stop music that is playing
            StopSoundsImmediately();
        }
    }

    public void PlayTutorialMusic ()
    {
        // Check to see if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.TutorialMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            // Unlike the main menu, this stops other coroutines first, so an old fade-in cannot
            // restart afterwards.
            StartCoroutine(FadeInVolumeSound (soundClip, 1f, 0f)); 
        }
    }

    public void PlayMainMenuMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        { 
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.MainMenuMusic;

            if (soundClip == null)
            {
                return;
            }

            // Stop abruptly any other sound clip playing
            StopSoundsImmediately();

            StartCoroutine(FadeInVolumeSound (soundClip, 0.02f, 0f));
        }
    }


    public void PlayBeginningSectionMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.BeginningSectionMusic;

            if (soundClip == null)
            {
                return;
            }

            // Stop abruptly any other sound clip playing
            OverrideAndStopMusicAbruptly();

            // Waits one second after the abrupt stop before starting this track at full volume.
            StartCoroutine(FadeInVolumeSound (soundClip, 1f, 1f));
        }
    }

    public void PlaySnowSectionMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.SnowSectionMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            StartCoroutine(FadeInVolumeSound (soundClip, 0.05f, 0f));
        }
    }

    public void PlayCardinalSectionMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.CardinalSectionMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            StartCoroutine(FadeInVolumeSound (soundClip, 0.05f, 0f));
        }
    }

    public void PlayPirateShipSectionMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.PirateShipSectionMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            // This is the slowest fade-in here, starting after 1.5 seconds.
            StartCoroutine(FadeInVolumeSound (soundClip, 0.005f, 1.5f));
        }
    }

    public void PlayWhaleSectionMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.WhaleSectionMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            StartCoroutine(FadeInVolumeSound (soundClip, 0.02f, 0.5f));
        }
    }

    public void PlayMallardSectionMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.MallardSectionMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            StartCoroutine(FadeInVolumeSound (soundClip, 0.01f, 0.5f));
        }
    }

    public void PlayGameOverMusic ()
    {
        // Check if sound is on
        if (SoundIsOn() == true)
        {
            // Check to see if there is a clip assigned to play
            soundClip = theGameMusic.GameOverMusic;

            if (soundClip == null)
            {
                return;
            }

            // Fade out any other sound clip playing
            OverrideAndStopMusic();

            StartCoroutine(FadeInVolumeSound (soundClip, 1f, 0f));
        }
    }

}
