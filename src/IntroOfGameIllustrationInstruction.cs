/*
 * Wraps the tutorial's two illustrations and two particle effects; the show and hide calls toggle
 * the touch and rotation illustrations, and each play call stops the other side's particles before
 * starting its own, so switching sides leaves only the new side running.
 */
using UnityEngine;

public class IntroOfGameIllustrationInstruction : MonoBehaviour
{
	[SerializeField]
	private GameObject howToMoveTouchIllustration;

	[SerializeField]
	private GameObject howToMoveRotationIllustration;
	
	[SerializeField]
	private ParticleSystem leftParticles;

	[SerializeField]
	private ParticleSystem rightParticles;
	
	private void Start()
	{
		// The touch illustration starts hidden until the controller shows it.
		if(howToMoveTouchIllustration.activeSelf)
		{
			howToMoveTouchIllustration.SetActive(false);
		}
	}
	
	public void ShowTouchIllustration()
	{
		howToMoveTouchIllustration.SetActive(true);
	}
	
	public void HideTouchIllustration()
	{
		howToMoveTouchIllustration.SetActive(false);
	}
	
	public void ShowRotationIllustration()
	{
		howToMoveRotationIllustration.SetActive(true);
	}
	
	public void HideRotationIllustration()
	{
		howToMoveRotationIllustration.SetActive(false);
	}
	
	public void StopAllParticles()
	{
		rightParticles.Stop();
		leftParticles.Stop();
	}
	
	public void PlayLeftParticles()
	{
		if(rightParticles.isPlaying)
		{
			rightParticles.Stop();
		}
		leftParticles.Play();
	}
	
	public void PlayRightParticles()
	{
		if(leftParticles.isPlaying)
		{
			leftParticles.Stop();
		}
		rightParticles.Play();
		
	}
}
