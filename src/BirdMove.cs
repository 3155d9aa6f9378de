using UnityEngine;

public class BirdMove : MonoBehaviour
{
    [SerializeField]
    BirdFellParticles birdParticles;

    Transform thisTransform;
    bool crashed = false;

    /// <summary>
    /// Shared by every bird, and reset whenever any bird wakes, so the three-bird count spans all
    /// birds since the last one was created.
    /// </summary>
    static byte numberOfBirdsThatHaveFallen = 0;
    
    void Awake()
    {
        thisTransform = GetComponent<Transform>();

        // Should be 0 when we spawn the bird
        numberOfBirdsThatHaveFallen = 0;
    }

    void Update()
    {
        if (crashed)
            return;

        // Once a bird is 30 units behind, its pooled parent is disabled so it can be reused.
        if (thisTransform.position.z <= -30f)
        {
            RestartParent();
            return;
        }

        // Birds move backwards to the player
        thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.birdSpeed), Space.World);
    }

    void RestartParent()
    {
        // Reset to the local origin so the pooled parent's next placement also positions the bird
        // correctly.
        thisTransform.localPosition = new Vector3(0, 0, 0);
        thisTransform.parent.gameObject.SetActive(false);
    }

    void Restart()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Every disable puts the bird back at its parent's origin, whether it fell, timed out or
        // passed the player.
        thisTransform.localPosition = new Vector3(0, 0, 0);

        if (crashed)
        {
            // A fallen bird must get gravity off and zero velocity, or it would fall or spin on
            // its next spawn.
            Rigidbody rb = GetComponent<Rigidbody>();

            if (rb != null)
            {
                rb.useGravity = false;
                // Must reset the velocity and angularVelocity
                rb.velocity = new Vector3(0, 0, 0);
                rb.angularVelocity = new Vector3(0, 0, 0);
            }

            thisTransform.rotation = new Quaternion(0, 0, 0, 1);

            crashed = false;
        }

        // Cancel all invokes due to object disabled.
        CancelInvoke();
    }

    void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag(GameConstants.windmillVane))
        {
            GameObjectSounds.gos.PlayWindmillCollisionHit();
            
            // The sound plays on every vane hit, but only the first hit starts the fall.
            if (!crashed)
                HaveCrashed();
        }

        if (obj.gameObject.CompareTag(GameConstants.player))
        {
            // This bird will have just been crashed into him
            if (!crashed)
            {
                numberOfBirdsThatHaveFallen += 1;

                // Only hits on the player count here; vane hits never count toward the three.
                if (numberOfBirdsThatHaveFallen >= 3)
                {
                    Achievements.KillThreeBirdsWithOnePlane();
                }

                HaveCrashed();
            }
        }

        if (obj.gameObject.CompareTag(GameConstants.ground))
        {
            if (birdParticles != null)
                birdParticles.TurnOnBirdParticles(thisTransform.position);

            // Must restart objects at NO GRAVITY, so the next time we use it we can set it back to gravity used
            Restart();
        }
    }

    void HaveCrashed()
    {
        Rigidbody rb = GetComponent<Rigidbody>();

        if (rb != null)
        {
            rb.useGravity = true;
        }

        // If the bird has not reached the ground within 2 seconds its pooled parent is turned off
        // anyway, so the pool can use it again.
        Invoke("TurnOffObject", 2f);

        crashed = true;
    }

    void TurnOffObject()
    {
        if (gameObject.activeSelf)
            RestartParent();
    }
}
