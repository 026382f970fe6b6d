/*
 * Makes an enemy bullet vanish when it touches a base part or the player.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "Base") {
            gameObject.SetActive(false);
        }

        if (other.gameObject.tag == "Player") {            
            gameObject.SetActive(false);
        }
    }

}
