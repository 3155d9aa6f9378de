/*
 * A trigger that moves the living player's plane to the x of a paired transform, shifted by a
 * plane-specific offset, with y and z set to 0. It also counts teleports in a static total toward
 * an achievement and reports each one to TeleportCounter.
 */
using UnityEngine;

public class TeleportPlayer : MonoBehaviour {
    [SerializeField]
    private Transform oppositePositionForTeleport;
    public Transform planePosition;
    public bool leftSide, rightSide;
    private float positionOffset;
    /// <summary>
    /// Static, so all instances share one total. Each instance's Start resets it to 0 on every
    /// scene load.
    /// </summary>
    private static ushort numberOfTeleports;

    private void Start() {
        numberOfTeleports = 0;
        byte typeOfPlane = 0;

        // With no plane assigned, the transform and plane index come from ChoosePlayerPlane. An
        // assigned plane always uses index 0, an offset of 31.
        if (planePosition == null) {
            ChoosePlayerPlane choosePlayerPlane = FindObjectOfType<ChoosePlayerPlane>();
            planePosition = ChoosePlayerPlane.GetTransformOfPlane();
            typeOfPlane = choosePlayerPlane.PlaneIndex;
            DeterminePlanePositionOffSet(typeOfPlane);
        } else if (planePosition != null) {
            typeOfPlane = 0;
            DeterminePlanePositionOffSet(typeOfPlane);
        }
    }

    private void DeterminePlanePositionOffSet(byte _typeOfPlane) {
        switch (_typeOfPlane) {
            case 0:
                positionOffset = 31f;
                break;

            case 1:
                positionOffset = 32f;
                break;

            case 2:
                positionOffset = 32f;
                break;

            case 3:
                positionOffset = 28f;
                break;

            case 4:
                positionOffset = 33f;
                break;

            case 5:
                positionOffset = 38f;
                break;

            case 6:
                positionOffset = 34f;
                break;

            // Any index outside 0 to 6 gets an offset of 30.
            default:
                positionOffset = 30f;
                break;
        }
    }

    private void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag(GameConstants.player) && PlayerHealth.playerHealth.IsPlayerAlive) {
            TeleportThePlayer();
            CountTeleports();
            FindObjectOfType<TeleportCounter>().PlayerTeleportedCountIt();
        }
    }

    private void CountTeleports() {
        ushort maxNumberOfTeleports = 420;
        ushort numOfTeleportsTillAchievement = 400;
        numberOfTeleports++;
        // Because the total is capped at 420, it reaches 400 only once per scene load, so the
        // achievement fires once.
        if (numberOfTeleports == numOfTeleportsTillAchievement) {
            Achievements.TeleportingLover();
        }
        if (numberOfTeleports > maxNumberOfTeleports) {
            numberOfTeleports = maxNumberOfTeleports;
        }
    }

    private void TeleportThePlayer() {
        if (leftSide) {
            // The left side subtracts the offset: an opposite x of 100 with offset 31 puts the
            // plane at x 69. The right side adds it, and with neither flag set the plane stays
            // where it is.
            planePosition.position = new Vector3(oppositePositionForTeleport.position.x - positionOffset, 0f, 0f);
        } else if (rightSide) {
            planePosition.position = new Vector3(oppositePositionForTeleport.position.x + positionOffset, 0f, 0f);
        }
    }
}
