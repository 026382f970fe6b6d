using UnityEngine;

/// <summary>
/// Owns a fixed pool of bullet objects taken from this object's children and reuses them rather
/// than creating new ones.
/// </summary>
public class PlayerBulletsController : MonoBehaviour {

	// singleton
	public static PlayerBulletsController Instance { set; get; }  

	private GameObject[] bullets;
	private int bulletSpeed;
	private int bulletIndex;
	private int shootDelay;
	private float shootTimer;
	private bool isShoot;

	private void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start() {
		Init();
	}


	// Update is called once per frame
	void Update () {
		if (GameController.Instance.GameStatus == 2) {
			Move();
			ShootBehavior();
		}
	}

	// metoda na pohyb strely
	void Move() {
		for(int i = 0; i < bullets.Length; i++) {
			if (bullets[i].activeSelf) {
				bullets[i].transform.Translate(Vector2.up * bulletSpeed * Time.deltaTime);

				// deaktivuj strelu, ak je moc vysoko
				if (bullets[i].transform.position.y > 10) {
					// A bullet is parked back at the controller before it is hidden, so it never
					// sits off screen while inactive.
					bullets[i].transform.position = transform.position;
					bullets[i].SetActive(false);
				}
			}
		}
	}

	// cinnost pri zastavenej strelbe
	void ShootBehavior() {
		if (isShoot) {
			if (shootTimer > 0) {
				// shootTimer starts at 1 and drops by deltaTime × shootDelay, so the cooldown
				// lasts about 1/shootDelay seconds. A delay of 1 gives 1 s and a delay of 10 gives
				// 0.1 s.
				shootTimer -= Time.deltaTime * shootDelay;
			}
			else {
				isShoot = false;
				shootTimer = 1;
			}
		}
	}

	// metoda na inicializaciu objektu strely
	void Init() {
		// The pool size is the child count at Start. InitGame later loops over childCount, so the
		// children must not change afterwards.
		bullets = new GameObject[transform.childCount];

		for(int i = 0; i < transform.childCount; i++) {
			bullets[i] = transform.GetChild(i).gameObject;
			bullets[i].SetActive(false);
		}
	}

	// metoda na inicializaciu hry
	public void InitGame() {
		for(int i = 0; i < transform.childCount; i++) {
			bullets[i].SetActive(false);
			bullets[i].transform.position = transform.position;
		}
			
		bulletSpeed = 10;
		bulletIndex = 0;
		shootTimer = 1;
		shootDelay = 1;
	}

	public void InitShootDelay() {
		// Caps shootDelay at 10, so the cooldown never gets shorter than about 0.1 s.
		if (shootDelay < 10) {
			shootDelay += 1;
		}
	}

	public void ShootBullet() {
		// ak aktivna strela nie je aktivna a nezastavil strelbu, uskutocni vystrel
		if (!bullets[bulletIndex].activeSelf && !isShoot) {
			bullets[bulletIndex].transform.position = PlayerController.Instance.transform.position; // nastav polohu strely na hraca
			bullets[bulletIndex].SetActive(true); // aktivuj strelu
			bulletIndex++;

			// Wraps the index round-robin, so slots are reused in order.
			if (bulletIndex > bullets.Length - 1) {
				bulletIndex = 0;
			}

			// spust zvuk
			Music.Instance.PlaySound(0);

			// zapni casovac
			isShoot = true;
		}
	}

}
