/*
 * Flies a cannon shell along its own forward axis at 120 units per second, one step per fixed
 * update, until it hits the player or leaves the box of x ±80, y -30 to 40 and z above -30. On a
 * hit it flashes the screen, pushes nearby rigidbodies and plays its child particles. In every
 * case it then moves to the origin, clears its motion and switches off, ready for its cannon to
 * fire it again.
 */
using System.Collections;
using UnityEngine;

public class PirateShipCannonAmmo : MonoBehaviour
{
    bool hitPlayer;

    void OnEnable()
    {
        // Cleared here because the same shell is fired again on later passes.
        hitPlayer = false;
        StartCoroutine(ShootProjectile());
    }

    IEnumerator ShootProjectile()
    {
        Transform thisTransform = GetComponent<Transform>();

        float speed = 120f;
        bool movingProjectile = true;

        while (movingProjectile)
        {
            if (hitPlayer == true)
            {
                movingProjectile = false;
            }

            if (thisTransform.position.z < -30f)
            {
                movingProjectile = false;
            }

            if (thisTransform.position.y < -30f || thisTransform.position.y > 40f)
            {
                movingProjectile = false;
            }

            if (thisTransform.position.x < -80f || thisTransform.position.x > 80f)
            {
                movingProjectile = false;
            }



            // Runs after the checks, so the shell still moves one last step on the pass that ends
            // the loop. A hit set by OnCollisionEnter is seen on the next step.
            thisTransform.Translate(new Vector3(0f, 0f, 1f * speed * Time.deltaTime), Space.Self);
            yield return new WaitForFixedUpdate();
        }

        if (hitPlayer == true)
        {
            // ExplodeBomb reads the current position and the particles detach from the shell, so
            // both must come before TurnOffGameObject moves the shell to the origin and switches
            // it off.
            ExplodeBombFlash();
            ExplodeBomb();
            ExplodeBombParticles();
        }

        TurnOffGameObject();
    }

    void ExplodeBombFlash()
    {
        FlashTheScreen flashTheScreen = FindObjectOfType<FlashTheScreen>();

        if (flashTheScreen != null)
        {
            flashTheScreen.FlashPlayerScreen(0);
        }
    }

    void ExplodeBombParticles()
    {
        PirateShipCannonAmmoParticles pirateShipCannonAmmoParticles = 
            GetComponentInChildren<PirateShipCannonAmmoParticles>();

        if (pirateShipCannonAmmoParticles != null)
        {
            pirateShipCannonAmmoParticles.PlayParticles();
        }
    }

    void TurnOffGameObject()
    {
        Rigidbody rigidbody = GetComponent<Rigidbody>();
        Transform thisTransform = GetComponent<Transform>();

        Vector3 zero = new Vector3(0f, 0f, 0f);
        thisTransform.position = zero;
        rigidbody.velocity = zero;
        rigidbody.angularVelocity = zero;

        gameObject.SetActive(false);
    }

    void ExplodeBomb()
    {
        Transform thisTransform = GetComponent<Transform>();
        Vector3 explosionPos = thisTransform.position;

        Collider[] colliders = Physics.OverlapSphere(explosionPos, 10f);
        int size = colliders.Length;

        for (byte i = 0; i < size; i++)
        {
            Rigidbody explodeRB = colliders[i].GetComponent<Rigidbody>();

            if (explodeRB != null)
            {
                // Force 50, falling off to nothing at radius 10, with an upward lift modifier of
                // 3.
                explodeRB.AddExplosionForce(50, explosionPos, 10f, 3f);
            }
        }

    }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.transform.CompareTag(GameConstants.player))
        {
            hitPlayer = true;
        }
    }
}
