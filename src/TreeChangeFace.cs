/*
 * Shows a random face on a tree each time it is enabled and hides every face when it is disabled,
 * so a pooled tree picks again on each reuse.
 */
using UnityEngine;

public class TreeChangeFace : MonoBehaviour
{
    [SerializeField]
    private GameObject notSmilingFace; 

    [SerializeField]
    private GameObject happyFace;

    [SerializeField]
    private GameObject sunglassFace; 

    private void OnEnable() {
        // The integer overload excludes its upper bound, giving 0 to 3. The value 3 falls to the
        // default case, which shows all three faces at once.
        byte randomFaces = (byte)Random.Range(0,4);
        switch(randomFaces)
        {
            case 0:
                notSmilingFace.SetActive(true); 
                break; 
            case 1: 
                happyFace.SetActive(true); 
                break; 
            case 2: 
                sunglassFace.SetActive(true); 
                break; 
            default: 
                sunglassFace.SetActive(true); 
                notSmilingFace.SetActive(true); 
                happyFace.SetActive(true);
                break; 
        }
    }

    /// <summary>
    /// Hides every face so the next OnEnable starts from none visible.
    /// </summary>
    private void OnDisable() {
        sunglassFace.SetActive(false);
        notSmilingFace.SetActive(false);
        happyFace.SetActive(false);        
    }
}
