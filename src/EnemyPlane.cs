/*
 * Flies an enemy plane along its own forward axis and steers it toward the transform from
 * ChoosePlayerPlane.GetTransformOfPlane, then deactivates it once it is past z -200. OnEnable
 * restarts the flight each time the object is reactivated, so speed starts again at 50.
 */
using UnityEngine;
using System.Collections;

public class EnemyPlane : MonoBehaviour {

    Transform thisTransform;
    Transform playersPosition;

    void Awake() 
    {
        if (playersPosition == null) 
        {
            playersPosition = ChoosePlayerPlane.GetTransformOfPlane();
        }

        thisTransform = GetComponent<Transform>();
    }

    void OnEnable()
    {
        if (playersPosition != null)
        {
            StartCoroutine(PlaneAttackPlayer());
        }
    }

    IEnumerator PlaneAttackPlayer()
    {
        float speed = 50;
        AudioSource audioSource = GetComponent<AudioSource>();
        if (audioSource != null) { audioSource.Play(); }

        while (thisTransform.position.z >= -200) 
        {
            if (thisTransform.position.z >= 50)
            {
                // Homing runs only for world z from 50 to 160: a plane placed at z 211 flies
                // straight until it drops below 160, then gains 2.5 speed per fixed step while
                // turning.
                if (thisTransform.position.z <= 160)
                {
                    speed += 2.5f;
                    Vector3 relativePosition = playersPosition.position - thisTransform.position;
                    Quaternion targetRotation = Quaternion.LookRotation(relativePosition);
                    thisTransform.rotation = Quaternion.RotateTowards(thisTransform.rotation, targetRotation, 45 * Time.deltaTime);
                }
            }
            thisTransform.Translate(new Vector3(0, 0, 1 * Time.deltaTime * speed));
			yield return new WaitForFixedUpdate();
        }

        if (audioSource != null) { audioSource.Stop(); }

        Destroy();
    }

    void Destroy()
    {
        gameObject.SetActive(false);
    }
}
