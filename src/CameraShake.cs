/*
 * Shakes the transform it sits on by jittering its localPosition. A shake runs as two coroutines
 * that share the finished flag. Counter sets the flag after the requested time, and CamShake moves
 * the camera to a random offset each physics step until then. It then puts the camera back at
 * local (0,0,0). It also subscribes to PlayerHealth.OnPlayerHasDied while enabled, to give one
 * short shake when the player dies.
 */
using UnityEngine;
using System.Collections;



public class CameraShake : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    public static CameraShake cs;

    /// <summary>
    /// Set on the first death shake, and nothing in this class clears it, so later death events in
    /// the same instance give no shake.
    /// </summary>
    private bool deathCamShake;


    //-----------------------------Fields--------------------------
    private bool finished;
    private Transform camPosition;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        cs = this;
        camPosition = GetComponent<Transform>();
    }

    private void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so a disabled or destroyed camera is no longer
        // called by the static event.
        PlayerHealth.OnPlayerHasDied += PlayerDiedCamShake;
    }

    //-----------------------------Private Methods--------------------------
    private void PlayerDiedCamShake()
    {
        if (deathCamShake)
        {
            return;
        }
        deathCamShake = true;
        MakeCameraShake(0.08f);
    }

    //-----------------------------Public Methods--------------------------
    public void MakeCameraShake(float shakeTime)
    {
            // Cleared before the coroutines start. Otherwise a flag left true by an earlier shake
            // would end the new CamShake loop at once.
            finished = false;

            StartCoroutine(CamShake());
            StartCoroutine(Counter(shakeTime));

    }



    public void MakeCameraShake(float shakeTime, float magnitude)
    {
        finished = false;

        StartCoroutine(CamShake(magnitude));
        StartCoroutine(Counter(shakeTime));

    }


    //-----------------------------Private Coroutines--------------------------
    private IEnumerator CamShake(float magnitude)
    {
        while (!finished)
        {
            // Offset lies within a sphere of radius magnitude around the local origin. Example:
            // magnitude 0.3 gives offsets of at most 0.3 units.
            camPosition.localPosition = Random.insideUnitSphere * magnitude;
            yield return new WaitForFixedUpdate();
        }
        // Resting position is taken as the local origin, so the camera must sit at local (0,0,0)
        // under its parent.
        camPosition.localPosition = new Vector3(0f, 0f, 0f);
    }

    private IEnumerator CamShake()
    {
        while (!finished)
        {
            // Without a magnitude, the offset can reach a full unit in any direction.
            camPosition.localPosition = Random.insideUnitSphere;
            yield return new WaitForFixedUpdate();
        }
        camPosition.localPosition = new Vector3(0f, 0f, 0f);
    }

    private IEnumerator Counter(float shakeTime)
    {
        yield return new WaitForSeconds(shakeTime);
        finished = true;
    }

   
    private void OnDisable()
    {
        PlayerHealth.OnPlayerHasDied -= PlayerDiedCamShake;
    }
}
