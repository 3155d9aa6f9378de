/*
 * Scales a tree randomly on enable and restores unit scale on disable. Adding unit times a value
 * from -0.4 to 0.11 gives a scale between 0.6 and 1.11, and the reset keeps reuses from
 * compounding.
 */
using UnityEngine;

public class TreeResize : MonoBehaviour
{

    private void OnEnable() 
    {
        float sizeOfTree = Random.Range(-0.4f, 0.11f);
        transform.localScale += new Vector3(1.0f, 1.0f, 1.0f) * sizeOfTree;
    }

    private void OnDisable() {
        transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }


}
