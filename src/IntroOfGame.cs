/*
 * Runs the 0.5 second screen fade-out at start and hides the title after 1.5 seconds;
 * GoToMainLevel shows the title, fades the propeller sound if one exists, starts the fade-in and
 * loads the next scene in build order one second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroOfGame : MonoBehaviour
{
	[SerializeField]
	private GameObject fadeOutScreen;

	[SerializeField]
	private GameObject fadeInScreen;
	
	[SerializeField]
	private GameObject gameTitle;

	private void Start()
	{
		// Activates the fade screen if it is off, then runs the same 0.5 second fade-out in either
		// case.
		if(fadeOutScreen.activeSelf)
		{
			fadeOutScreen.GetComponent<FadeTheScreen>().FadeOut(0.5f);
		}
		else if(!fadeOutScreen.activeSelf)
		{
			fadeOutScreen.SetActive(true);
			fadeOutScreen.GetComponent<FadeTheScreen>().FadeOut(0.5f);
		}
		Invoke("TurnOffGameTitle", 1.5f);
	}
	
	private void TurnOffGameTitle()
	{
		gameTitle.SetActive(false);
	}
	
	public void GoToMainLevel()
	{
		PlanePropellerSound planePropellerSound = FindObjectOfType<PlanePropellerSound>();
		fadeInScreen.SetActive(true);
		gameTitle.SetActive(true);
		
		if(planePropellerSound != null)
		{
			planePropellerSound.EndOfLevelFadeOutPropeller();
		}
		
		fadeInScreen.GetComponent<FadeTheScreen>().FadeIn(0.5f);
		Invoke("GoToTheMainLevel", 1.0f);
	}
	
	private void GoToTheMainLevel()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}
}
