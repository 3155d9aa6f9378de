/*
 * Holds whether the player is alive, behind a static instance. GotHit kills the player, raises
 * OnPlayerHasDied and drops the listed plane parts under gravity. After 3 seconds it disables
 * every direct child, leaving this object itself active.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{

	public delegate void PlayerHasDied();
	public static event PlayerHasDied OnPlayerHasDied;

	public static PlayerHealth playerHealth;

	public Rigidbody[] planeRigidbodyParts;

	private bool isPlayerAlive = true;

	public bool IsPlayerAlive { get { return isPlayerAlive; } }

	private void Awake()
	{
		playerHealth = this;
	}

	/// <summary>
	/// Nothing here checks whether the player is already dead, so each call raises the event again
	/// and queues another shutdown.
	/// </summary>
	public void GotHit()
	{
		isPlayerAlive = false;
		if (OnPlayerHasDied != null)
		{
			OnPlayerHasDied.Invoke();
		}

		ActivateGravityOnPlaneParts();

		Invoke("TurnOffPlane", 3f);
	}

	private void ActivateGravityOnPlaneParts()
	{
		int length = planeRigidbodyParts.Length;

		for (byte i = 0; i < length; i++)
		{
			if (planeRigidbodyParts[i] != null && !planeRigidbodyParts[i].useGravity)
			{
				planeRigidbodyParts[i].useGravity = true;
			}
		}
	}

	private void TurnOffPlane()
	{
		byte childCount = (byte)transform.childCount;

		for (byte i = 0; i < childCount; i++)
		{
			if (transform.GetChild(i) != null)
			{
				transform.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

}
