using UnityEngine;

public class PirateShipCannonAmmoParticles : MonoBehaviour
{
    public void PlayParticles()
    {
        // Detaches all children of the shell so the particles stay where they are when the shell
        // turns off; they are not reattached here.
        transform.parent.DetachChildren();

        ParticleSystem particleSys = GetComponent<ParticleSystem>();
        particleSys.Play();
        Invoke("TurnOffObject", particleSys.duration);
    }

    void TurnOffObject()
    {
        gameObject.SetActive(false);
    }
}
