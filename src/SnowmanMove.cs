/*
 * Moves a snowman toward negative z every frame. It deactivates the snowman so its pool can hand
 * it out again, either when it passes a depth cut-off that depends on how far out its x lies or
 * when it touches a mountain or volcano.
 */
using System;
using UnityEngine;

public class SnowmanMove : MonoBehaviour {
    private Transform thisTransform;

    private void Awake() {
        thisTransform = GetComponent<Transform>();
    }

    private void Update() {
        // The bands of |x| are: 125 to 152 stops at z 65, 100 to 125 at z 35, 75 to 100 at z 15,
        // and any x at z -10. For example, x -110 at z 34 falls in the middle band and is
        // deactivated.
        if (Math.Abs(thisTransform.position.x) <= 152f &&
            Math.Abs(thisTransform.position.x) >= 125f) {
            if (thisTransform.position.z <= 65f) {
                Destroy();
            }
        }
        if (Math.Abs(thisTransform.position.x) < 125f &&
            Math.Abs(thisTransform.position.x) >= 100f) {
            if (thisTransform.position.z <= 35f) {
                Destroy();
            }
        }
        if (Math.Abs(thisTransform.position.x) < 100f &&
            Math.Abs(thisTransform.position.x) >= 75f) {
            if (thisTransform.position.z <= 15f) {
                Destroy();
            }
        }
        if (thisTransform.position.z <= -10f) {
            Destroy();
        }
        thisTransform.Translate(new Vector3(0f, 0f, -1f * Time.deltaTime * GameConstants.objectSpeed));
    }

    private void Destroy() {
        gameObject.SetActive(false);
    }

    private void OnDisable() {
        // Resets the rotation to identity, so the spawner's relative Rotate starts from zero the
        // next time this snowman is reused.
        thisTransform.rotation = new Quaternion(0f, 0f, 0f, 1);
    }

    private void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag(GameConstants.mountain) || obj.CompareTag(GameConstants.volcano)) {
            gameObject.SetActive(false);
        }
    }
}
