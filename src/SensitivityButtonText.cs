/*
 * Writes one of seven sensitivity labels to this object's Text. The label is chosen by the stored
 * PlaneMovementIndex on enable, or by a given index. Indexes run 0 to 6, so 3 gives "medium".
 */
using UnityEngine;
using UnityEngine.UI;

public class SensitivityButtonText : MonoBehaviour
{
    [SerializeField] private PlayerPreferences playerPreferences;

    private void Awake()
    {
        if (playerPreferences == null)
        {
            // Falls back to a PlayerPreferences on this same object.
            playerPreferences = GetComponent<PlayerPreferences>();
        }
    }

    private void OnEnable()
    {
        string[] sensitivityStr = { "very low", "low", "low-medium", "medium", "medium-high", "high", "very high" };
        Text btnText = GetComponent<Text>();
        btnText.text = sensitivityStr[playerPreferences.PlaneMovementIndex];
    }

    public void SetSensitivityText(byte levelIndex)
    {
        string[] sensitivityStr = { "very low", "low", "low-medium", "medium", "medium-high", "high", "very high" };
        Text btnText = GetComponent<Text>();
        btnText.text = sensitivityStr[levelIndex];
    }
}
