/*
 * Scrolls a windmill along world -z at the shared object speed and deactivates it at z -31 or
 * less.
 */
using UnityEngine;

public class WindmillScript : MonoBehaviour
{
    private Transform thisTransform;



    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }



    private void Update()
    {
        if (thisTransform.position.z <= -31f)
        {
            Destroy();
        }

        thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.objectSpeed), Space.World);
    }



    private void Destroy()
    {
        gameObject.SetActive(false);
    }



    private void OnDisable()
    {
        // Rotation is reset because WindmillSpawner applies its yaw with a relative Rotate, which
        // would otherwise stack across reuses.
        thisTransform.rotation = new Quaternion(0, 0, 0, 1);
    }
}
