/*
 * Runs the rain particle system on this object. PlayRainParticles starts the system and two
 * coroutines: one raises the emission rate in steps, and the other swings the particles' sideways
 * (x) velocity from side to side while the system plays. StopRainParticles halts the system and
 * both coroutines. Neither coroutine restores the values it last wrote. Awake must run before
 * either public method is called, because it caches the system.
 */
using System.Collections;
using UnityEngine;

public class RainParticles : MonoBehaviour
{
    private ParticleSystem rainParticles;

    private void Awake()
    {
        rainParticles = GetComponent<ParticleSystem>();
    }

    public void PlayRainParticles()
    {
        rainParticles.Play();
        StartCoroutine(IncreaseRainParticlesRoutine());
        StartCoroutine(SwayRainAround());
    }

    public void StopRainParticles()
    {
        rainParticles.Stop();
        // Ends the ramp and the sway together and leaves the rate and x velocity at their last
        // values. A later PlayRainParticles sets the rate to 10 on its first step, while the sway
        // carries on from the x value that was left.
        StopAllCoroutines();
    }

    private IEnumerator IncreaseRainParticlesRoutine()
    {
        ParticleSystem.MinMaxCurve emissionRate = rainParticles.emission.rate;
        ParticleSystem.EmissionModule rainEmission = rainParticles.emission;
        float emissionRateIncrementor = 10.0f;

        // The rate runs 10, 25, 40 … 400, which is 27 steps 1.25 s apart. It reaches 400 after
        // 32.5 s and then stays there.
        while (emissionRateIncrementor <= 400.0f)
        {
            emissionRate.constantMin = emissionRateIncrementor;
            emissionRate.constantMax = emissionRateIncrementor;
            // The curve is a copy, so edits only reach the system once it is assigned back through
            // the module.
            rainEmission.rate = emissionRate;
            yield return new WaitForSeconds(1.25f);
            emissionRateIncrementor += 15.0f;
        }
    }

    private IEnumerator SwayRainAround()
    {
        ParticleSystem.VelocityOverLifetimeModule rainVelocityDirection = rainParticles.velocityOverLifetime;
        ParticleSystem.MinMaxCurve rainSwayRate = rainParticles.velocityOverLifetime.x;

        yield return new WaitForSeconds(Random.Range(6.0f, 8.0f));

        float rainParticleVelocityDirection = 0.0f;
        float incrementor = 0.5f;
        float velocityDirection = 0.0f;

        while (rainParticles.isPlaying)
        {
            // Each swing starts from the x value the last one left, so the rain turns smoothly
            // instead of jumping.
            rainParticleVelocityDirection = rainParticles.velocityOverLifetime.x.constantMax;

            // A positive x swings toward a negative target between -35 and -50. For example, going
            // from 40 to -40 at -0.5 a step takes 161 physics steps.
            if (rainParticleVelocityDirection > 0.0f)
            {
                velocityDirection = -1.0f * Random.Range(35.0f, 50.0f);
                incrementor = -1.0f * Random.Range(0.25f, 0.8f);
                float directionIncrementor = rainParticles.velocityOverLifetime.x.constantMax;

                while (directionIncrementor >= velocityDirection)
                {
                    // Stopping the system cuts the swing short, and the outer loop then ends after
                    // its pause.
                    if (!rainParticles.isPlaying)
                    {
                        break;
                    }

                    rainSwayRate.constantMax = directionIncrementor;
                    rainSwayRate.constantMin = directionIncrementor;
                    rainVelocityDirection.x = rainSwayRate;
                    yield return new WaitForFixedUpdate();
                    directionIncrementor += incrementor;
                }
            }
            else if (rainParticleVelocityDirection <= 0.0f)
            {
                // Zero counts as this side, so an x velocity of exactly 0 swings toward a target
                // of +35 to +60.
                velocityDirection = Random.Range(35.0f, 60.0f);
                incrementor = Random.Range(0.25f, 1.0f);
                float directionIncrementor = rainParticles.velocityOverLifetime.x.constantMax;

                while (directionIncrementor <= velocityDirection)
                {
                    if (!rainParticles.isPlaying)
                    {
                        break;
                    }

                    rainSwayRate.constantMax = directionIncrementor;
                    rainSwayRate.constantMin = directionIncrementor;
                    rainVelocityDirection.x = rainSwayRate;
                    yield return new WaitForFixedUpdate();
                    directionIncrementor += incrementor;
                }
            }

            yield return new WaitForSeconds(Random.Range(2.0f, 5.0f));
        }

        yield return null;
    }
}
