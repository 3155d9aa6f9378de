/*
 * Hides a car wheel when it lands on ground-tagged geometry, optionally turning on a poof particle
 * object in its place. Hits at z below -10 are ignored.
 */
using UnityEngine;


public class CarWheelCollision : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    public GameObject poofParticlesObj;


    //-----------------------------Collision Methods--------------------------
    private void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag(GameConstants.ground))
        {
            // Only contacts at z >= -10 count. A wheel further back stays active when it touches
            // ground.
            if (transform.position.z >= -10)
            {
                if(poofParticlesObj != null)
                {
                    poofParticlesObj.SetActive(true);
                }
                if(gameObject.activeSelf)
                {
                    gameObject.SetActive(false);
                }
            }

        }
    }
}
