/*
 * Gives global access, through the static phsm set in Awake, to a plane-hit sound with random
 * pitch. The sound plays only while SoundManager reports sound on.
 */
using UnityEngine;

public class PlaneHitSoundManager : MonoBehaviour
{
	public static PlaneHitSoundManager phsm;

	[SerializeField]
	private AudioClip audioClip;

	private AudioSource audioSource;

	private void Awake()
	{
		phsm = this;

		audioSource = GetComponent<AudioSource>();
	}

	public void PlayPlaneHitSound()
	{
		if (SoundManager.sm.IsSoundOn)
			PlanePartHitSound();
	}

	private void PlanePartHitSound()
	{
		audioSource.pitch = Random.Range(0.5f, 0.9f);
		// PlayOneShot lets overlapping hits layer instead of cutting each other off.
		audioSource.PlayOneShot(audioClip);
	}

	private void OnDisable()
	{
		if (audioSource.isPlaying && SoundManager.sm.IsSoundOn)
			audioSource.Stop();
	}

}
