/*
 * Slides an ocean set piece along z toward and away from the player, hiding the ground and palm
 * trees while the ocean is in view. Start parks it hidden at z 460. BringOutTheOcean shows it and
 * moves it down z until z is at or below 100, then snaps it to 50 and hides the ground and palms.
 * MoveOutTheOcean shows them again, moves the ocean past -240, parks it back at 460 and hides it
 * after a delay. routineRunning is shared by both coroutines, so either public call does nothing
 * while a move is underway.
 */
using UnityEngine;
using System.Collections;

public class TheOcean : MonoBehaviour
{
    private bool routineRunning; 

    [SerializeField]
    private GameObject allOceanObjects;

    [SerializeField]
    private GameObject theGround;
    [SerializeField]
    private GameObject palmTrees;

    private void Start()
    {
        Transform thisTransform = GetComponent<Transform>();

        allOceanObjects.SetActive(false);
        Vector3 oceanPosition = new Vector3(0.0f, 0.0f, 460.0f);
        
        thisTransform.position = oceanPosition;
        
    }

    public void BringOutTheOcean()
    {
        if(routineRunning == false)
            StartCoroutine(MoveOceanToPlayer());
    }

    private IEnumerator MoveOceanToPlayer()
    {
        Transform thisTransform = GetComponent<Transform>();
        routineRunning = true; 

        allOceanObjects.SetActive(true);

        Vector3 targetPosition = new Vector3(0.0f, 0.0f, 50.0f);

        // Each step moves the ocean by objectSpeed times deltaTime, once per fixed-update wait.
        // The loop ends at the first position at or below 100, and the ocean then jumps the rest
        // of the way to 50.
        while(thisTransform.position.z > 100.0f)
        {
            thisTransform.Translate(new Vector3(0.0f, 0.0f, -1.0f * Time.deltaTime * GameConstants.objectSpeed));
            yield return new WaitForFixedUpdate();
        }
        thisTransform.position = targetPosition;
        routineRunning = false;
        theGround.SetActive(false);
        palmTrees.SetActive(false);
    }

    public void MoveOutTheOcean()
    {
        if(routineRunning == false)
            StartCoroutine(MoveOceanAwayPlayer());
    }

    private IEnumerator MoveOceanAwayPlayer()
    {
        Transform thisTransform = GetComponent<Transform>();
        routineRunning = true; 

        palmTrees.SetActive(true);
        theGround.SetActive(true);
        
        while(thisTransform.position.z > -240.0f)
        {
            thisTransform.Translate(new Vector3(0.0f, 0.0f, -1.0f * Time.deltaTime * GameConstants.objectSpeed));
            yield return new WaitForFixedUpdate();
        }
        // Cleared before the wait, so a BringOutTheOcean call during those 1.5 seconds is accepted
        // and sets the flag that the check below reads.
        routineRunning = false;
        ResetOceanPosition();
        // The ocean objects stay active a moment longer so the tree particles can finish before
        // they vanish, unless the ocean has been brought out again meanwhile.
        float waitForTreeParticlesToFinishPlaying = 1.5f;
        yield return new WaitForSeconds(waitForTreeParticlesToFinishPlaying);
        if (routineRunning == false)
            allOceanObjects.SetActive(false);
    }

    /// <summary>
    /// Same parking spot as Start, ready for the next BringOutTheOcean.
    /// </summary>
    private void ResetOceanPosition()
    {
        Transform thisTransform = GetComponent<Transform>();
        Vector3 oceanPosition = new Vector3(0.0f, 0.0f, 460.0f);
        thisTransform.position = oceanPosition;
    }
}
