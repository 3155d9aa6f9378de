/*
 * Arms the whale 1.5 seconds after each enable. On its first collision with a small boat after
 * that, it pushes every small-boat rigidbody within blastRadiusOnCollider away with an impulse,
 * turning gravity on for any that had it off. OnDisable clears both flags so each activation can
 * trigger once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WhaleCollision : MonoBehaviour
{
    [SerializeField] private float blastRadiusOnCollider = 45f;
    [SerializeField] private float powerOnCollider = 50f;
    private bool doneOnce;
    private bool initiatingAttackMode;



    private void OnEnable()
    {
        // Disabling the object stops this coroutine, so a whale disabled within 1.5 s never arms
        // on that activation.
        StartCoroutine(WaitToStartAttacking());
    }



    private IEnumerator WaitToStartAttacking()
    {
        yield return new WaitForSeconds(1.5f);
        initiatingAttackMode = true;
    }



    private void OnCollisionEnter(Collision obj)
    {
        if (!doneOnce && initiatingAttackMode && obj.transform.CompareTag(GameConstants.smallBoat))
        {
            doneOnce = true;
            DoWhaleCollisionImpact();
        }
    }





    private void DoWhaleCollisionImpact()
    {
        float r = blastRadiusOnCollider;
        float f = powerOnCollider;
        Vector3 pos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(pos, r);
        int numColliders = colliders.Length;
        for (byte i = 0; i < numColliders; i++)
        {
            if (colliders[i].CompareTag(GameConstants.smallBoat))
            {
                Rigidbody rb = colliders[i].GetComponent<Rigidbody>();

                if (rb != null)
                {
                    if (!rb.useGravity)
                    {
                        rb.useGravity = true;
                    }
                    // With the defaults, this is impulse power 50 from the whale's position,
                    // falling off to zero at radius 45, with no upward modifier.
                    rb.AddExplosionForce(f, pos, r, 0f, ForceMode.Impulse);
                }
            }
        }
    }



    private void OnDisable()
    {
        doneOnce = false;
        initiatingAttackMode = false;
    }
}
