/*
 * After a 0.1 second delay, visits one slot of theSmokes every half second while active,
 * reactivates the puff there if it is inactive, and, if sound is on, plays the smoke sound at a
 * random pitch between 0.9 and 1.2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouseChimneySmokeSpawner : MonoBehaviour
{
	private AudioSource audioSource;

	private byte smoke;
	
	public GameObject[] theSmokes = new GameObject[4];

	private void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	private void OnEnable()
	{
		StartCoroutine(Spawn());
	}
	
	private IEnumerator Spawn()
	{
		yield return new WaitForSeconds(0.1f);
		
		int numberOfSmokeObjects = (theSmokes.Length - 1);
		
		while(gameObject.activeSelf)
		{
			// The index wraps once it passes the last slot, so with four puffs it visits 0, 1, 2,
			// 3, 0.
			if(smoke > numberOfSmokeObjects)
			{
				smoke = 0;
			}
			if(theSmokes[smoke] != null)
			{
				if(!theSmokes[smoke].activeSelf)
				{
					theSmokes[smoke].SetActive(true);
					if(SoundManager.sm.IsSoundOn)
					{
						PlaySmokeSound(ref audioSource);
					}
				}
			}
			smoke++;
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	private void OnDisable()
	{
		StopAllCoroutines();
	}
	
	private void PlaySmokeSound(ref AudioSource _audioSource)
	{
		_audioSource.pitch = Random.Range(.9f, 1.2f);
		_audioSource.Play();
	}
}
