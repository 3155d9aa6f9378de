using UnityEngine;

public class BoundaryTowerPositionToResolution : MonoBehaviour
{
    [SerializeField]
    Transform boundaryTowerLeft, boundaryTowerRight;

    // Extends the boundaries on all platforms depending on the ability of the plane
    private void Start()
    {
        // This will be a whole number i.e. 16 or 15 or 20
        int screenResulution = (int)(((float)Screen.width / (float)Screen.height) * 10f);
        // A wider-flying plane pushes both towers out by the same amount.
        float offsetBoundaryXByTypeOfPlane = DetermineTypeOfPlaneToGetOffsetValue();

        ChangeBoundaryPositionsByDeterminingTheScreenResolution(screenResulution, offsetBoundaryXByTypeOfPlane);
    }

    // Determines the resolution of the mobile platform to change the boundaries x
    // Since on tablets, the screen width is much bigger than the phone devices
    private void ChangeBoundaryPositionsByDeterminingTheScreenResolution(int _screenResolution, float _offsetBoundariesByTypeOfPlane)
    {
        // Only ratios of 13, 15, 16 and 17 are matched; any other value, including portrait
        // screens, uses the widest default of 83.
        switch (_screenResolution)
        {
            // iPad 3 / 4 Mini 2 / Retina
            case 15:
                // x aspect 1024 / 768
                ChangeBoundaryPosition(68 + _offsetBoundariesByTypeOfPlane);
                break;
            // iPhone 4 / 4s
            case 13:
                // This option is set for older devices like iPhone 3G - iPhone 4s
                ChangeBoundaryPosition(64 + _offsetBoundariesByTypeOfPlane);
                break;

            // iPhone X
            case 17:
                ChangeBoundaryPosition(73 + _offsetBoundariesByTypeOfPlane);
                break;

            // iPad 5 / 6
            case 16:
                ChangeBoundaryPosition(69.5f + _offsetBoundariesByTypeOfPlane);
                break;

            default:
                Debug.Log("SHOULD NOT RUN - RESOLUTION OF SCREEN NOT DETERMINED");
                ChangeBoundaryPosition(83 + _offsetBoundariesByTypeOfPlane);
                break;
        }
    }

    private byte DetermineTypeOfPlane()
    {
        var planeType = FindObjectOfType<ChoosePlayerPlane>();

        if (planeType != null)
        {
            // Without a ChoosePlayerPlane in the scene, index 0 is used and there is no offset.
            return planeType.PlaneIndex;
        }

        // Default return value since previously was basic plane
        return 0;

    }

    private float DetermineTypeOfPlaneToGetOffsetValue()
    {
        byte planeIndex = DetermineTypeOfPlane();

        // For moving the boundaries for different types of planes
        float offset = 0.0f;
        // Indexes outside 0 to 6 get no offset.
        switch (planeIndex)
        {
            case 0:
                offset = 0.0f;
                break;
            case 1:
                offset = 1f;
                break;
            case 2:
                offset = -3.5f;
                break;
            case 3:
                offset = -3.5f;
                break;
            case 4:
                offset = 3f;
                break;
            case 5:
                offset = 15f;
                break;
            case 6:
                offset = 1f;
                break;

            default:
                offset = 0f;
                break;
        }

        return offset;
    }

    private void ChangeBoundaryPosition(float pos_x)
    {
        // Towers are mirrored around x 0; only x changes and the height and depth set in the scene
        // are kept.
        boundaryTowerLeft.position = new Vector3(-pos_x, boundaryTowerLeft.position.y, boundaryTowerLeft.position.z);
        boundaryTowerRight.position = new Vector3(pos_x, boundaryTowerRight.position.y, boundaryTowerRight.position.z);
    }
}
