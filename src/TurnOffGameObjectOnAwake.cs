/*
 * Deactivates its own GameObject as soon as it wakes and prints a log line.
 */
using UnityEngine;

public class TurnOffGameObjectOnAwake : MonoBehaviour
{
    private void Awake() 
    {
        gameObject.SetActive(false);
        print("off");
    }
}
