/*
 * Aims a pirate ship's cannon at the player's plane and fires two shells per pass as the ship
 * moves toward negative z. It claims two shells from PirateShipCannonAmmoPool in Start and reuses
 * them on every pass. PirateShipMove starts RotateCannon once per pass. The routine turns the
 * cannon in two depth windows and fires once in each of two random windows. It ends when the
 * cannon drops below z 40 or the player dies.
 */
using System.Collections;
using UnityEngine;

public class PirateShipCannon : MonoBehaviour
{
    [SerializeField] Transform playersPosition;
    [SerializeField] ParticleSystem cannonFireParticles;

    Transform thisTransform;
    PirateShipCannonAmmoPool ammoPool;
    /// <summary>
    /// Needs at least two slots: slot 0 holds the first shot's shell and slot 1 the second's.
    /// </summary>
    [SerializeField] GameObject[] ammo;
    public bool routineRunning;
    bool shootFirstBullet;
    bool shootSecondBullet;

    void Awake()
    {
        thisTransform = GetComponent<Transform>();

        playersPosition = ChoosePlayerPlane.GetTransformOfPlane();

        if (cannonFireParticles == null)
        {
            cannonFireParticles = GetComponentInChildren<ParticleSystem>();
        }

        if (ammoPool == null)
        {
            ammoPool = FindObjectOfType<PirateShipCannonAmmoPool>();
        }
    }

    void Start()
    {
        for (byte i = 0; i < 2; i++)
        {
            // A slot stays null if the pool has run out, and ShootBullet then skips that shot.
            ammo[i] = ammoPool.GetPooledObject();
        }
    }

    public void RotateTheCannon()
    {
        StartCoroutine(RotateCannon());
    }

    IEnumerator RotateCannon()
    {
        routineRunning = true;
        ResetCannonRotation();

        // New windows every pass. Example: with min 122 and max 135, the first shell goes out on
        // the first fixed step where z is in (122, 135]. The flags keep each shot to once per
        // pass.
        float firstShotMaxPosition = UnityEngine.Random.Range(130f, 140.1f);
        float firstShotMinPosition = UnityEngine.Random.Range(120f, 125.1f);
        float secondShotMaxPosition = UnityEngine.Random.Range(80f, 90.1f);
        float secondShotMinPosition = UnityEngine.Random.Range(70f, 75.1f);

        byte ammoIndex = 0;

        while (thisTransform.position.z >= 40f && PlayerHealth.playerHealth.IsPlayerAlive)
        {
            if (thisTransform.position.z <= 160f)
            {
                if (thisTransform.position.z > 140f)
                {
                    // Aims 8 units above the plane, turning at most 4 × deltaTime radians per
                    // step, so the cannon swings toward the target instead of snapping to it.
                    Vector3 offset = new Vector3(0f, 8f, 0f);
                    Vector3 targetDir = playersPosition.position - thisTransform.position + offset;

                    float step = 4.0f * Time.deltaTime;
                    Vector3 newDir = Vector3.RotateTowards(thisTransform.forward, targetDir, step, 0.0F);
                    thisTransform.rotation = Quaternion.LookRotation(newDir);
                }
            }

            if (thisTransform.position.z <= firstShotMaxPosition)
            {
                if (thisTransform.position.z > firstShotMinPosition && !shootFirstBullet)
                {
                    ShootBullet(ref ammoIndex);
                    shootFirstBullet = true;
                    // Moves to slot 1, so the second shot uses the other shell.
                    ammoIndex++;
                }
            }

            if (thisTransform.position.z <= 110f)
            {
                if (thisTransform.position.z > 90f)
                {
                    // The second aim, for z between 110 and 90, points 10 units above the plane.
                    Vector3 offset = new Vector3(0f, 10f, 0f);
                    Vector3 targetDir = playersPosition.position - thisTransform.position + offset;

                    float step = 4.0f * Time.deltaTime;
                    Vector3 newDir = Vector3.RotateTowards(thisTransform.forward, targetDir, step, 0.0F);
                    thisTransform.rotation = Quaternion.LookRotation(newDir);
                }
            }

            if (thisTransform.position.z <= secondShotMaxPosition)
            {
                if (thisTransform.position.z > secondShotMinPosition && !shootSecondBullet)
                {
                    ShootBullet(ref ammoIndex);
                    shootSecondBullet = true;
                }
            }

            yield return new WaitForFixedUpdate();
        }

        ammoIndex = 0;
        routineRunning = false;
    }

    /// <summary>
    /// Places the shell at the cannon with the cannon's rotation and switches it on, which makes
    /// PirateShipCannonAmmo fly it forward. It then plays the firing sound, shakes the camera, and
    /// plays the muzzle particles unless they are already running.
    /// </summary>
    void ShootBullet(ref byte ammoSlot)
    {
        if (ammo[ammoSlot] != null)
        {
            ammo[ammoSlot].transform.position = thisTransform.position;
            ammo[ammoSlot].transform.rotation = thisTransform.rotation;
            ammo[ammoSlot].SetActive(true);

            GameObjectSounds.gos.PlayPirateShipFiringCannon();
            CameraShake.cs.MakeCameraShake(0.2f);

            if (!cannonFireParticles.isPlaying)
            {
                cannonFireParticles.Play();
            }
        }
    }

    void ResetCannonRotation()
    {
        shootFirstBullet = false;
        shootSecondBullet = false;
        // Yaw 180 points the cannon along negative z, and x = 350 tilts it 10 degrees upward.
        thisTransform.eulerAngles = new Vector3(350f, 180f, 0f);
    }

    /// <summary>
    /// Clears the shot flags and the aim, so the next pass starts fresh.
    /// </summary>
    void OnDisable()
    {
        ResetCannonRotation();
    }
}
