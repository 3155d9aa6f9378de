/*
 * Plays a palm tree's particles and a pop sound when the player passes through its trigger. Hits
 * are ignored while the particles are still playing.
 */
using UnityEngine;

public class PalmTreeParticlesCollision : MonoBehaviour
{
    ParticleSystem palmTreeParticles;
    /// <summary>
    /// Static, so it is shared by every tree, and the achievement call happens only on the first
    /// pass through any of them.
    /// </summary>
    static bool planeFlewOnce = false;

    void Awake()
    {
        palmTreeParticles = GetComponent<ParticleSystem>();
    }

    void OnTriggerEnter(Collider obj)
    {
        if (!palmTreeParticles.isPlaying && obj.CompareTag(GameConstants.player))
        {
            if (!planeFlewOnce)
            {
                Achievements.FlewThroughHarmlessTrees();
                planeFlewOnce = true;
            }

            palmTreeParticles.Play();
            GameObjectSounds.gos.PlayBirdFellHitGroundPop();
        }
    }
}
