/*
 * Scrolls a snow tile toward negative local z and returns it to local z 240 on reaching 0. This
 * happens only while the static flag is true; the flag is shared by every tile and set by
 * SnowGroundSystem.
 */
using UnityEngine;

public class SnowGroundMoving : MonoBehaviour
{
    private Transform thisTransform;
    private static bool snowSectionMoving = false;
    public static bool SnowSectionMoving { set { snowSectionMoving = value; } }

    private void Awake()
    {
        thisTransform = GetComponent<Transform>();
    }

    private void Start()
    {
        // Each tile's Start clears the shared flag, so a true value set before the tiles start is
        // lost.
        snowSectionMoving = false;
    }

    private void Update()
    {
        if (!snowSectionMoving)
        {
            return;
        }

        // A tile stepped to, say, -0.3 goes to exactly 240, and the overshoot is dropped.
        if (thisTransform.localPosition.z <= 0.0f)
        {
            thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, 0.0f);
            MoveBack();
        }

        thisTransform.Translate(new Vector3(0, 0, -1 * Time.deltaTime * GameConstants.objectSpeed));
    }

    private void MoveBack()
    {
        thisTransform.localPosition = new Vector3(thisTransform.localPosition.x, thisTransform.localPosition.y, 240.0f);
    }
}
