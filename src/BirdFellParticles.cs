using UnityEngine;

public class BirdFellParticles : MonoBehaviour
{
    public void TurnOnBirdParticles(Vector3 _birdPosition)
    {
        transform.position = _birdPosition;

        // The parent should be set to inactive when the bird fell
        // have to change the parent object to be inactive
        ParticleSystem particle = GetComponent<ParticleSystem>();

        if (particle != null)
        {
            GameObjectSounds.gos.PlayBirdFellHitGroundPop();
            particle.Play();

            // Turns the whole bird group off once the burst has played through, returning it to
            // its pool.
            Invoke("TurnOffParentObject", particle.duration);
        }
    }

    private void TurnOffParentObject()
    {
        // The parent is the pooled object, so disabling it frees the bird for reuse.
        transform.parent.gameObject.SetActive(false);
    }
}
