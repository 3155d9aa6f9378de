/*
 * Steps through instructionsArray one panel at a time, each advanced by a new touch, while the
 * tap-to-continue prompt stays visible; after the last panel it hides the panel and the prompt and
 * calls menuUI.ExitHelpPanel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HelpPlayerInstructions : MonoBehaviour
{
	public StartGame menuUI;
	public GameObject tapToContinueTextObj;

	public GameObject[] instructionsArray;
	
	public void ShowInstructions()
	{
		StartCoroutine(ShowInstructionsRoutine());
	}
	
	private IEnumerator ShowInstructionsRoutine()
	{
		bool goToNextInstruction = false;
		tapToContinueTextObj.SetActive(true);
	
		for(int i = 0; i < instructionsArray.Length; i++)
		{
			if(i == 0)
			{
				instructionsArray[i].SetActive(true);
			}
			else
			{
				ButtonSounds.bs.PlayAcceptButtonSound();
				instructionsArray[i - 1].SetActive(false);
				instructionsArray[i].SetActive(true);
			}

			// Only a touch in the Began phase advances, so a finger still held from the previous
			// panel does not skip ahead.
			while(!goToNextInstruction)
			{
				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						goToNextInstruction = true;
					}
				}
				yield return null;
			}
			goToNextInstruction = false;
		}
		
		instructionsArray[instructionsArray.Length - 1].SetActive(false);
		tapToContinueTextObj.SetActive(false);
		
		menuUI.ExitHelpPanel();
	}
}
