/*
 * Plays one looping ambience clip per level section, with cross-fades. Each Play method, when
 * sound is on and its clip is assigned, starts a fade-out of the current clip and a fade-in of the
 * new one. The two coroutines share isVolumeDoneFadingOut: StopSounds runs first, so the flag is
 * already false when the fade-in waits on it, and the new clip starts only after the old volume
 * reaches zero. The static es field exposes the last-awakened instance to other scripts.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Inspector-assigned clips for the five sections. Each getter returns its clip, or null when none
/// is set, and callers skip playback on null.
/// </summary>
[System.Serializable]
class TheEnvironmentSounds 
{
    [SerializeField]
    AudioClip firstGreenSectionSounds;

    [SerializeField]
    AudioClip snowSectionSounds;

    [SerializeField]
    AudioClip oceanSectionSounds;

    [SerializeField]
    AudioClip rainSectionSounds;

    [SerializeField]
    AudioClip secondGreenSectionSounds;

    public AudioClip FirstGreenSectionSounds
    { get
        {
            if (firstGreenSectionSounds != null)
            {
                return firstGreenSectionSounds;
            }
            return null;
        }
    }

    public AudioClip SnowSectionSounds
    {
        get
        {
            if (snowSectionSounds != null)
            {
                return snowSectionSounds;
            }
            return null;
        }
    }

    public AudioClip OceanSectionSounds
    {
        get
        {
            if (oceanSectionSounds != null)
            {
                return oceanSectionSounds;
            }
            return null;
        }
    }
    public AudioClip RainSectionSounds
    {
        get
        {
            if (rainSectionSounds != null)
            {
                return rainSectionSounds;
            }
            return null;
        }
    }

    public AudioClip SecondGreenSectionSounds
    {
        get
        {
            if (secondGreenSectionSounds != null)
            {
                return secondGreenSectionSounds;
            }
            return null;
        }
    }
}

public class EnviornmentSounds : MonoBehaviour {

	#region Singleton

    /// <summary>
    /// Passed to AudioSource.Play as a zero delay, so the new clip starts at once.
    /// </summary>
    const ulong delayTime = 0;
	public static EnviornmentSounds es;
    AudioSource audioSource;
    AudioClip soundClip;

    bool isVolumeDoneFadingOut = false;

    [SerializeField]
    TheEnvironmentSounds theEnvironmentSounds = new TheEnvironmentSounds();

    void Awake()
	{
		es = this;
        audioSource = GetComponent<AudioSource>();
        // Looping keeps a section's ambience going until the next section's clip replaces it.
        audioSource.loop = true;
    }

    #endregion

    bool SoundIsOn()
    {
        bool value = SoundManager.sm.IsSoundOn;
        return value;
    }

    void StopSounds()
    {
        StartCoroutine(FadeOutVolumeSound());
    }

    IEnumerator FadeOutVolumeSound()
    {
        isVolumeDoneFadingOut = false;

        // 0.02 per fixed step is 50 steps from full volume, about one second at the default 0.02 s
        // physics step; a quieter clip fades from its own level.
        float increment = .02f;
        float volumeLevelFade = audioSource.volume;

        // Volume is written before each decrease, so the last written value is still above zero;
        // the lines after the loop force it to zero and stop the clip.
        while (volumeLevelFade > 0)
        {
            audioSource.volume = volumeLevelFade;
            volumeLevelFade -= increment;
            yield return new WaitForFixedUpdate();
        }

        audioSource.volume = 0;
        audioSource.Stop();

        isVolumeDoneFadingOut = true;
    }

    IEnumerator FadeInVolumeSound(AudioClip soundClip , float _volumeLevel = 1, float _volumeIncrementor = .02f)
    {
        // This allows us to wait until the FadeOutVolume IEnumerator is done.
        yield return null;
        yield return new WaitUntil(() => isVolumeDoneFadingOut == true);

        float volumeLevelFade = 0;
        float maxVolumeLevel = _volumeLevel;
        float decrement = _volumeIncrementor;

        audioSource.clip = soundClip;
        audioSource.Play(delayTime);

        // With the defaults the volume climbs 0, 0.02, 0.04 and so on, one fixed step each, and
        // the line after the loop snaps it to the target; a target of 0.5 takes 25 steps.
        while (volumeLevelFade < maxVolumeLevel)
        {
            audioSource.volume = volumeLevelFade;
            volumeLevelFade += decrement;
            yield return new WaitForFixedUpdate();
        }

        audioSource.volume = maxVolumeLevel;
    }

    public void StopAndOverrideEnvironmentSounds()
    {
        if (SoundIsOn())
        {
            // Cancelling all coroutines first drops any fade-in still waiting on the flag, so it
            // cannot restart a clip after this fade-out.
            StopAllCoroutines();
            StopSounds();
        }
    }

    public void PlayFirstGreenAreaSectionSounds()
    {
        if (SoundIsOn())
        {
            // soundClip is a field shared by all Play methods; the fade-in coroutine receives the
            // clip as its own argument.
            soundClip = theEnvironmentSounds.FirstGreenSectionSounds;
            if (soundClip == null)
            {
                return;
            }

            StopSounds();
            StartCoroutine(FadeInVolumeSound(soundClip));
        }
    }

    public void PlaySnowSectionSounds()
    {
        if (SoundIsOn())
        {
            soundClip = theEnvironmentSounds.SnowSectionSounds;
            if (soundClip == null)
            {
                return;
            }

            StopSounds();
            StartCoroutine(FadeInVolumeSound(soundClip));
        }
    }
    public void PlayOceanSectionSounds()
    {
        if (SoundIsOn())
        {
            soundClip = theEnvironmentSounds.OceanSectionSounds;
            if (soundClip == null)
            {
                return;
            }

            StopSounds();
            // The second argument fills _volumeLevel, so the ocean clip ends at volume 0.02: the
            // first step writes 0, the next check finds 0.02, and the loop ends.
            StartCoroutine(FadeInVolumeSound(soundClip, .02f));
        }
    }
    public void PlayRainSectionSounds()
    {
        if (SoundIsOn())
        {
            soundClip = theEnvironmentSounds.RainSectionSounds;
            if (soundClip == null)
            {
                return;
            }
            float volumeLvl = .5f;


            StopSounds();
            StartCoroutine(FadeInVolumeSound(soundClip, volumeLvl));
        }
    }
    public void PlaySecondGreenSectionSounds()
    {
        if (SoundIsOn())
        { 
            soundClip = theEnvironmentSounds.SecondGreenSectionSounds;
            if (soundClip == null)
            {
                return;
            }

            StopSounds();
            StartCoroutine(FadeInVolumeSound(soundClip));
        }
    }
}
