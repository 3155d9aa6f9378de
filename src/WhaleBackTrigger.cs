/*
 * Marks this instance when the player leaves its trigger. On disable, if the player is alive, it
 * fires the achievement and sets a static flag shared by all instances, so it fires only once.
 */
using UnityEngine;

public class WhaleBackTrigger : MonoBehaviour
{
    static private bool achivementUnlocked = false;
    private bool flewThroughOnce;



    private void OnTriggerExit(Collider obj)
    {
        if (!achivementUnlocked && !flewThroughOnce && obj.CompareTag(GameConstants.player))
        {
            flewThroughOnce = true;
        }
    }



    private void OnDisable()
    {
        if (flewThroughOnce && PlayerHealth.playerHealth.IsPlayerAlive)
        {
            achivementUnlocked = true;
            Achievements.FlewOverTheWhale();
        }

        flewThroughOnce = false;
    }
}
