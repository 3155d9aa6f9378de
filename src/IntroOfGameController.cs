/*
 * Runs the tutorial as one coroutine: it starts the tutorial music and ocean sounds, then asks the
 * player to hold the left side, then the right side, then tilt the device both ways. Each step
 * ends with a success sound and a confirmation message, and the illustration and text helpers
 * handle visuals. It then waits for the choice buttons to be hidden, shows closing messages, stops
 * music and ambient sound, and calls IntroOfGame.GoToMainLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class IntroOfGameController : MonoBehaviour
{
	[SerializeField]
	private IntroOfGame introOfGame;

	[SerializeField]
	private IntroOfGameIllustrationInstruction gameIllustration;
	
	[SerializeField]
	private IntroOfGameTextInstructions gameText;
	
	[SerializeField]
	private ControllerManager controllerManager;
	
	[SerializeField]
	private GameObject choiceButtons;
	
	/// <summary>
	/// Progress flags, one per step; each wait loop below runs until its flag is set.
	/// </summary>
	private bool touchedLeftSide;
	private bool touchedRightSide;
	private bool rotatedDevice;
	
	private void Start()
	{
		GameMusic.gm.PlayTutorialMusic();
		EnviornmentSounds.es.PlayOceanSectionSounds();
		StartCoroutine(TouchInstruction());
	}
	
	private IEnumerator TouchInstruction()
	{
		byte touchCount = 0;
		
		byte maxTouchCountToConfirm = 5;
		
		// Both limits sit an eighth of the width from the centre, computed with integer division;
		// at 1080 pixels wide the left zone is x below 405 and the right zone x above 675, leaving
		// a dead band between them.
		float leftSideOfScreen = Screen.width / 2 - Screen.width / 8;
		float rightSideOfScreen = Screen.width / 2 + Screen.width / 8;

		// Touch control is switched on before the touch steps, and tilt control only before the
		// tilt step.
		controllerManager.TurnTheTouchOn();
		yield return new WaitForSeconds(2.0f);

		gameIllustration.ShowTouchIllustration();
		gameText.TouchLeftText();
		yield return new WaitForSeconds(0.5f);
		
		
		gameIllustration.PlayLeftParticles();
		// Adds one count per fixed step while exactly one finger is held stationary on that side;
		// five counts, not necessarily consecutive, confirm it.
		while(!touchedLeftSide)
		{
			if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				if(Input.GetTouch(0).position.x < leftSideOfScreen)
				{
					if(Input.GetTouch(0).position.x >= 0)
					{
						touchCount++;
					}
				}
			}
			
			if(touchCount >= maxTouchCountToConfirm)
			{
				touchedLeftSide = true;
			}
			yield return new WaitForFixedUpdate();
		}
		gameText.MakeTextInvisible();
		gameIllustration.StopAllParticles();
		yield return new WaitForSeconds(0.7f);
		LevelTransitionSounds.lts.PlaySuccessSound();
		gameText.TouchConfirmed();
		// Cleared so that the right-side step needs its own five counts.
		touchCount = 0;
		
		gameIllustration.HideRotationIllustration();
		
		gameText.MakeTextInvisible();
		
		yield return new WaitForSeconds(1.5f);

		gameText.TouchRightText();
		
		yield return new WaitForSeconds(0.5f);
		
		gameIllustration.PlayRightParticles();
		while(!touchedRightSide)
		{
			if(touchedRightSide)
			{
				break;
			}
		
			if(Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				if(Input.GetTouch(0).position.x > rightSideOfScreen)
				{
					touchCount++;
				}
			}
			if(touchCount >= maxTouchCountToConfirm)
			{
				touchedRightSide = true;
			}
			yield return new WaitForFixedUpdate();
		}
		
		gameIllustration.StopAllParticles();
		gameText.MakeTextInvisible();
		yield return new WaitForSeconds(0.7f);
		LevelTransitionSounds.lts.PlaySuccessSound();
		gameText.TouchConfirmedTwo();

		yield return new WaitForSeconds(1.5f);
		
		gameIllustration.HideTouchIllustration();
		gameIllustration.ShowRotationIllustration();
		gameText.RotationMoveText();
		controllerManager.TurnTheTiltOn();
		
		byte rotateLeftCount = 0;
		byte rotateRightCount = 0;
		
		// Each direction needs five fixed steps with accelerometer X beyond 0.1 in magnitude, so
		// small wobbles are ignored; the caps hold each count at five once it is reached.
		while(!rotatedDevice)
		{
			if(Input.acceleration.x < -0.1f)
			{
				rotateLeftCount++;
			}
			else if(Input.acceleration.x > 0.1f)
			{
				rotateRightCount++;
			}
			
			if(rotateLeftCount >= 5 && rotateRightCount >= 5)
			{
				rotatedDevice = true;
			}
			
			if(rotateLeftCount > 5)
			{
				rotateLeftCount = 5;
			}
			if(rotateRightCount > 5)
			{
				rotateRightCount = 5;
			}
			yield return new WaitForFixedUpdate();
		}
		
		yield return new WaitForSeconds(0.7f);
		LevelTransitionSounds.lts.PlaySuccessSound();

		gameText.TouchConfirmedThree();
		
		yield return new WaitForSeconds(1.0f);
		
		gameText.CanOnlyChooseOne();
		
		gameIllustration.HideRotationIllustration();
		
		yield return new WaitForSeconds(2.0f);
		
		gameText.ControlChoice();
		
		choiceButtons.SetActive(true);
		
		// Resumes only when choiceButtons is deactivated elsewhere.
		while(choiceButtons.activeSelf)
		{
			yield return new WaitForFixedUpdate();
		}
		
		ButtonSounds.bs.PlaySuccessButtonSound();
		
		gameText.MakeTextInvisible();
		
		gameText.YouCanChangeSettingInGame();
		
		yield return new WaitForSeconds(2.0f);
		
		gameText.YouCanChangeSensitivityInGame();
		
		yield return new WaitForSeconds(2.0f);
		
		gameText.GoodLuck();
		
		yield return new WaitForSeconds(2.0f);
		// Music and ambient sound are stopped before the scene transition begins.
		GameMusic.gm.OverrideAndStopMusic();
		EnviornmentSounds.es.StopAndOverrideEnvironmentSounds();
		introOfGame.GoToMainLevel();
	}
}
