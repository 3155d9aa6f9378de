/*
 * Stores the plane control sensitivity as one of seven levels, 0 to 6; each level sets tilt speed,
 * tilt rotation speed and touch acceleration from the three enums together. OnEnable restores the
 * level from the saved tilt speed. SensitivityButton steps to the next level and updates the
 * button text. Both SensitivityButton and OnDestroy save the current tilt speed under
 * planeMovementSpeed. The saved number is the tilt speed, such as 14, not the level index, so
 * OnEnable maps it back through these enum values.
 */
using UnityEngine;

public class PlayerPreferences : MonoBehaviour
{
	/// <summary>
	/// Tilt speed per level. These values also serve as the saved setting, so changing one means a
	/// previously saved value matches no case and restores as medium.
	/// </summary>
	private enum PlaneSpeeds : byte
	{
		veryLowSpeed = 2,
		lowSpeed = 6,
		lowMediumSpeed = 10,
		mediumSpeed = 14,
		mediumHighSpeed = 18,
		highSpeed = 22,
		veryHighSpeed = 26
	}

	/// <summary>
	/// Rotation speed per level, listed in level order 0 to 6, matching the other two enums.
	/// </summary>
	private enum PlaneRotationSpeeds : byte
	{
		veryLow = 10,
		low = 14,
		lowMedium = 18,
		medium = 22,
		mediumHigh = 23,
		high = 25,
		veryHigh = 28
	}

	private enum PlaneTouchSpeed : byte
	{
		veryLow = 1,
		low = 2,
		lowMedium = 4,
		medium = 6,
		mediumHigh = 8,
		high = 10,
		veryHigh = 16
	}

	[SerializeField]
	private AccelerometerLeftRight planeTiltMovement;

	[SerializeField]
	private AccelerometerRotation planeTiltRotation;

	[SerializeField]
	private TouchController planeTouchMovement;

	[SerializeField]
	private SensitivityButtonText sensitivityButtonText;

	/// <summary>
	/// Current level, 0 to 6. The setters that take a speed set it; the others rely on
	/// SensitivityButton having set it already.
	/// </summary>
	private byte planeMovementIndex;

	public byte PlaneMovementIndex
	{
		get { return planeMovementIndex; }
	}

	/// <summary>
	/// Fills any reference left empty in the inspector by searching the scene. This runs before
	/// OnEnable, which needs these references.
	/// </summary>
	private void Awake()
	{
		if (planeTiltMovement == null)
		{
			planeTiltMovement = FindObjectOfType<AccelerometerLeftRight>();
		}

		if (planeTiltRotation == null)
		{
			planeTiltRotation = FindObjectOfType<AccelerometerRotation>();
		}

		if (planeTouchMovement == null)
		{
			planeTouchMovement = FindObjectOfType<TouchController>();
		}

		if (sensitivityButtonText == null)
		{
			sensitivityButtonText = FindObjectOfType<SensitivityButtonText>();
		}
	}

	/// <summary>
	/// A missing or unknown saved value falls back to medium; in that case the saved value itself,
	/// not 14, is passed to SetMediumSpeed as the tilt speed.
	/// </summary>
	private void OnEnable()
	{
		int savedSpeed = PlayerPrefs.GetInt("planeMovementSpeed", (int)PlaneSpeeds.mediumSpeed);

		switch (savedSpeed)
		{
			case (int)PlaneSpeeds.veryLowSpeed:
			SetVeryLowSpeed(savedSpeed);
			break;

			case (int)PlaneSpeeds.lowSpeed:
			SetLowSpeed(savedSpeed);
			break;

			case (int)PlaneSpeeds.lowMediumSpeed:
			SetLowMediumSpeed(savedSpeed);
			break;

			case (int)PlaneSpeeds.mediumSpeed:
			SetMediumSpeed(savedSpeed);
			break;

			case (int)PlaneSpeeds.mediumHighSpeed:
			SetMediumHighSpeed(savedSpeed);
			break;

			case (int)PlaneSpeeds.highSpeed:
			SetHighSpeed(savedSpeed);
			break;

			case (int)PlaneSpeeds.veryHighSpeed:
			SetVeryHighSpeed(savedSpeed);
			break;

			default:
			SetMediumSpeed(savedSpeed);
			break;
		}
	}

