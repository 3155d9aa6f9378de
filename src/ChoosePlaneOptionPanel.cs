/*
 * Runs a carousel of plane sections in which only one GameObject is visible at a time. Awake hides
 * every section, and OnEnable shows section 0. The left and right handlers hide the current
 * section, move the index with wrap-around and show the new one, playing a click sound each time.
 * OnDisable hides the current section, so the panel always reopens on the first one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class ChoosePlaneOptionPanel : MonoBehaviour
{
    //-----------------------------Fields--------------------------
    public GameObject[] planeSections;
  
    /// <summary>
    /// Byte index and count, so the array is limited to 255 sections.
    /// </summary>
    private byte sectionIndex;
    private byte numberOfPlaneSections;

    //-----------------------------MonoBehaviour Methods--------------------------
    private void Awake()
    {
        numberOfPlaneSections = (byte)planeSections.Length;
        for(byte i = 0; i < numberOfPlaneSections; i++)
        {
            planeSections[i].SetActive(false);
        }
    }

    private void OnEnable()
    {
        sectionIndex = 0;
        if (planeSections[sectionIndex] != null)
        {
            planeSections[sectionIndex].SetActive(true);
        }
    }

   //-----------------------------Public Methods--------------------------
    public void RightButtonHit()
    {
        ButtonSounds.bs.PlayControlsChangingSound();
        TurnOffCurrentPlaneSection();
        // Wraps forward. Example with 3 sections: index 2 goes to 0, and 0 or 1 just step up by
        // one.
        if (sectionIndex == numberOfPlaneSections - 1)
        {
           sectionIndex = 0;
        }
        else
        {
            sectionIndex++;
        }
        TurnOnNextPlaneSection();
    }

    public void LeftButtonHit()
    {
        ButtonSounds.bs.PlayControlsChangingSound();
        TurnOffCurrentPlaneSection();
        // Wraps backward. Example with 3 sections: index 0 goes to 2.
        if (sectionIndex == 0)
        {
            sectionIndex = (byte)(numberOfPlaneSections - 1);
        }
        else
        {
            sectionIndex--;
        }
        TurnOnNextPlaneSection();
    }

    //-----------------------------Private Methods--------------------------
    private void TurnOffCurrentPlaneSection()
    {
        if (planeSections[sectionIndex] != null)
        {
            planeSections[sectionIndex].SetActive(false);
        }
    }

    private void TurnOnNextPlaneSection()
    {
        if (planeSections[sectionIndex] != null)
        {
            planeSections[sectionIndex].SetActive(true);
        }
    }

    //-----------------------------MonoBehaviour Methods--------------------------
    private void OnDisable()
    {
        if (planeSections[sectionIndex] != null)
        {
            planeSections[sectionIndex].SetActive(false);
        }
    }
}
