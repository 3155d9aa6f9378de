/*
 * Carries a whale toward the camera along world -z at the shared whale speed. Once it passes z 142
 * while the player is alive, it stops the dorsal fin effect and starts a dive that ends by
 * triggering the child WhaleAttackPlayer breach. At z -120 or less it deactivates itself so it can
 * be enabled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WhaleMoveForward : MonoBehaviour
{
    private Transform thisTransform;
    private bool whaleAttackHasStarted;

    public ParticleSystem whaleDorsalFinParticles;



    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }



    private void OnEnable()
    {
        whaleDorsalFinParticles.Play();
        whaleAttackHasStarted = false;
    }



    void Update()
    {
        if (thisTransform.position.z <= -120)
        {
            Restart();
        }

        if (PlayerHealth.playerHealth.IsPlayerAlive && !whaleAttackHasStarted)
        {
            if (thisTransform.position.z < 142f)
            {
                whaleDorsalFinParticles.Stop();
                // The coroutine sets whaleAttackHasStarted before its first yield, so this branch
                // cannot start a second dive on the next frame.
                StartCoroutine(InitiateWhaleAttack());
            }
        }

        thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.whaleSpeed), Space.World);
    }



    private IEnumerator InitiateWhaleAttack()
    {
        int randomAttackNumber = Random.Range(0, 2);
        whaleAttackHasStarted = true;

        // Sinks to y -75 at 100 units per second. From WhaleSpawner's spawn height of -45, that is
        // 30 units, about 0.3 s.
        while (thisTransform.position.y != -75)
        {
            Vector3 moveDownPosition = new Vector3(thisTransform.position.x,
                -75, thisTransform.position.z);

            thisTransform.position = Vector3.MoveTowards(thisTransform.position, moveDownPosition, 100 * Time.deltaTime);
            yield return new WaitForFixedUpdate();
        }

        switch (randomAttackNumber)
        {
            case 0:
                {
                    GetComponentInChildren<WhaleAttackPlayer>().InitiateWhaleSequence();
                    break;
                }
            default:
                {
                    yield return new WaitForSeconds(0.8f);
                    GetComponentInChildren<WhaleAttackPlayer>().InitiateWhaleSequence();
                    break;
                }
        }
    }



    private void Restart()
    {
        gameObject.SetActive(false);
    }
}
