/*
 * Shows the intro scene's credit line and then the warning text, at font size 25, on this object's
 * Text component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class IntroSceneText : MonoBehaviour
{
	private Text gameText;
	
	private readonly string creatorMasterDude = "Created By \n Jordan Sample";
	
	private readonly string gameWarningText = "Warning: Game contains screen flashes, vibrant colors and camera shakes. \nThose with or have had a possible history of epilepsy, play at your own risk.";

	private void Awake()
	{
		gameText = GetComponent<Text>();
	}
	
	public void ShowCreatedByText()
	{
		gameText.text = creatorMasterDude;
	}
	
	public void ShowGameWarning()
	{
		gameText.fontSize = 25;
		gameText.text = gameWarningText;
	}

	/// <summary>
	/// Lowers alpha by 3 divided by seconds per unit of frame delta each step and clamps it at 0 to
	/// end the loop; with seconds 0.5 at 60 frames per second this takes about ten steps.
	/// </summary>
	private IEnumerator FadeOutCoroutine(float seconds)
	{
		float alpha = 1;
				
		while(alpha != 0)
		{
			alpha -= (1.0f / seconds) * 3.0f * Time.deltaTime;
			if(alpha < 0)
			{
				alpha = 0;
			}
			gameText.color = new Color(0f, 0f, 0f, alpha);
			yield return new WaitForSeconds(0.016666668f);
		}
	}
	
	/// <summary>
	/// The same schedule upward, clamped at 1; the colour stays black and only alpha changes.
	/// </summary>
	private IEnumerator FadeInCoroutine(float seconds)
	{
		float alpha = 0;
		
		while(alpha != 1)
		{
			alpha += (1.0f / seconds) * 3.0f * Time.deltaTime;
			if(alpha >= 1)
			{
				alpha = 1;
			}
			gameText.color = new Color(0f, 0f, 0f, alpha);
		yield return new WaitForSeconds(0.016666668f);
		}
	}
}
