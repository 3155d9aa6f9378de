/*
 * Marks this instance when the player enters the vane trigger. On disable, if the player is still
 * alive, it fires the achievement and sets a static flag shared by all instances, so it fires only
 * once.
 */
using UnityEngine;

public class WindmillVaneTrigger : MonoBehaviour
{
    private bool flewThroughOnce;

    private static bool achievementAlreadyUnlocked = false;



    private void OnTriggerEnter(Collider obj)
    {
        if (!achievementAlreadyUnlocked && !flewThroughOnce && obj.CompareTag(GameConstants.player))
        {
            flewThroughOnce = true;
        }
    }



    private void OnDisable()
    {
        if (flewThroughOnce && PlayerHealth.playerHealth.IsPlayerAlive)
        {
            achievementAlreadyUnlocked = true;
            Achievements.FlewThroughTheWindmillVane();
        }

        flewThroughOnce = false;
    }
}
