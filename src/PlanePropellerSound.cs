/*
 * Drives the propeller sound. Start fades the volume up to 0.4, then Update maps input to a pitch
 * between 1 and 1.4. The player's death, or EndOfLevelFadeOutPropeller, fades volume and pitch out
 * and stops the clip. routineRunning blocks Update while a fade runs, and a fade-out never clears
 * it, so Update does nothing after that.
 */
using UnityEngine;
using System.Collections;

public class PlanePropellerSound : MonoBehaviour
{
	//low propellers speed
	private const float minSoundToPitch = 1f;
	//max propellers speed
	private const float maxSoundToPitch = 1.4f;

	/// <summary>
	/// Both mode flags can be true at once; then both pitch rules run each frame, with the
	/// accelerometer rule applied last.
	/// </summary>
	private bool accelerometerModeActivated;

	private bool touchModeAcivated = true;

	private bool routineRunning;

	private AudioSource propellerSound;

	private float soundToMotionPitch = 1f;

	public bool TouchModeActivated
	{
		set { touchModeAcivated = value; }
	}

	public bool AccelerometerModeActivated
	{
		set { accelerometerModeActivated = value; }
	}

	private void Awake()
	{
		propellerSound = GetComponent<AudioSource>();
	}

	private void Start()
	{
		propellerSound.Play();
		propellerSound.volume = 0f;
		StartCoroutine(FadeInSound());
	}

	private void Update()
	{
		if (!routineRunning)
		{
			if (!PlayerHealth.playerHealth.IsPlayerAlive)
			{
				StartCoroutine(FadeOutSound());
				return;
			}

			if (PlayerHealth.playerHealth.IsPlayerAlive)
			{
				if (touchModeAcivated)
				{
					SoundForPropellerTouch();
				}

				if (accelerometerModeActivated)
				{
					//use input acceleration x
					SoundForPropellerAccelerometer();
				}
			}

			propellerSound.pitch = soundToMotionPitch;
		}
	}

	/// <summary>
	/// With exactly one touch the pitch climbs 1 per second. Otherwise it falls twice as fast, for
	/// example from 1.4 to 1 in 0.2 seconds.
	/// </summary>
	private void SoundForPropellerTouch()
	{
		if (Input.touchCount == 1)
		{
			soundToMotionPitch += Time.deltaTime;

			if (soundToMotionPitch >= maxSoundToPitch)
			{
				soundToMotionPitch = maxSoundToPitch;
			}
		}
		else
		{
			soundToMotionPitch -= (Time.deltaTime * 2f);

			if (soundToMotionPitch <= minSoundToPitch)
			{
				soundToMotionPitch = minSoundToPitch;
			}
		}
	}

	/// <summary>
	/// A tilt from 0.1 up to 0.15 caps the pitch at 1.2, which snaps any pitch above 1.2 down to
	/// 1.2 on the next frame. A tilt of 0.15 or more allows up to 1.4, and a tilt under 0.1 lets
	/// the pitch sink 1 per second to 1.
	/// </summary>
	private void SoundForPropellerAccelerometer()
	{
		if (Mathf.Abs(Input.acceleration.x) >= 0.1f && Mathf.Abs(Input.acceleration.x) < 0.15f)
		{
			soundToMotionPitch += Time.deltaTime;

			if (soundToMotionPitch >= (minSoundToPitch + 0.2f))
			{
				soundToMotionPitch = (minSoundToPitch + 0.2f);
			}
			return;
		}

		if (Mathf.Abs(Input.acceleration.x) >= 0.15f)
		{
			soundToMotionPitch += Time.deltaTime;

			if (soundToMotionPitch >= maxSoundToPitch)
			{
				soundToMotionPitch = maxSoundToPitch;
			}
		}
		else if (Mathf.Abs(Input.acceleration.x) < 0.1f)
		{
			soundToMotionPitch -= Time.deltaTime;

			if (soundToMotionPitch <= minSoundToPitch)
			{
				soundToMotionPitch = minSoundToPitch;
			}
		}
	}

	private IEnumerator FadeInSound()
	{
		routineRunning = true;
		// The clamp below sets the volume to exactly 0.4, which is what lets this equality test
		// end the loop.
		while (propellerSound.volume != 0.4f)
		{
			propellerSound.volume += Time.deltaTime / 2;

			if (propellerSound.volume > 0.4f)
			{
				propellerSound.volume = 0.4f;
			}

			yield return new WaitForFixedUpdate();
		}
		routineRunning = false;
	}

	public void EndOfLevelFadeOutPropeller()
	{
		StartCoroutine(FadeOutSound());
	}

	private IEnumerator FadeOutSound()
	{
		routineRunning = true;
		while (propellerSound.volume != 0f)
		{
			propellerSound.volume -= Time.deltaTime / 2;

			propellerSound.pitch -= Time.deltaTime / 2;
			if (propellerSound.pitch <= 0)
			{
				propellerSound.pitch = 0f;
			}

			yield return new WaitForFixedUpdate();

		}
		propellerSound.Stop();
	}

}
