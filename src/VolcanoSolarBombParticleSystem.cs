/*
 * A one-shot explosion effect that VolcanoSolarBomb activates at the bomb's final position.
 * Enabling it plays its sound at a random pitch from 0.85 to 1.05 when sound is on, and disabling
 * it stops the sound.
 */
using UnityEngine;

public class VolcanoSolarBombParticleSystem : MonoBehaviour
{
    private AudioSource audioSource;



    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }



    public void TurnOnBombParticles(Vector3 objPosition)
    {
        gameObject.SetActive(true);
        transform.position = objPosition;
    }



    private void OnEnable()
    {
        if (SoundManager.sm.IsSoundOn)
        {
            audioSource.pitch = Random.Range(0.85f, 1.05f);
            audioSource.Play();
        }
    }



    private void OnDisable()
    {
        if (SoundManager.sm.IsSoundOn)
        {
            audioSource.Stop();
        }
    }
}
