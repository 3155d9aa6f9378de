/*
 * On wake, keeps its game object when leaveOnObject is ticked and destroys it otherwise.
 */
using UnityEngine;

public class SetObject : MonoBehaviour
{
    [SerializeField] private bool leaveOnObject;

    private void Awake()
    {
        if (leaveOnObject)
        {
            gameObject.SetActive(leaveOnObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
