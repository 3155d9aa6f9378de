/*
 * Keeps a global mute state in AudioListener.volume, reachable through the static sm. It loads the
 * state from the PlayerPrefs key soundSetting in Awake, defaulting to 1 (on), and writes it back
 * when options close and on destroy. Pausing uses AudioListener.pause instead, so it never changes
 * the saved setting.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public static SoundManager sm;
    private bool isSoundOn;
    [SerializeField] private MuteButtonText muteButtonText;

    public bool IsSoundOn {
        get { return isSoundOn; }
    }

    private void Awake() {
        sm = this;

        int soundSetting = PlayerPrefs.GetInt("soundSetting", 1);
        // A stored value other than 0 or 1 matches neither branch, which leaves isSoundOn false
        // and the volume unchanged.
        if (soundSetting == 1) {
            TurnVolumeOn();
        } else if (soundSetting == 0) {
            TurnVolumeOff();
        }
    }

    private void TurnVolumeOn() {
        isSoundOn = true;
        AudioListener.volume = 1f;
    }

    private void TurnVolumeOff() {
        isSoundOn = false;
        AudioListener.volume = 0f;
    }

    public void MuteSoundDuringPause(bool state) {
        AudioListener.pause = state;
    }

    public void MuteButton() {
        if (isSoundOn) {
            TurnVolumeOff();
            if (muteButtonText != null) {
                muteButtonText.SetTextToMuted();
            }
        } else if (!isSoundOn) {
            TurnVolumeOn();
            if (muteButtonText != null) {
                muteButtonText.SetTextToMute();
            }
            // Played only when unmuting, after the volume is already back at 1.
            ButtonSounds.bs.PlayUnmuteButtonSound();
        }
    }

    public void SaveSoundSetting() {
        if (isSoundOn) {
            PlayerPrefs.SetInt("soundSetting", 1);
        } else if (!isSoundOn) {
            PlayerPrefs.SetInt("soundSetting", 0);
        }
    }

    private void OnDestroy() {
        SaveSoundSetting();
    }
}
