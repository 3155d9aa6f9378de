/*
 * Counts player teleports made after the game has started, as reported by TeleportPlayer. It logs
 * the total when PlayerHealth reports the player's death, and OnDisable drops that subscription.
 */
using UnityEngine;

public class TeleportCounter : MonoBehaviour {
    private uint teleportCount;

    private void Awake() {
        teleportCount = 0;
    }

    private void Start() {
        PlayerHealth.OnPlayerHasDied += TallyInTeleportCount;
    }

    public void PlayerTeleportedCountIt() {
        if (GameManager.gm.PlayerStartedGame) {
            teleportCount++;
        }
    }

    private void TallyInTeleportCount() {
        Debug.Log("Teleport count: " + teleportCount);
    }

    private void OnDisable() {
        PlayerHealth.OnPlayerHasDied -= TallyInTeleportCount;
    }
}
