using UnityEngine;

public class MainCamera : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        // this is the perfect distance for a view of 20-51 in x position.
        Vector3 cameraPos = new Vector3(0f, 8.42f, -30.32f);
        // Tilting down 10 degrees frames the play area from behind and above.
        Vector3 cameraRot = new Vector3(10f, 0f, 0f);

        gameObject.transform.position = cameraPos;
        gameObject.transform.rotation = Quaternion.Euler(cameraRot);
    }
}
