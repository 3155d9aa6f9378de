/*
 * Plays UI and feedback sound effects through one shared AudioSource. TheButtonSounds is a
 * serializable holder for eight clips assigned in the inspector. ButtonSounds exposes itself
 * through the static bs, so other scripts call ButtonSounds.bs.Play...() directly. Each play
 * method does nothing unless SoundManager.sm reports sound as on and the matching clip is
 * assigned.
 */
using UnityEngine;


/// <summary>
/// Nested in ButtonSounds' inspector so the clips can be set there. Each getter returns its clip,
/// or null when the slot is empty.
/// </summary>
[System.Serializable]
sealed class TheButtonSounds
{
    [SerializeField] AudioClip acceptButtonSound;
    [SerializeField] AudioClip declineButtonSound;
    [SerializeField] AudioClip controlsChangingSound;
    [SerializeField] AudioClip sensitivityChangingSound;
    [SerializeField] AudioClip unmuteButtonSound;
    [SerializeField] AudioClip unpauseSound;
    [SerializeField] AudioClip successButtonSound;
    [SerializeField] AudioClip successSecondTypeButtonSound;

    public AudioClip AcceptButtonSound { get { if (acceptButtonSound != null) { return acceptButtonSound; } else { return null; } } }
    public AudioClip DeclineButtonSound { get { if (declineButtonSound != null) { return declineButtonSound; } else { return null; } } }
    public AudioClip ControlsChangingSound { get { if (controlsChangingSound != null) { return controlsChangingSound; } else { return null; } } }
    public AudioClip SensitivityChangingSound { get { if (sensitivityChangingSound != null) { return sensitivityChangingSound; } else { return null; } } }
    public AudioClip UnmuteButtonSound { get { if (unmuteButtonSound != null) { return unmuteButtonSound; } else { return null; } } }
    public AudioClip UnpauseSound { get { if (unpauseSound != null) { return unpauseSound; } else { return null; } } }
    public AudioClip SuccessButtonSound { get { if (successButtonSound != null) { return successButtonSound; } else { return null; } } }
    public AudioClip SuccessSecondTypeButtonSound { get { if (successSecondTypeButtonSound != null) { return successSecondTypeButtonSound; } else { return null; } } }

}


public class ButtonSounds : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    public static ButtonSounds bs;
    /// <summary>
    /// Taken from this GameObject in Awake, so an AudioSource must sit on the same object.
    /// </summary>
    private AudioSource audioSource;
    [SerializeField] TheButtonSounds buttonSounds = new TheButtonSounds();

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        // Static access point used by other scripts. If more than one ButtonSounds runs Awake, the
        // last one to do so is the one kept.
        bs = this;
        audioSource = GetComponent<AudioSource>();
    }

    //-----------------------------Private Methods--------------------------  
    private bool SoundIsOn()
    {
        return SoundManager.sm.IsSoundOn;
    }

    //-----------------------------Public Methods--------------------------
    public void PlayAcceptButtonSound()
    {
        if (SoundIsOn())
        {
          if (buttonSounds.AcceptButtonSound == null)
            {
                return;
            }
            // PlayOneShot layers the clip over any sound already playing instead of cutting it
            // off, so quick repeated presses can overlap.
            audioSource.PlayOneShot(buttonSounds.AcceptButtonSound, 1.0f);
        } 
    }

    public void PlayDeclinedButtonSound()
    {


        if (SoundIsOn())
        {
            if (buttonSounds.DeclineButtonSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.DeclineButtonSound, 1.0f);
        }
    }

    public void PlayControlsChangingSound()
    {
        if (SoundIsOn())
        {
            if (buttonSounds.ControlsChangingSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.ControlsChangingSound, 1.0f);
        }
    }

    public void PlaySensitivityChangingSound()
    {
        if (SoundIsOn())
        {
            if (buttonSounds.SensitivityChangingSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.SensitivityChangingSound, 1.0f);
        }
    }

    public void PlayUnmuteButtonSound()
    {
        if (SoundIsOn())
        {
            if (buttonSounds.UnmuteButtonSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.UnmuteButtonSound, 1.0f);
        }
    }

    public void PlayUnpauseButtonSound()
    {
        if (SoundIsOn())
        {
            if (buttonSounds.UnpauseSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.UnpauseSound, 1.0f);
        }
    }

    public void PlaySuccessButtonSound()
    {
        if (SoundIsOn())
        {
            if (buttonSounds.SuccessButtonSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.SuccessButtonSound, 1.0f);
        }
    }

    public void PlaySuccessSecondButtonSound()
    {
        if (SoundIsOn())
        {
            if (buttonSounds.SuccessSecondTypeButtonSound == null)
            {
                return;
            }
            audioSource.PlayOneShot(buttonSounds.SuccessSecondTypeButtonSound, 1.0f);
        }
    }
}
