/*
 * Hides the assigned plane section canvas by deactivating its GameObject.
 */
using UnityEngine;


public class ChoosePlaneSection : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    public Canvas planeSectionUI;


    //-----------------------------Public Methods--------------------------
    public void ExitPlaneSectionUI()
    {
       planeSectionUI.gameObject.SetActive(false);
    }
}
