/*
 * Plays level transition clips as one-shots through this object's AudioSource, but only when
 * SoundManager reports sound on. The clips sit in a serializable holder edited in the inspector,
 * and Awake assigns the static lts so other scripts can call these methods through it.
 */
using UnityEngine;

/// <summary>
/// Groups the four transition clips for inspector editing; each getter returns its clip, or null
/// when none is assigned.
/// </summary>
[System.Serializable]
internal sealed class TheLevelTransitionSounds
{
	[SerializeField]
	private AudioClip successSound;
	[SerializeField]
	private AudioClip playerDeathSound;
	[SerializeField]
	private AudioClip startGameTimerSound;
	[SerializeField]
	private AudioClip afterMountainsFastenSeatbeltSound;
	
	public AudioClip SuccessSound
	{
		get
		{
			if(successSound != null)
			{
				return successSound;
			}
			return null;
		}
	}
	
	public AudioClip PlayerDeathSound
	{
		get
		{
			if(playerDeathSound != null)
			{
				return playerDeathSound;
			}
			return null;
		}
	}
	
	public AudioClip StartGameTimerSound
	{
		get
		{
			if(startGameTimerSound != null)
			{
				return startGameTimerSound;
			}
			return null;
		
		}
	}
	
	
	public AudioClip AfterMountainsFastenSeatbeltSound
	{
		get
		{
			if(afterMountainsFastenSeatbeltSound != null)
			{
				return afterMountainsFastenSeatbeltSound;
			}
			return null;
		}
	}
}


public class LevelTransitionSounds : MonoBehaviour
{
	/// <summary>
	/// Holds the instance whose Awake ran last; it is null until some instance has run Awake.
	/// </summary>
	public static LevelTransitionSounds lts;
	
	private AudioSource audioSource;
	
	[SerializeField]
	private TheLevelTransitionSounds theLevelTransitionSounds = new TheLevelTransitionSounds();

	private void Awake()
	{
		lts = this;
		audioSource = GetComponent<AudioSource>();
	}
	
	
	private bool SoundIsOn()
	{
		return SoundManager.sm.IsSoundOn;
	}
	
	public void PlaySuccessSound()
	{
		if(SoundIsOn())
		{
			// Played as a one-shot at volume scale 1, so overlapping calls layer instead of
			// cutting each other off.
			audioSource.PlayOneShot(theLevelTransitionSounds.SuccessSound , 1);
		}
	}
	
	public void PlayPlayerDeathSound()
	{
		if(SoundIsOn())
		{
			audioSource.PlayOneShot(theLevelTransitionSounds.PlayerDeathSound , 1);
		}
	}
	
	public void PlayerStartGameTimerSound()
	{
		if(SoundIsOn())
		{
			audioSource.PlayOneShot(theLevelTransitionSounds.StartGameTimerSound , 1);
		}
	}
	
	
	public void PlayAfterMountainsFastenSeatbeltSound()
	{
		if(SoundIsOn())
		{
			audioSource.PlayOneShot(theLevelTransitionSounds.AfterMountainsFastenSeatbeltSound , 1);
		}
	}
}
