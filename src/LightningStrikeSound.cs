/*
 * Plays the strike clip once through this object's AudioSource, but only while SoundManager
 * reports sound on. The volume comes from the distance band that LightningPositionAndScale passes
 * on each strike, and the pitch is random.
 */
using UnityEngine;

public class LightningStrikeSound : MonoBehaviour
{
    [SerializeField] AudioClip lightningStrikeClip;

    AudioSource audioSource;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayLightningStrikeSound(byte _distanceToPlayerValue)
    {
        if (SoundManager.sm.IsSoundOn)
        {
            // means that there was no sound clip that was chosen.
            if (lightningStrikeClip == null)
            {
                return;
            }

            float volumeAdjustmentForDistanceOfLightningToPlayer =
                ChangeVolumeDependingOnDistanceOfLightningToPlayer(_distanceToPlayerValue);

            // Set before PlayOneShot so this strike uses it; each strike gets a new pitch between
            // 0.85 and 1.15.
            ChangePitch(0.85f, 1.15f);

            audioSource.PlayOneShot(lightningStrikeClip, volumeAdjustmentForDistanceOfLightningToPlayer);
        }
    }

    void ChangePitch(float _min, float _max)
    {
        audioSource.pitch = Random.Range(_min, _max);
    }

    /// <summary>
    /// Closer bands play louder: band 0 is full volume and band 5 is 0.35. Any value outside 0 to 5
    /// falls back to full volume.
    /// </summary>
    float ChangeVolumeDependingOnDistanceOfLightningToPlayer(byte _distanceToPlayerValue)
    {
        float volumeInt;

        switch(_distanceToPlayerValue)
        {
            case 0:
                volumeInt = 1f;
                break;
            case 1:
                volumeInt = 0.85f;
                break;
            case 2:
                volumeInt = 0.75f;
                break;
            case 3:
                volumeInt = 0.65f;
                break;
            case 4:
                volumeInt = 0.55f;
                break;
            case 5:
                volumeInt = 0.35f;
                break;
            default:
                volumeInt = 1f;
                break;
        }

        return volumeInt;
    }
}
