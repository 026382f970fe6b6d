/*
 * Keeps a pool of enemy bullets taken from its children. It launches them at given positions and
 * moves the active ones down while GameStatus is 2.
 */
using UnityEngine;

public class EnemyBulletsController : MonoBehaviour {
    private int bulletSpeed;
    private int bulletIndex;
    private GameObject[] bullets;

    public static EnemyBulletsController Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    private void Start() {
        Init();
    }

    private void Update() {
        if (GameController.Instance.GameStatus == 2) {
            Move();
        }
    }

    private void Move() {
        for (int i = 0; i < bullets.Length; i++) {
            if (bullets[i].activeSelf) {
                // At speed 10 a bullet falls 10 units per second. Below y -8 it is moved back to
                // the controller's position and deactivated.
                bullets[i].transform.Translate(Vector2.down * bulletSpeed * Time.deltaTime);
                if (bullets[i].transform.position.y < -8) {
                    bullets[i].transform.position = transform.position;
                    bullets[i].SetActive(false);
                }
            }
        }
    }

    private void Init() {
        bullets = new GameObject[transform.childCount];
        for (int i = 0; i < transform.childCount; i++) {
            bullets[i] = transform.GetChild(i).gameObject;
            bullets[i].SetActive(false);
        }
    }

    public void InitGame() {
        for (int i = 0; i < transform.childCount; i++) {
            bullets[i].SetActive(false);
            bullets[i].transform.position = transform.position;
        }
        bulletSpeed = 10;
        bulletIndex = 0;
    }

    public void ShootBullet(Vector2 position) {
        // Slots are used in ring order. If the next one is still in flight, the shot is dropped
        // and bulletIndex stays put, so the same slot is tried next time.
        if (!bullets[bulletIndex].activeSelf) {
            bullets[bulletIndex].transform.position = position;
            bullets[bulletIndex].SetActive(true);
            bulletIndex++;
            if (bulletIndex > bullets.Length-1) {
                bulletIndex = 0;
            }
        }
    }

}
