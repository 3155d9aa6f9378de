/*
 * Decides which of six planes a finished run unlocks. Awake reads each plane's lock state from
 * UnlockablesControl into static flags, which outlive this object across scene loads. Start
 * reports the all-planes achievement when every flag is true. The caller sets Score_Time and
 * Score_CloseCallsPoints, then calls CheckScoresToSeeWhatPlanePlayerUnlocked. That method tests
 * each still-locked plane against its own limits and, on success, shows the plane at its display
 * index, saves it as unlocked and sets its flag.
 */
using UnityEngine;

public class PlayerUnlockedPlanes : MonoBehaviour
{
	public DisplayUnlockedPlanesText displayUnlockedPlanes;

	private static bool isOgPlaneUnlockedAlready = false;
	private static bool isPaperPlaneUnlockedAlready;
	private static bool isBirdPlaneUnlockedAlready;
	private static bool isPlaneTPlaneUnlockedAlready;
	private static bool isHoogePlaneUnlockedAlready;
	private static bool isCarPlaneUnlockedAlready;

	private float score_time;
	private ushort score_closeCallsPoints;

	public float Score_Time
	{
		set { score_time = value; }
	}

	public ushort Score_CloseCallsPoints
	{
		set { score_closeCallsPoints = value; }
	}

	private void Awake()
	{
		if (displayUnlockedPlanes == null)
		{
			displayUnlockedPlanes = FindObjectOfType<DisplayUnlockedPlanesText>();
		}

		UnlockablesControl uc = new UnlockablesControl();

		// Only flags that are still false are re-read, since a true flag already records the
		// unlock.
		if (!isOgPlaneUnlockedAlready)
		{
			isOgPlaneUnlockedAlready = !uc.GetIsPlaneLocked(GameConstants.OGPLANE);
		}
		if (!isPaperPlaneUnlockedAlready)
		{
			isPaperPlaneUnlockedAlready = !uc.GetIsPlaneLocked(GameConstants.PAPERPLANE);
		}
		if (!isBirdPlaneUnlockedAlready)
		{
			isBirdPlaneUnlockedAlready = !uc.GetIsPlaneLocked(GameConstants.BIRDPLANE);
		}
		if (!isPlaneTPlaneUnlockedAlready)
		{
			isPlaneTPlaneUnlockedAlready = !uc.GetIsPlaneLocked(GameConstants.PLANE_TPlane);
		}
		if (!isHoogePlaneUnlockedAlready)
		{
			isHoogePlaneUnlockedAlready = !uc.GetIsPlaneLocked(GameConstants.HOOGEPLANE);
		}
		if (!isCarPlaneUnlockedAlready)
		{
			isCarPlaneUnlockedAlready = !uc.GetIsPlaneLocked(GameConstants.CARPLANE);
		}
	}

	private void Start()
	{
		CheckIfAllPlanesUnlocked();
	}

	/// <summary>
	/// Runs only from Start, so a plane unlocked during a run counts toward the achievement the
	/// next time this object starts.
	/// </summary>
	void CheckIfAllPlanesUnlocked()
	{
		if (isBirdPlaneUnlockedAlready &&
			isCarPlaneUnlockedAlready &&
			isHoogePlaneUnlockedAlready &&
			isOgPlaneUnlockedAlready &&
			isPaperPlaneUnlockedAlready &&
			isPlaneTPlaneUnlockedAlready)
		{
			Achievements.UnlockedAllPlanes();
		}
	}

	/// <summary>
	/// Both score setters must be called first; otherwise the fields keep their previous values,
	/// which start at zero.
	/// </summary>
	public void CheckScoresToSeeWhatPlanePlayerUnlocked()
	{
		UnlockablesControl uc = new UnlockablesControl();

		CheckIfPlayerUnlockedOGPlane(ref uc);
		CheckIfPlayerUnlockedPaperPlane(ref uc);
		CheckIfPlayerUnlockedBirdPlane(ref uc);
		CheckIfPlayerUnlockedPlaneTPlane(ref uc);
		CheckIfPlayerUnlockedHoogePlane(ref uc);
		CheckIfPlayerUnlockedCarPlane(ref uc);

	}

