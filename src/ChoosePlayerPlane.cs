/*
 * Spawns the player's chosen plane prefab when the scene starts and saves the chosen index when
 * this object is disabled. Awake loads the index through GameControl. It then instantiates the
 * matching prefab at the world origin with no rotation and parents it under this object. A static
 * reference lets other scripts read the plane's transform through GetTransformOfPlane without
 * holding this component.
 */
using UnityEngine;


public class ChoosePlayerPlane : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    [SerializeField]private GameObject[] planeObjects;
    /// <summary>
    /// Static, so there is one reference for all instances, and the last Awake to spawn a plane
    /// sets it.
    /// </summary>
    private static GameObject instantiatedPlaneReference;
    private byte planeIndex;


    //-----------------------------Properties--------------------------
    public byte PlaneIndex
    {
        get
        {
            return planeIndex;
        }
        set
        {
            planeIndex = value;
        }
    }

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        GameControl gc = new GameControl();
        planeIndex = gc.LoadPlaneIndex();

        if (planeObjects[planeIndex] != null)
        {

            // (0,0,0,1) is the identity quaternion, meaning no rotation.
            Quaternion zeroRotation = new Quaternion(0.0f, 0f, 0f, 1f);
            Vector3 zeroVector = new Vector3(0f, 0f, 0f);
            instantiatedPlaneReference = Instantiate(planeObjects[planeIndex], zeroVector, zeroRotation);
            instantiatedPlaneReference.SetActive(true);
            // Assigning transform.parent keeps the world position, so the plane stays at the world
            // origin under this object.
            instantiatedPlaneReference.transform.parent = gameObject.transform;
        }
 
    }

   //-----------------------------Public Methods--------------------------
    public static Transform GetTransformOfPlane()
    {
        // Null until a plane has been spawned, or when the prefab slot for the loaded index is
        // empty.
        if(instantiatedPlaneReference != null)
        {
            return instantiatedPlaneReference.transform;
        }
        return null;
    }



    //-----------------------------MonoBehaviour Methods--------------------------
    private void OnDisable()
    {
        GameControl gc = new GameControl();
        // Saves whatever the PlaneIndex setter last stored, so a change made during the scene is
        // what loads next time.
        gc.SavePlaneIndex(planeIndex);
    }
}
