/*
 * Runs one bomb launch each time the object is enabled: a popup sound, then a coroutine that spins
 * and lifts the bomb from a fixed local start, slowing it until it stops rising. At that point it
 * measures how far the player is and shakes the camera and flashes the screen according to
 * distance bands. It then moves the bomb particle system to the bomb's spot, restores the bomb's
 * scale and deactivates itself, which ends the cycle until the next enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VolcanoSolarBomb : MonoBehaviour
{
     
    [SerializeField] private GameObject bombParticles;
    [SerializeField] private VolcanoSolarBombParticleSystem bombParticleSystem;
    private FlashTheScreen flashScreen;



    private void Awake()
    {
        if (bombParticleSystem == null)
        {
            bombParticleSystem = FindObjectOfType<VolcanoSolarBombParticleSystem>();
        }

        // Can be null if no FlashTheScreen is in the scene. MagnitudeToFlashPlayer checks for that
        // before flashing, but the camera shake still runs.
        flashScreen = FindObjectOfType<FlashTheScreen>();
    }



    private void OnEnable()
    {
        GameObjectSounds.gos.PlayClocksimityBombPopup();

        StartCoroutine(ThrowUpBombAndGetDistanceToPlayer());
    }
      


    private IEnumerator ThrowUpBombAndGetDistanceToPlayer()
    {
        Transform theBomb = GetComponent<Transform>();

        if (theBomb != null)
        {
            // The start position is reset on every launch because the same object is reused.
            theBomb.localPosition = new Vector3(0f, 18f, 0f);
        }

        float rotationSpeed = Random.Range(120f, 151f);
        float upSpeed = 50f;
        float randomRotation = GetRandomRotation();
        // The two positions start different so the loop body runs at least once.
        Vector3 currentPosition = new Vector3(1f, 1f, 1f);
        Vector3 previousPosition = new Vector3(0f, 0f, 0f);

        // Ends when a tick leaves the position unchanged, which happens once upSpeed has dropped
        // to 0.
        while (previousPosition != currentPosition)
        {
            theBomb.Rotate(randomRotation * rotationSpeed * Time.deltaTime,
                randomRotation * rotationSpeed * Time.deltaTime,
                0f, Space.Self);
            previousPosition = theBomb.position;

            theBomb.Translate(new Vector3(0f, 1f, 0f) * Time.deltaTime * upSpeed, Space.World);
            currentPosition = theBomb.position;

            // Scale grows by 3 per second until x exceeds 20, so it can overshoot 20 by one tick's
            // growth.
            if (theBomb.localScale.x <= 20f)
            {
                theBomb.localScale += new Vector3(1f, 1f, 1f) * Time.deltaTime * 3f;
            }

            // Together these take 1 off upSpeed per tick. Starting from 50, the bomb rises for 50
            // ticks, and the 51st moves it by zero and ends the loop.
            upSpeed -= 0.25f;
            upSpeed -= 0.25f;
            upSpeed -= 0.25f;
            upSpeed -= 0.25f;

            if (upSpeed < 0f)
            {
                upSpeed = 0f;
            }

            yield return new WaitForFixedUpdate();
        }

        float distanceOfPlayerToBomb = GetDistanceToPlayer();
        MagnitudeToFlashPlayer(ref distanceOfPlayerToBomb);

        bombParticleSystem.TurnOnBombParticles(theBomb.position);

        // Scale is put back to 1 before deactivating, so the next launch grows from the start
        // size.
        theBomb.localScale = new Vector3(1f, 1f, 1f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns 70 when no collider tagged as the player is within 80 units. That value lands in the
    /// last band of MagnitudeToFlashPlayer, which gives the weakest shake and no colour flash.
    /// </summary>
    private float GetDistanceToPlayer()
    {
        float tempDistance = 70f;
        Vector3 bombPosition = transform.position;
        Collider[] colliders = Physics.OverlapSphere(bombPosition, 80f);
        int numColliders = colliders.Length;

        for (byte k = 0; k < numColliders; k++)
        {
            if (colliders[k].CompareTag(GameConstants.player))
            {
                tempDistance = Vector3.Distance(colliders[k].transform.position, bombPosition);

                return tempDistance;
            }
        }

        return tempDistance;
    }

    /// <summary>
    /// Sorts the distance into bands: the nearer the player, the higher the flash colour index and
    /// the larger the shake magnitude. Example: 40 units falls in (38, 42], giving colour 3 and a
    /// 0.35 s shake of magnitude 3.5. Beyond 60, or at the 70 default, the 99 marker skips
    /// FlashPlayerScreen and calls StartTheFlash instead.
    /// </summary>
    private void MagnitudeToFlashPlayer(ref float distanceToTheBomb)
    {
        byte _flashColorChosen = 0;

        if (distanceToTheBomb >= 0f && distanceToTheBomb <= 32f)
        {
            byte flashColor = 7;
            float shakeTime = 0.2f;
            float magnitude = 5f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 32f && distanceToTheBomb <= 33f)
        {
            byte flashColor = 6;
            float shakeTime = 0.2f;
            float magnitude = 5f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 33f && distanceToTheBomb <= 34f)
        {
            byte flashColor = 5;
            float shakeTime = 0.45f;
            float magnitude = 4.5f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 34f && distanceToTheBomb <= 38f)
        {
            byte flashColor = 4;
            float shakeTime = 0.4f;
            float magnitude = 4f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 38f && distanceToTheBomb <= 42f)
        {
            byte flashColor = 3;
            float shakeTime = 0.35f;
            float magnitude = 3.5f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 42f && distanceToTheBomb <= 48f)
        {
            byte flashColor = 2;
            float shakeTime = 0.3f;
            float magnitude = 3f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 48f && distanceToTheBomb <= 52f)
        {
            byte flashColor = 1;
            float shakeTime = 0.275f;
            float magnitude = 2.75f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else if (distanceToTheBomb > 52f && distanceToTheBomb <= 60f)
        {
            byte flashColor = 0;
            float shakeTime = 0.25f;
            float magnitude = 2.5f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }
        else
        {
            byte flashColor = 99;
            float shakeTime = 0.2f;
            float magnitude = 2f;

            _flashColorChosen = flashColor;
            CameraShake.cs.MakeCameraShake(shakeTime, magnitude);
        }


        if (flashScreen != null && _flashColorChosen != 99)
        {
            flashScreen.FlashPlayerScreen(_flashColorChosen);
        }

        if (flashScreen != null && _flashColorChosen == 99)
        {
            float startTimer = 0;
            float endAt = 0.85f;
            float flashDuration = 0.1f;

            flashScreen.StartTheFlash(startTimer, endAt, flashDuration);
        }
    }



    private float GetRandomRotation()
    {
        float rotationNum = 0f;

        // The int Range excludes its maximum, so this is 0 or 1 with equal odds, giving a spin
        // direction of +1 or -1.
        byte randomRotation = (byte)Random.Range(0, 2);
        switch (randomRotation)
        {
            case 0:
                {
                    rotationNum = 1f;
                    break;
                }
            default:
                {
                    rotationNum = -1f;
                    break;
                }
        }

        return rotationNum;
    }
}
