using UnityEngine;

public class PirateShipCannonAmmoParticles : MonoBehaviour
{
    Transform shell;

    public void PlayParticles()
    {
        // Detaches all children of the shell so the particles stay where they are when the shell
        // turns off; TurnOffObject puts them back on the shell.
        shell = transform.parent;
        transform.parent.DetachChildren();

        ParticleSystem particleSys = GetComponent<ParticleSystem>();
        particleSys.Play();
        Invoke("TurnOffObject", particleSys.duration);
    }

    void TurnOffObject()
    {
        gameObject.SetActive(false);

        // Back on its shell, at its place and switched on as it came, so the shell's next hit
        // finds the particles again.
        transform.parent = shell;
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(true);
    }
}
