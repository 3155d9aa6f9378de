/*
 * Plays and stops the snow particle system on this object, which is cached in Awake.
 */
using UnityEngine;

public class SnowParticles : MonoBehaviour
{
    private ParticleSystem theSnowParticles;

    private void Awake()
    {
        theSnowParticles = GetComponent<ParticleSystem>();
    }

    public void PlaySnowParticles()
    {
        theSnowParticles.Play();
    }

    public void StopSnowParticles()
    {
        theSnowParticles.Stop();
    }
}
