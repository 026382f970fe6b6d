/*
 * One destructible piece of a base that disappears with an explosion and a sound when a bullet or
 * an enemy touches it, and reappears when InitGame runs.
 */
using UnityEngine;

public class BasePart : MonoBehaviour {

    private void Start() {
        InitGame();
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "EnemyBullet" || other.gameObject.tag == "PlayerBullet") {
            // Bullets from either side are consumed by the part, while enemies and the boss
            // survive the contact.
            other.gameObject.SetActive(false);
            EnemyExplosion.Instance.Explode(transform.position, Color.white, new Color(176/255f, 190/255f, 197/255f));
            Music.Instance.PlaySound(4);
            gameObject.SetActive(false);
        }

        if (other.gameObject.tag == "Enemy" || other.gameObject.tag == "Boss") {
            EnemyExplosion.Instance.Explode(transform.position, Color.white, new Color(176 / 255f, 190 / 255f, 197 / 255f));
            Music.Instance.PlaySound(4);
            gameObject.SetActive(false);
        }
    }

    public void InitGame() {
        gameObject.SetActive(true);
    }

    public bool IsActive() {
        return gameObject.activeSelf;
    }
}
