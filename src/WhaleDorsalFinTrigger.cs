/*
 * For the first 1.5 seconds after each enable, any small boat that enters this trigger is
 * deactivated. After that, boats pass through untouched, and disabling resets the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WhaleDorsalFinTrigger : MonoBehaviour
{
    private bool attackModeStarted;



    void OnEnable()
    {
        StartCoroutine(WhaleSwimmingStage());
    }



    IEnumerator WhaleSwimmingStage()
    {
        yield return new WaitForSeconds(1.5f);
        attackModeStarted = true;
    }



    private void OnTriggerEnter(Collider obj)
    {
        if (!attackModeStarted && obj.CompareTag(GameConstants.smallBoat))
        {
            obj.gameObject.SetActive(false);
        }
    }



    private void OnDisable()
    {
        attackModeStarted = false;
    }
}