	private void CheckIfPlayerUnlockedOGPlane(ref UnlockablesControl _u)
	{
		if (!isOgPlaneUnlockedAlready)
		{
			bool locked = _u.GetIsPlaneLocked(GameConstants.OGPLANE);
			if (locked)
			{
				float timeLimit = 10f;
				// A limit of 0 on an unsigned count always passes, so this plane needs only 10
				// seconds of time.
				ushort closeCallsLimit = 0;

				if (score_time >= timeLimit && score_closeCallsPoints >= closeCallsLimit)
				{
					// Display indexes 0 to 5 follow the order of the check calls above.
					byte index = 0;
					displayUnlockedPlanes.SetPlaneToUnlocked(index);
					_u.SetPlaneToUnlocked(GameConstants.OGPLANE);
					isOgPlaneUnlockedAlready = true;
				}
			}
		}
	}

	private void CheckIfPlayerUnlockedPaperPlane(ref UnlockablesControl _u)
	{
		if (!isPaperPlaneUnlockedAlready)
		{
			bool locked = _u.GetIsPlaneLocked(GameConstants.PAPERPLANE);
			if (locked)
			{
				float timeLimit = 60f;
				ushort closeCallsLimit = 10;

				// Unlike most of the checks, this one and the bird plane need the time to be at
				// most the limit. For example, 45 seconds with 12 close calls unlocks this plane.
				if (score_time <= timeLimit && score_closeCallsPoints >= closeCallsLimit)
				{
					byte index = 1;
					displayUnlockedPlanes.SetPlaneToUnlocked(index);
					_u.SetPlaneToUnlocked(GameConstants.PAPERPLANE);
					isPaperPlaneUnlockedAlready = true;
				}
			}
		}
	}

	private void CheckIfPlayerUnlockedBirdPlane(ref UnlockablesControl _u)
	{
		if (!isBirdPlaneUnlockedAlready)
		{
			bool locked = _u.GetIsPlaneLocked(GameConstants.BIRDPLANE);
			if (locked)
			{
				float timeLimit = 3f;
				ushort closeCallsLimit = 3;

				if (score_time <= timeLimit && score_closeCallsPoints >= closeCallsLimit)
				{
					byte index = 2;
					displayUnlockedPlanes.SetPlaneToUnlocked(index);
					_u.SetPlaneToUnlocked(GameConstants.BIRDPLANE);
					isBirdPlaneUnlockedAlready = true;
				}
			}
		}
	}

	private void CheckIfPlayerUnlockedPlaneTPlane(ref UnlockablesControl _u)
	{
		if (!isPlaneTPlaneUnlockedAlready)
		{
			bool locked = _u.GetIsPlaneLocked(GameConstants.PLANE_TPlane);
			if (locked)
			{
				// A time limit of 0 lets any non-negative time pass, so 25 close calls is the only
				// real requirement.
				float timeLimit = 0f;
				ushort closeCallsLimit = 25;

				if (score_time >= timeLimit && score_closeCallsPoints >= closeCallsLimit)
				{
					byte index = 3;
					displayUnlockedPlanes.SetPlaneToUnlocked(index);
					_u.SetPlaneToUnlocked(GameConstants.PLANE_TPlane);
					isPlaneTPlaneUnlockedAlready = true;
				}
			}
		}
	}

	private void CheckIfPlayerUnlockedHoogePlane(ref UnlockablesControl _u)
	{
		if (!isHoogePlaneUnlockedAlready)
		{
			bool locked = _u.GetIsPlaneLocked(GameConstants.HOOGEPLANE);
			if (locked)
			{
				float timeLimit = 200f;
				ushort closeCallsLimit = 0;

				if (score_time >= timeLimit && score_closeCallsPoints >= closeCallsLimit)
				{
					byte index = 4;
					displayUnlockedPlanes.SetPlaneToUnlocked(index);
					_u.SetPlaneToUnlocked(GameConstants.HOOGEPLANE);
					isHoogePlaneUnlockedAlready = true;
				}
			}
		}
	}

	private void CheckIfPlayerUnlockedCarPlane(ref UnlockablesControl _u)
	{
		if (!isCarPlaneUnlockedAlready)
		{
			bool locked = _u.GetIsPlaneLocked(GameConstants.CARPLANE);
			if (locked)
			{
				float timeLimit = 400f;
				ushort closeCallsLimit = 20;

				// Both limits must hold; for example, 450 seconds with 19 close calls does not
				// unlock this plane.
				if (score_time >= timeLimit && score_closeCallsPoints >= closeCallsLimit)
				{
					byte index = 5;
					displayUnlockedPlanes.SetPlaneToUnlocked(index);
					_u.SetPlaneToUnlocked(GameConstants.CARPLANE);
					isCarPlaneUnlockedAlready = true;
				}
			}
		}
	}

}
