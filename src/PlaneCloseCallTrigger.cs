/*
 * Raises a static scoring event when an enemy-tagged collider leaves this trigger while the player
 * is alive. bonusCloseCall picks the bonus event instead of the normal one.
 */
using UnityEngine;

public class PlaneCloseCallTrigger : MonoBehaviour
{

	public delegate void PlayerHasScoredPointForCloseEncounter();
	public static event PlayerHasScoredPointForCloseEncounter OnPlayerHasScoredPointForCloseEncounter;

	public static event PlayerHasScoredPointForCloseEncounter OnPlayerHasScoredBonusCloseEncounter;

	public bool bonusCloseCall = false;

	private void OnTriggerExit(Collider obj)
	{
		if (!PlayerHealth.playerHealth.IsPlayerAlive) return;

		// The alive check happens at exit time, so an enemy whose hit killed the player scores
		// nothing when it leaves.
		if (!obj.CompareTag(GameConstants.enemy)) return;

		if (bonusCloseCall)
		{
			if (OnPlayerHasScoredBonusCloseEncounter != null)
				OnPlayerHasScoredBonusCloseEncounter.Invoke();
		}
		else
		{
			if (OnPlayerHasScoredPointForCloseEncounter != null)
				OnPlayerHasScoredPointForCloseEncounter.Invoke();
		}
	}

}
