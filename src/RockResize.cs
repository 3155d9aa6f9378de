/*
 * Adds a random -0.5 to 0.1 to each scale axis on enable and sets the scale back to 1 on disable,
 * so reuse never compounds the change.
 */
using UnityEngine;

public class RockResize : MonoBehaviour
{
    private void OnEnable()
    {
        float sizeValue = Random.Range(-0.5f, 0.1f);
        transform.localScale += (Vector3.one * sizeValue);
    }

    private void OnDisable()
    {
        Vector3 sizeDefault = new Vector3(1.0f, 1.0f, 1.0f);
        transform.localScale = sizeDefault;
    }
}
