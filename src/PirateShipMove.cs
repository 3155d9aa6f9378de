/*
 * Moves a pirate ship along its own negative z at GameConstants.shipSpeed. It starts its cannon
 * routine once as it passes between z 190 and 180, and switches itself off at z -30, which frees
 * it in PirateShipPool. The flag is cleared on turning off, so the next pass fires again.
 */
using UnityEngine;

public class PirateShipMove : MonoBehaviour
{
    Transform thisTransform;
    [SerializeField] PirateShipCannon pirateShipcannon;
    bool isRotatingCannon;

    void Awake()
    {
        thisTransform = GetComponent<Transform>();

        if (pirateShipcannon == null)
        {
            pirateShipcannon = GetComponentInChildren<PirateShipCannon>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (thisTransform.position.z <= 190f)
        {
            if (thisTransform.position.z > 180f && !isRotatingCannon)
            {
                isRotatingCannon = true;
                pirateShipcannon.RotateTheCannon();
            }
        }

        if (thisTransform.position.z <= -30f)
        {
            TurnOff();
        }

        thisTransform.Translate(new Vector3(0f, 0f, -1f * Time.deltaTime * GameConstants.shipSpeed), 
                                Space.Self);
    }

    void TurnOff()
    {
        isRotatingCannon = false;
        gameObject.SetActive(false);
    }
}
