/*
 * Slides the snow section in and out along z, starting hidden at z 200. BringOutTheSnowSection
 * shows the section, moves it to z 0 once per physics step, starts the tiles scrolling and hides
 * the green ground. MoveOutTheSnowSection stops the tiles, shows the green ground, moves the
 * section past z -240, hides it and puts it back at 200 for the next call. Each call should come
 * after the other's slide has finished, since neither waits for the other.
 */
using System.Collections;
using UnityEngine;

public class SnowGroundSystem : MonoBehaviour
{
    private const float startPosition = 200.0f;
    private const float midPosition = 0.0f;
    private const float endPosition = -240.0f;

    public GameObject snowGroundObjects;
    public GameObject greenGroundObjects;
    private Transform thisTransform;

    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    private void Start()
    {
        thisTransform.position = new Vector3(0.0f, 0.0f, startPosition);
        snowGroundObjects.SetActive(false);
    }

    public void BringOutTheSnowSection()
    {
        StartCoroutine(StartSnowSection());
    }

    public void MoveOutTheSnowSection()
    {
        StartCoroutine(EndSnowSection());
    }

    private IEnumerator StartSnowSection()
    {
        snowGroundObjects.SetActive(true);

        while (thisTransform.position.z >= midPosition)
        {
            thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.objectSpeed));
            yield return new WaitForFixedUpdate();
        }

        // Snaps to exactly 0, because the loop exits just below it.
        thisTransform.position = new Vector3(0.0f, 0.0f, 0.0f);
        SnowGroundMoving.SnowSectionMoving = true;
        greenGroundObjects.SetActive(false);
    }

    private IEnumerator EndSnowSection()
    {
        SnowGroundMoving.SnowSectionMoving = false;
        greenGroundObjects.SetActive(true);

        while (thisTransform.position.z >= endPosition)
        {
            thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.objectSpeed));
            yield return new WaitForFixedUpdate();
        }

        snowGroundObjects.SetActive(false);
        thisTransform.position = new Vector3(0.0f, 0.0f, startPosition);
    }
}
