/*
 * Moves a boat toward negative z at GameConstants.shipSpeed each frame until it touches another
 * small boat. Gravity is then switched on and the translation stops, leaving the Rigidbody to move
 * the boat. Leaving the height band -40 to 100, or passing z -25, switches the boat off. OnDisable
 * clears gravity and velocity so a reused boat moves again.
 */
using UnityEngine;

public class SmallBoatMove : MonoBehaviour
{
    private bool gravityEnabled;
    private Transform thisTransform;

    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    private void Update()
    {
        if (thisTransform.position.y < -40.0f || thisTransform.position.z < -25.0f || thisTransform.position.y > 100.0f)
        {
            Reset();
        }

        if (!gravityEnabled)
        {
            thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.shipSpeed));
        }
    }

    private void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag(GameConstants.smallBoat))
        {
            UseGravity();
        }
    }

    private void UseGravity()
    {
        // The flag stops repeated boat contacts from redoing the switch.
        if (!gravityEnabled)
        {
            gravityEnabled = true;
            Rigidbody rbComponent = GetComponent<Rigidbody>();

            if (rbComponent != null)
            {
                rbComponent.useGravity = true;
            }
        }
    }

    private void Reset()
    {
        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        gravityEnabled = false;
        Rigidbody rbComponent = GetComponent<Rigidbody>();

        if (rbComponent != null)
        {
            Vector3 resetVector = new Vector3(0.0f, 0.0f, 0.0f);
            rbComponent.useGravity = false;
            rbComponent.velocity = resetVector;
            rbComponent.angularVelocity = resetVector;
        }
    }
}
