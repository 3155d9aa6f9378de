using UnityEngine;

// Turns on the child objects in the window_cardinal and the duck and seagull when the fly animation is triggered
public class BirdTurnOnChildrenObjects : MonoBehaviour
{

    [SerializeField]
    private GameObject mainBirdObject;

    void OnEnable()
    {
        // Activates the child bird each time this object is enabled, so a bird disabled after a
        // crash shows again on reuse.
        mainBirdObject.SetActive(true);
    }
}
