/*
 * Plays a whale's breach on request. It tilts the whale, eases it up toward local height 80 while
 * levelling it, then drops it back to height 0 with rising speed while tipping it nose-down; the
 * fin, tail and body particles and the animator run during the arc. routineRunning lets only one
 * arc run at a time, and the enable and disable handlers reset particles, pose and flag so a
 * reused whale starts from rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WhaleAttackPlayer : MonoBehaviour
{
    private bool routineRunning;

    public ParticleSystem whaleLeftFinParticles;
    public ParticleSystem whaleRightFinParticles;
    public ParticleSystem whaleTailParticles;
    public ParticleSystem whaleBodyParticles;

    private Transform thisTransform;



    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }



    private void OnEnable()
    {
        whaleLeftFinParticles.Stop();
        whaleRightFinParticles.Stop();
        whaleTailParticles.Stop();
        whaleBodyParticles.Stop();
    }



    public void InitiateWhaleSequence()
    {
        if (!routineRunning)
        {
            StartCoroutine(WhaleAttackArc());
        }
    }



    private IEnumerator WhaleAttackArc()
    {
        routineRunning = true;
        Animator whaleAnimator = GetComponent<Animator>();
        GameObjectSounds.gos.PlayWhalePopOutOfWater();

        whaleLeftFinParticles.Play();
        whaleRightFinParticles.Play();
        whaleTailParticles.Play();
        whaleBodyParticles.Play();

        thisTransform.localRotation = Quaternion.Euler(new Vector3(30, 0, 0));

        Vector3 topPosition = new Vector3(thisTransform.localPosition.x,
            80, thisTransform.localPosition.z);

        Vector3 bottomPosition = new Vector3(thisTransform.localPosition.x,
            0, thisTransform.localPosition.z);

        Vector3 rotateUpTarget = new Vector3(0, 0, 0);
        Vector3 rotateDownTarget = new Vector3(-30f, 0, 0);
        float moveUpSpeed = 1.85f;
        bool animationStarted = false;

        // Lerp only approaches 80, so the loop compares the truncated height plus 1. At y = 79.4,
        // (int)(794) / 10 is 79, plus 1 gives 80, and the rise ends; any y from 79 up to 80 stops
        // it.
        while ((int)(thisTransform.localPosition.y * 10) / 10 + 1 != topPosition.y)
        {
            thisTransform.localPosition = Vector3.Lerp(thisTransform.localPosition, topPosition, moveUpSpeed * Time.deltaTime);

            thisTransform.localRotation = Quaternion.RotateTowards(thisTransform.localRotation,
                    Quaternion.Euler(rotateUpTarget), 10f * Time.deltaTime);

            yield return new WaitForFixedUpdate();

            if (!animationStarted)
            {
                whaleAnimator.enabled = true;
                whaleAnimator.speed = 1f;
                animationStarted = true;
            }
        }

        // The fall restarts from speed 0 and gains 0.5 per tick, so the whale drops slowly at
        // first and then accelerates.
        moveUpSpeed = 0f;

        // MoveTowards lands exactly on the target height, so this exact comparison does terminate.
        while (thisTransform.localPosition.y != bottomPosition.y)
        {
            thisTransform.localPosition = Vector3.MoveTowards(thisTransform.localPosition, bottomPosition, moveUpSpeed * Time.deltaTime);

            thisTransform.localRotation = Quaternion.RotateTowards(thisTransform.localRotation,
                                Quaternion.Euler(rotateDownTarget), 20f * Time.deltaTime);

            moveUpSpeed += 0.25f;
            moveUpSpeed += 0.25f;

            yield return new WaitForFixedUpdate();
        }

        // Stops and disables the animator, then clears the flag so a later request can start a new
        // arc.
        whaleAnimator.speed = 0f;
        whaleAnimator.enabled = false;
        routineRunning = false;
    }



    /// <summary>
    /// The pose is reset so a pooled whale starts its next arc from zero; an arc cut off here no
    /// longer runs, so the next InitiateWhaleSequence starts one again.
    /// </summary>
    private void OnDisable()
    {
        Vector3 thisGuyToReset = new Vector3(0, 0, 0);
        transform.localPosition = thisGuyToReset;
        transform.localEulerAngles = thisGuyToReset;
        GetComponent<Animator>().enabled = false;
        routineRunning = false;
    }
}
