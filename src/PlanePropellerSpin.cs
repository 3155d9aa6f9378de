/*
 * Spins a propeller 1100 degrees per second around its local z axis. When the player dies, it
 * turns on physics once so the propeller falls off, then removes itself 5 seconds later. It also
 * removes itself on touching the ground at z of -10 or more, showing its poof first.
 */
using UnityEngine;

public class PlanePropellerSpin : MonoBehaviour
{

	public GameObject poofParticlesObj;

	private Transform thisTransform;

	private float propellerRotationSpeed;

	private bool calledOnce;

	private void Awake()
	{
		thisTransform = GetComponent<Transform>();
	}

	private void Start()
	{
		Rigidbody rb = GetComponent<Rigidbody>();
		if (rb != null)
		{
			rb.useGravity = false;
		}
	}

	private void Update()
	{
		if (!PlayerHealth.playerHealth.IsPlayerAlive)
		{
			// calledOnce stops the Invoke from being queued again on every frame after death.
			if (!calledOnce)
			{
				calledOnce = true;
				//peel off from plane
				Rigidbody rb = GetComponent<Rigidbody>();
				if (rb != null)
				{
					rb.useGravity = true;
					rb.isKinematic = false;
				}
				Invoke("DisablePropeller", 5f);
			}
		}

		propellerRotationSpeed = 1100 * Time.deltaTime;
		thisTransform.Rotate(new Vector3(0f, 0f, propellerRotationSpeed), Space.Self);
	}

	private void OnCollisionEnter(Collision obj)
	{
		if (obj.gameObject.CompareTag(GameConstants.ground))
		{
			if (transform.position.z >= -10)
			{
				if (poofParticlesObj != null)
				{
					poofParticlesObj.SetActive(true);
				}

				DisablePropeller();
			}
		}
	}

	private void DisablePropeller()
	{
		if (gameObject.activeSelf)
			gameObject.SetActive(false);
	}

}
