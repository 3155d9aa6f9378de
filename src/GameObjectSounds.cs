/*
 * Plays one-shot sound effects through a single AudioSource, with the clips assigned in the Unity
 * inspector through a serializable holder class. Each public Play method checks the shared sound
 * setting through SoundManager.sm and returns early when its clip is unassigned. It then picks a
 * random pitch within that effect's range and calls PlayOneShot. Other code reaches the component
 * through the static gos field, which Awake sets. The pitch stays at the last value chosen until
 * the next Play call sets it again.
 */
using UnityEngine;

/// <summary>
/// Holds the clip references for the inspector. Each getter returns its field, or null when nothing
/// is assigned.
/// </summary>
[System.Serializable] internal class TheGameObjectSounds
{
    [SerializeField] AudioClip clocksimityBombPopup;

    [SerializeField] AudioClip pirateShipFiringCannon;

    [SerializeField] AudioClip whalePopOutOfWater;

    [SerializeField] AudioClip birdFellAndHitGroundPop;

    [SerializeField] AudioClip windmillCollisionHit;

    public AudioClip ClocksimityBombPopup
    {
        get
        {
            if (clocksimityBombPopup != null)
            {
                return clocksimityBombPopup;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip PirateShipFiringCannnon
    {
        get
        {
            if (pirateShipFiringCannon != null)
            {
                return pirateShipFiringCannon;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip WhalePopOutOfWater
    {
        get
        {
            if (whalePopOutOfWater != null)
            {
                return whalePopOutOfWater;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip BirdFellAndHitGroundPop
    {
        get
        {
            if (birdFellAndHitGroundPop != null)
            {
                return birdFellAndHitGroundPop;
            }
            else
            {
                return null;
            }
        }
    }

    public AudioClip WindmillCollisionHit
    {
        get
        {
            if (windmillCollisionHit != null)
            {
                return windmillCollisionHit;
            }
            else
            {
                return null;
            }
        }
    }
}

public class GameObjectSounds : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake. If several instances exist, callers reach whichever one woke
    /// last.
    /// </summary>
    public static GameObjectSounds gos;

    AudioSource audioSource;

    [SerializeField] TheGameObjectSounds theGameObjectSounds = new TheGameObjectSounds();

    void Awake ()
    {
        gos = this;

        // Every Play method plays through this AudioSource, taken from the same GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    void NormalizePitch ()
    {
        audioSource.pitch = 1f;
    }

    /// <summary>
    /// Random.Range with float bounds returns a value between _min and _max inclusive. For example,
    /// 0.85 to 1.15 varies the pitch by up to 15% either side of normal.
    /// </summary>
    void ChangePitch (float _min, float _max)
    {
        audioSource.pitch = Random.Range(_min, _max);
    }

    /// <summary>
    /// Reads the shared setting on each call, so toggling sound takes effect on the next effect
    /// played.
    /// </summary>
    bool SoundIsOn ()
    {
        return (SoundManager.sm.IsSoundOn);
    }

    /// <summary>
    /// Exits without changing the pitch when sound is off or no clip is assigned.
    /// </summary>
    public void PlayClocksimityBombPopup ()
    {
        if (SoundIsOn() == true)
        {
            if (theGameObjectSounds.ClocksimityBombPopup == null)
            {
                return;
            }

            // A pitch near 2 plays the clip about an octave higher and at roughly twice the speed.
            ChangePitch(1.9f, 2.11f);

            audioSource.PlayOneShot(theGameObjectSounds.ClocksimityBombPopup);
        }
    }

    public void PlayPirateShipFiringCannon ()
    {
        if (SoundIsOn() == true)
        {
            if (theGameObjectSounds.PirateShipFiringCannnon == null)
            {
                return;
            }

            // A wide range, up to 15% either way, makes repeated cannon shots sound different from
            // each other.
            ChangePitch(0.85f, 1.15f);

            audioSource.PlayOneShot(theGameObjectSounds.PirateShipFiringCannnon);
        }
    }

    public void PlayWhalePopOutOfWater ()
    {
        if (SoundIsOn() == true)
        {
            if (theGameObjectSounds.WhalePopOutOfWater == null)
            {
                return;
            }

            // A narrow 5% range keeps this effect close to its recorded sound.
            ChangePitch(0.95f, 1.05f);

            audioSource.PlayOneShot(theGameObjectSounds.WhalePopOutOfWater);
        }
    }

    public void PlayBirdFellHitGroundPop ()
    {
        if (SoundIsOn() == true)
        {
            if (theGameObjectSounds.BirdFellAndHitGroundPop == null)
            {
                return;
            }

            ChangePitch(0.95f, 1.05f);

            audioSource.PlayOneShot(theGameObjectSounds.BirdFellAndHitGroundPop);
        }
    }

    public void PlayWindmillCollisionHit ()
    {
        if (SoundIsOn() == true)
        {
            if (theGameObjectSounds.WindmillCollisionHit == null)
            {
                return;
            }

            // Uses the same wide range as the cannon, so repeated hits vary noticeably.
            ChangePitch(0.85f, 1.15f);

            audioSource.PlayOneShot(theGameObjectSounds.WindmillCollisionHit);
        }
    }
}
