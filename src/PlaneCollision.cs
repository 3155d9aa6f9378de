/*
 * Handles collisions for one plane part. A hit on any hazard tag while the player lives calls
 * PlayerHealth.GotHit, and most contacts play a hit sound. Touching the ground far enough forward
 * swaps the part for its poof effect. Once the player is dead, the part schedules its own removal.
 */
using UnityEngine;

public class PlaneCollision : MonoBehaviour
{

	public GameObject poofParticlesObj;

	private AudioSource audioSource;

	private void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	private void OnCollisionEnter(Collision obj)
	{
		if (PlayerHealth.playerHealth.IsPlayerAlive)
		{
			if (obj.gameObject.CompareTag(GameConstants.enemy))
			{
				PlayerHealth.playerHealth.GotHit();
			}
			else if (obj.gameObject.CompareTag(GameConstants.mountain))
			{
				PlayerHealth.playerHealth.GotHit();
			}
			else if (obj.gameObject.CompareTag(GameConstants.windmillVane))
			{
				PlayerHealth.playerHealth.GotHit();
			}
			else if (obj.gameObject.CompareTag(GameConstants.badPlane))
			{
				PlayerHealth.playerHealth.GotHit();
			}
			else if (obj.gameObject.CompareTag(GameConstants.enemyPirateship))
			{
				PlayerHealth.playerHealth.GotHit();
			}
			else if (obj.gameObject.CompareTag(GameConstants.smallBoat))
			{
				PlayerHealth.playerHealth.GotHit();
			}
		}

		if (!(obj.gameObject.CompareTag(GameConstants.player) || obj.gameObject.CompareTag(GameConstants.ground)))
		{
			PlayHitSound();
		}

		// At z of -20 or more, the poof is enabled before this part is disabled;
		// PlanePoofParticleSystem detaches from its parent when it is enabled.
		if (obj.gameObject.CompareTag(GameConstants.ground))
		{
			if (transform.position.z >= -20)
			{
				if (poofParticlesObj != null)
				{
					poofParticlesObj.SetActive(true);
				}
				gameObject.SetActive(false);
			}
		}

		// This runs after the hit handling above, so the collision that kills the player already
		// schedules the 5 second removal. Invoke finds the method by its name string, so renaming
		// TurnOffPlanePart stops the call without any compile error.
		if (!PlayerHealth.playerHealth.IsPlayerAlive)
		{
			Invoke("TurnOffPlanePart", 5f);
		}
	}

	private void CheckPlayerStatus()
	{
		if (PlayerHealth.playerHealth.IsPlayerAlive)
		{
			PlayerHealth.playerHealth.GotHit();
		}
	}

	private void PlayHitSound()
	{
		if (audioSource != null)
		{
			// A random pitch between 0.35 and 0.61 makes repeated hits sound different.
			audioSource.pitch = Random.Range(0.35f, 0.61f);
			audioSource.Play();
		}
	}

	private void TurnOffPlanePart()
	{
		if (gameObject.activeSelf)
			gameObject.SetActive(false);
	}

}
