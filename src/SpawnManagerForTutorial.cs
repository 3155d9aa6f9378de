/*
 * Starts the small boat and seagull spawners as soon as the scene starts, with no staged sequence.
 * Any unassigned spawner is looked up during Awake, before Start uses it.
 */
using UnityEngine;

public class SpawnManagerForTutorial : MonoBehaviour {
    [SerializeField]
    private BirdSeagullSpawner birdSeagullSpawner;
    [SerializeField]
    private SmallBoatSpawner smallBoatSpawner;

    private void Awake() {
        if (birdSeagullSpawner == null) {
            birdSeagullSpawner = FindObjectOfType<BirdSeagullSpawner>();
        }
        if (smallBoatSpawner == null) {
            smallBoatSpawner = FindObjectOfType<SmallBoatSpawner>();
        }
    }

    private void Start() {
        smallBoatSpawner.BringOutTheSmallBoats();
        birdSeagullSpawner.BringOutSeagullBirds();
    }
}
