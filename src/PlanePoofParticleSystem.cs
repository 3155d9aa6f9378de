/*
 * When enabled, detaches from its parent so it can outlive the plane part that enabled it. It
 * plays a sound if sound is on, orients and plays its particles, then disables itself after 2.2
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class PlanePoofParticleSystem : MonoBehaviour
{

	private AudioSource audioSource;

	private void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	private void OnEnable()
	{
		ParticleSystem ps = GetComponent<ParticleSystem>();

		// DetachChildren moves every child of the parent to the scene root, not only this object.
		transform.parent.DetachChildren();
		if (SoundManager.sm.IsSoundOn)
		{
			audioSource.pitch = Random.Range(0.9f, 1.2f);
			audioSource.Play();
		}

		if (ps != null)
		{
			Quaternion rot = new Quaternion();
			rot.eulerAngles = new Vector3(285, 0, 180);
			transform.localRotation = rot;

			ps.Play();
		}

		StartCoroutine(TurnOffParticles());
	}

	private IEnumerator TurnOffParticles()
	{
		yield return new WaitForSeconds(2.2f);

		gameObject.SetActive(false);
	}

	private void OnDisable()
	{
		if (audioSource.isPlaying && SoundManager.sm.IsSoundOn)
			audioSource.Stop();
	}

}
