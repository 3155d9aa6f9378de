/*
 * Plays the opening on a timed coroutine: after one second it shows the credit text and starts the
 * screen fade-out, then 3 seconds later activates the plane and birds. After 2.5 more seconds it
 * shows the warning, 5 later it swaps the title objects, 1 later it starts the fade-in, and 1
 * later it picks the next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class IntroScene : MonoBehaviour
{
	[SerializeField]
	private GameObject fadeScreen;

	[SerializeField]
	private GameObject gameTitleInMenu;

	[SerializeField]
	private GameObject gameTitleIntransition;
	
	[SerializeField]
	private IntroSceneText introSceneText;
	
	public GameObject thePlane;
	public GameObject theBirds;
	
	private void Start()
	{
		StartCoroutine(IntroRoutine());
	}
	
	private IEnumerator IntroRoutine()
	{
		yield return new WaitForSeconds(1.0f);
		introSceneText.ShowCreatedByText();
		FadeOut();
		yield return new WaitForSeconds(3.0f);
		thePlane.SetActive(true);
		theBirds.SetActive(true);
		yield return new WaitForSeconds(2.5f);
		introSceneText.ShowGameWarning();
		yield return new WaitForSeconds(5.0f);
		SwitchGameObjectsOnAndOff();
		yield return new WaitForSeconds(1.0f);
		FadeIn();
		yield return new WaitForSeconds(1.0f);

		GoNextLevel();
	}
	
	
	private void FadeOut()
	{
		fadeScreen.GetComponent<FadeTheScreen>().FadeOut(0.5f);
	}
	
	private void SwitchGameObjectsOnAndOff()
	{
		gameTitleIntransition.SetActive(true);
		gameTitleInMenu.SetActive(false);
	}
	
	private void FadeIn()
	{
		fadeScreen.GetComponent<FadeTheScreen>().FadeIn(0.5f);
	}

	private void GoNextLevel()
	{
		int nextLevel = SceneManager.GetActiveScene().buildIndex + 1;
		int skipTutorial = SceneManager.GetActiveScene().buildIndex + 2;

		// A stored value of 0, or any value other than 1, counts as the first run: it stores 1 and
		// loads the next scene. Once the value is 1, it loads the scene two ahead instead. For
		// example, from build index 0 the first run loads 1, and later runs load 2.
		int tutorialLevelCleared = PlayerPrefs.GetInt("FirstTime", 0);
		
		switch(tutorialLevelCleared)
		{
			case 0:
				PlayerPrefs.SetInt("FirstTime", 1);
				SceneManager.LoadScene(nextLevel);
				break;
			
			case 1:
				SceneManager.LoadScene(skipTutorial);
				break;
				
			default:
				PlayerPrefs.SetInt("FirstTime", 1);
				SceneManager.LoadScene(nextLevel);
				break;
		}
	}
}
