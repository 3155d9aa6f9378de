/*
 * Turns a lightning position value from 0 to 5 into flash time, strength and speed, then passes
 * them to the FlashTheScreen found in Awake, if there is one.
 */
using UnityEngine;

public class LightningFlash : MonoBehaviour
{
	private FlashTheScreen lightningFlashes;
	
	private void Awake()
	{
		lightningFlashes = FindObjectOfType<FlashTheScreen>();
	}
	
	public void FlashByPositionOfLightningStrike(byte _lightningPosition)
	{
		float flashTime = 0.0f;
		float flashStrength = 0.0f;
		float flashSpeed = 0.0f;
		
		ChangeFlashDependingOnLightningPositionValue(_lightningPosition, ref flashTime, ref flashStrength, ref flashSpeed);

		if(lightningFlashes != null)
		{
			lightningFlashes.StartTheFlash(flashTime, flashStrength, flashSpeed);
		}
	}
	
	/// <summary>
	/// Higher values give a shorter, weaker flash with a larger speed figure: 0 gives time 0.15,
	/// strength 1.0 and speed 0.05, while 5 gives 0.01, 0.6 and 0.15. Any value above 5 only prints
	/// a message and leaves all three at 0.
	/// </summary>
	private void ChangeFlashDependingOnLightningPositionValue(byte _lightningPositionValue, ref float _flashTime, ref float _flashStrength, ref float _flashSpeed)
	{
		switch(_lightningPositionValue)
		{
			case 0:
				_flashTime = 0.15f;
				_flashStrength = 1.0f;
				_flashSpeed = 0.05f;
				break;
			
			case 1:
				_flashTime = 0.1f;
				_flashStrength = 0.9f;
				_flashSpeed = 0.075f;
				break;
				
			case 2:
				_flashTime = 0.09f;
				_flashStrength = 0.8f;
				_flashSpeed = 0.09f;
				break;

			case 3:
				_flashTime = 0.06f;
				_flashStrength = 0.75f;
				_flashSpeed = 0.1f;
				break;
				
			case 4:
				_flashTime = 0.04f;
				_flashStrength = 0.7f;
				_flashSpeed = 0.125f;
				break;

			case 5:
				_flashTime = 0.01f;
				_flashStrength = 0.6f;
				_flashSpeed = 0.15f;
				break;
				
			default:
				print("SHOULD NOT RUN");
				break;
		}
	}
}
