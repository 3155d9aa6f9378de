/*
 * Sets this object's Text label to match the sound setting: "Mute" while sound is on and "Muted!"
 * while it is off. It checks on enable, and the two public setters let other code change the label
 * directly. OnEnable does nothing while SoundManager.sm is null, and the setters do nothing
 * without a Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteButtonText : MonoBehaviour
{
    void OnEnable()
    {
        if (SoundManager.sm != null)
        {
            if (SoundManager.sm.IsSoundOn)
            {
                SetTextToMute();
            }
            else if (!SoundManager.sm.IsSoundOn)
            {
                SetTextToMuted();
            }
        }
    }

    public void SetTextToMute()
    {
        Text muteButtonText = GetComponent<Text>();

        if (muteButtonText != null)
        {
            muteButtonText.text = "Mute";
        }
    }

    public void SetTextToMuted()
    {
        Text muteButtonText = GetComponent<Text>();

        if (muteButtonText != null)
        {
            muteButtonText.text = "Muted!";
        }
    }
}