	/// <summary>
	/// Used only when restoring a saved setting. Unlike the overloads without a parameter, it
	/// records the level index and leaves the button text alone.
	/// </summary>
	private void SetVeryLowSpeed(int speed)
	{
		planeMovementIndex = 0;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.veryLow;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.veryLow;
	}

	private void SetLowSpeed(int speed)
	{
		planeMovementIndex = 1;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.low;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.low;
	}

	private void SetLowMediumSpeed(int speed)
	{
		planeMovementIndex = 2;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.lowMedium;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.lowMedium;
	}

	private void SetMediumSpeed(int speed)
	{
		planeMovementIndex = 3;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.medium;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.medium;
	}

	private void SetMediumHighSpeed(int speed)
	{
		planeMovementIndex = 4;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.mediumHigh;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.mediumHigh;
	}

	private void SetHighSpeed(int speed)
	{
		planeMovementIndex = 5;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.high;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.high;
	}

	private void SetVeryHighSpeed(int speed)
	{
		planeMovementIndex = 6;

		planeTiltMovement.Speed = speed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.veryHigh;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.veryHigh;
	}

	/// <summary>
	/// Cycles forward and wraps 6 back to 0; for example, a press at very high gives very low and
	/// saves 2.
	/// </summary>
	public void SensitivityButton()
	{
		ButtonSounds.bs.PlaySensitivityChangingSound();

		planeMovementIndex++;

		if (planeMovementIndex > 6)
			planeMovementIndex = 0;

		switch (planeMovementIndex)
		{
			case 0:
			SetVeryLowSpeed();
			break;

			case 1:
			SetLowSpeed();
			break;

			case 2:
			SetLowMediumSpeed();
			break;

			case 3:
			SetMediumSpeed();
			break;

			case 4:
			SetMediumHighSpeed();
			break;

			case 5:
			SetHighSpeed();
			break;

			case 6:
			SetVeryHighSpeed();
			break;
		}

		// After the switch, Speed holds one of the whole enum values, so the int cast saves it
		// without loss, for example 22f as 22.
		PlayerPrefs.SetInt("planeMovementSpeed", (int)planeTiltMovement.Speed);
	}

	/// <summary>
	/// Applies level 0 and shows it on the button. The level index itself was already set by
	/// SensitivityButton.
	/// </summary>
	private void SetVeryLowSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.veryLowSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.veryLow;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.veryLow;

		sensitivityButtonText.SetSensitivityText(0);
	}

	private void SetLowSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.lowSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.low;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.low;

		sensitivityButtonText.SetSensitivityText(1);
	}

	private void SetLowMediumSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.lowMediumSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.lowMedium;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.lowMedium;

		sensitivityButtonText.SetSensitivityText(2);
	}

	private void SetMediumSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.mediumSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.medium;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.medium;

		sensitivityButtonText.SetSensitivityText(3);
	}

	private void SetMediumHighSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.mediumHighSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.mediumHigh;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.mediumHigh;

		sensitivityButtonText.SetSensitivityText(4);
	}

	private void SetHighSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.highSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.high;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.high;

		sensitivityButtonText.SetSensitivityText(5);
	}

	private void SetVeryHighSpeed()
	{
		planeTiltMovement.Speed = (float)PlaneSpeeds.veryHighSpeed;

		planeTiltRotation.RotatingSpeed = (float)PlaneRotationSpeeds.veryHigh;

		planeTouchMovement.Acceleration = (float)PlaneTouchSpeed.veryHigh;

		sensitivityButtonText.SetSensitivityText(6);
	}

	/// <summary>
	/// If the saved value matched no level, this writes that same value back, because OnEnable
	/// passed it through unchanged as the tilt speed.
	/// </summary>
	private void OnDestroy()
	{
		PlayerPrefs.SetInt("planeMovementSpeed", (int)planeTiltMovement.Speed);
	}

}
