/*
 * Places a lightning strike at a random spot and size each time the object is switched on. It
 * turns the strike's depth into a distance band from 0 to 5 and passes that band to the strike
 * sound on a parent and the flash on the same object. Either of those may be absent.
 */
using UnityEngine;

public class LightningPositionAndScale : MonoBehaviour
{
    LightningStrikeSound lightningStrikeSound;
    LightningFlash lightningFlash;
    Transform thisTransform;

    void Awake()
    {
        thisTransform = GetComponent<Transform>();
        lightningStrikeSound = GetComponentInParent<LightningStrikeSound>();
        lightningFlash = GetComponent<LightningFlash>();
        // Starts switched off, so a strike only happens when something activates the object.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // z runs from 60 to 180.1, so every strike lands in one of the bands set below; x runs
        // from -60 to 60.1.
        thisTransform.position = 
            new Vector3(
                Random.Range(-60f, 60.1f), 
                0f, 
                Random.Range(60f, 180.1f)
            );

        float randSize = Random.Range(1f, 2.1f);
        thisTransform.localScale = new Vector3(randSize, randSize, 1f);

        byte distanceToPlayerValue = 
            ScaleLightningPropertiesDeterminedByItsPosition(thisTransform.position.z);

        if (lightningStrikeSound != null)
        {
            lightningStrikeSound.PlayLightningStrikeSound(distanceToPlayerValue);
        }

        if (lightningFlash != null)
        {
            lightningFlash.
                FlashByPositionOfLightningStrike(distanceToPlayerValue);
        }
    }

    /// <summary>
    /// Maps depth to a band in 20-unit steps above 80: up to 80 gives 0, and above 160 gives 5.
    /// Example: z = 130 falls in (120, 140], gives 3, and LightningStrikeSound plays that band at
    /// volume 0.65.
    /// </summary>
    byte ScaleLightningPropertiesDeterminedByItsPosition(float distanceOfLightningToPlayer)
    {
        byte distanceToPlayerValue;

        if (distanceOfLightningToPlayer > 0f && distanceOfLightningToPlayer <= 80f)
        {
            distanceToPlayerValue = 0;
        }
        else if (distanceOfLightningToPlayer > 80f && distanceOfLightningToPlayer <= 100f)
        {
            distanceToPlayerValue = 1;
        }
        else if (distanceOfLightningToPlayer > 100f && distanceOfLightningToPlayer <= 120f)
        {
            distanceToPlayerValue = 2;
        }
        else if (distanceOfLightningToPlayer > 120f && distanceOfLightningToPlayer <= 140f)
        {
            distanceToPlayerValue = 3;
        }
        else if (distanceOfLightningToPlayer > 140f && distanceOfLightningToPlayer <= 160f)
        {
            distanceToPlayerValue = 4;
        }
        else
        {
            distanceToPlayerValue = 5;
        }

        return distanceToPlayerValue;
    }
}
