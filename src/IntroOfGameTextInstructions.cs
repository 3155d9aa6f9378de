/*
 * Holds the tutorial's instruction strings and shows them on one Text component; each message
 * method swaps in its string and starts a fade of black text from transparent to opaque.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class IntroOfGameTextInstructions : MonoBehaviour
{
	/// <summary>
	/// Nominal fade length in seconds; the loops change alpha at 3 divided by this value per
	/// second, so 0.5 gives a rate of 6 and a full fade in about a sixth of a second.
	/// </summary>
	private const float fadeTimer = 0.5f;

	private Text instructionText;
	
	private readonly string leftInstruction = "Touch the left side of the screen to fly left.";
	
	private readonly string confirmTouchNice = "Nice!";
	
	private readonly string confirmTouchAwesome = "Awesome!";
	
	private readonly string confirmTouchRadical = "Radical!";
	
	private readonly string rightInstruction = "Now try touching the right side to fly right.";

	private readonly string rotationInstruction = "You can tilt your device to fly, too.";
	
	private readonly string canOnlyMoveOneWay = "But you can only choose one way to fly.";
	
	private readonly string controlChoice = "How do you want to fly?";
	
	private readonly string youCanChangeSetting = "You can always change setting in game";
	
	private readonly string youCanChangeSettingSensitivity = "And also change the sensitivity.";
	
	private readonly string goodLuck = "Good Luck!";

	private void Awake()
	{
		instructionText = GetComponent<Text>();
	}

	/// <summary>
	/// Each message call starts a new fade from alpha 0, so the text turns transparent before
	/// fading in again.
	/// </summary>
	public void TouchLeftText()
	{
		instructionText.text = leftInstruction;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void TouchConfirmed()
	{
		instructionText.text = confirmTouchNice;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void TouchConfirmedTwo()
	{
		instructionText.text = confirmTouchAwesome;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void TouchConfirmedThree()
	{
		instructionText.text = confirmTouchRadical;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void TouchRightText()
	{
		instructionText.text = rightInstruction;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void RotationMoveText()
	{
		instructionText.text = rotationInstruction;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void CanOnlyChooseOne()
	{
		instructionText.text = canOnlyMoveOneWay;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void ControlChoice()
	{
		instructionText.text = controlChoice;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void YouCanChangeSettingInGame()
	{
		instructionText.text = youCanChangeSetting;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void YouCanChangeSensitivityInGame()
	{
		instructionText.text = youCanChangeSettingSensitivity;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void GoodLuck()
	{
		instructionText.text = goodLuck;
		StartCoroutine(FadeInCoroutine(fadeTimer));
	}
	
	public void MakeTextInvisible()
	{
		FadeOutCoroutine(fadeTimer);
	}
	
	/// <summary>
	/// Mirrors the fade-in: lowers alpha at the same rate and clamps it at 0, so the loop ends
	/// exactly at zero.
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
			instructionText.color = new Color(0f, 0f, 0f, alpha);
			yield return new WaitForSeconds(0.016666668f);
		}
	}
	
	/// <summary>
	/// Raises alpha by (1/seconds)*3*Time.deltaTime each step and clamps at 1 so the exact != 1
	/// exit test is reached; with seconds 0.5 at 60 frames per second each step adds 0.1, so it
	/// takes about ten steps.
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
			instructionText.color = new Color(0f, 0f, 0f, alpha);
			yield return new WaitForSeconds(0.016666668f);
		}
	}
}
