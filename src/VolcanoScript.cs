/*
 * Scrolls a volcano toward the camera along world -z at the shared object speed and erupts once as
 * it passes a band of z values. Far behind the camera it deactivates itself rather than being
 * destroyed, so it can be enabled again.
 */
using UnityEngine;

public class VolcanoScript : MonoBehaviour
{
    private Transform thisTransform;
    public ParticleSystem volcanoExplosionParticles;
    [SerializeField] private GameObject volcanoSolarBomb;
    [SerializeField] private GameObject volcanoSolarBombParticleSystem;
    private bool bombIsOut;



    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }



    private void OnEnable()
    {
        bombIsOut = false;
    }



    private void Update()
    {
        if (thisTransform.position.z <= -130)
        {
            Destroy();
        }

        if (thisTransform.position.z <= 72)
        {
            // The band is 60 < z <= 72. bombIsOut limits this to one throw per activation, and
            // nothing is thrown once the player is dead.
            if (thisTransform.position.z > 60 && !bombIsOut && PlayerHealth.playerHealth.IsPlayerAlive)
            {
                ThrowBombUp();
            }
        }

        thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.objectSpeed), Space.World);
    }



    private void Destroy()
    {
        gameObject.SetActive(false);
    }



    /// <summary>
    /// Resets rotation and the bomb flag and hides the explosion effect, so the next activation
    /// starts clean.
    /// </summary>
    private void OnDisable()
    {
        if (volcanoExplosionParticles != null)
        {
            volcanoExplosionParticles.Stop();
        }

        thisTransform.rotation = new Quaternion(0, 0, 0, 1);
        bombIsOut = false;
        volcanoSolarBombParticleSystem.SetActive(false);
    }



    private void ThrowBombUp()
    {
        if (volcanoExplosionParticles != null)
        {
            volcanoExplosionParticles.Play();
        }
        bombIsOut = true;
        volcanoSolarBomb.SetActive(true);
    }
}
