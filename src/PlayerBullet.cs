/*
 * Turns the bullet off when it touches a base, an enemy or a boss; it passes through other
 * colliders.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour {

    // Methods
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Base" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss")
            gameObject.SetActive(false);
    }
}
