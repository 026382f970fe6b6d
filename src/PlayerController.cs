using UnityEngine;

public class PlayerController : MonoBehaviour {

	// singleton
	public static PlayerController Instance { set; get; }  

	private Animator animatorPlayer;
	[HideInInspector]
	public SpriteRenderer spriteRenderer;

	private int playerSpeed;

	private bool isGoLeft;
	private bool isGoRight;

	private bool isBorderLeft;
	private bool isBorderRight;

	private float hitTimer;
	/// <summary>
	/// hitColor doubles as the "recently hit" marker that HitBehavior tests. secondColor holds the
	/// same values but is used only for the explosion.
	/// </summary>
	private Color hitColor = new Color(239 / 255f, 068 / 255f, 056 / 255f);
	private Color firstColor = new Color(041 / 255f, 102 / 255f, 177 / 255f);
	private Color secondColor = new Color(239 / 255f, 068 / 255f, 056 / 255f);


	// Connect Awake() method with static variable Instance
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
			HitBehavior ();
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// ak hrac narazi na strelu nepriatela expl. efekt, zvuk, strata zivota a strata celkoveho poctu zivotov
		if (other.gameObject.tag == "EnemyBullet") {
			EnemyExplosion.Instance.Explode (transform.position, firstColor, secondColor);
			spriteRenderer.color = hitColor;
			// Both the heart display and GameController.Lives drop here, so the two stay in step.
			LivesController.Instance.HeartDown();
			GameController.Instance.Lives--;
			Music.Instance.PlaySound (2);

			// ak je pocet zivotov = 0 deaktivuje hraca, prehra zvuku a zapnutie Game Over scenu UI
			if (GameController.Instance.Lives == 0) {
				gameObject.SetActive (false);
				Music.Instance.PlaySound (5);
				Music.Instance.PlaySound(Random.Range(6, 9));
				GameController.Instance.GameOver = true;
			}
		}

		// kolizia s hranicou vlavo
		if (other.gameObject.name == "LeftBorder") {
			// Border flags are set on enter and cleared on exit. They block movement only toward
			// that side, so the player can still move away from a wall.
			isBorderLeft = true;
		}

		// kolizia s hranicou vpravo
		if (other.gameObject.name == "RightBorder") {
			isBorderRight = true;
		}
			
		// ak sa kolidne s objektom typu repair, efekt a deaktivacia objektu
		if (other.gameObject.tag == "Repair") {
			EnemyExplosion.Instance.Explode (other.gameObject.transform.position, new Color(120 / 255f, 121 / 255f, 149 / 255f), new Color(176 / 255f, 190 / 255f, 197 / 255f));
			Music.Instance.PlaySound (26);
			other.gameObject.SetActive (false);

			// spusti opravu basti
			GameController.Instance.leftBase.Repair();
			GameController.Instance.centerBase.Repair();
			GameController.Instance.rightBase.Repair();
		}

	}

	void OnTriggerExit2D(Collider2D other) {
		// kolizia s hranicou vlavo
		if (other.gameObject.name == "LeftBorder") {
			isBorderLeft = false;
		}

		// kolizia s hranicou vpravo
		if (other.gameObject.name == "RightBorder") {
			isBorderRight = false;
		}
	}

	// metoda na pohyb hraca
	void Move() {
		if (isGoLeft && !isBorderLeft) {
			transform.Translate (-Vector2.right * playerSpeed * Time.deltaTime);
		}

		if (isGoRight && !isBorderRight) {
			transform.Translate (Vector2.right * playerSpeed * Time.deltaTime);
		}
	}

	// metoda na uskutocnenie efektu po zasiahnuti hraca
	void HitBehavior() {
		// The hit state is detected purely by the sprite colour. hitTimer starts at 1 and drops by
		// 5 × deltaTime, so the tint lasts about 0.2 s.
		if (spriteRenderer.color == hitColor) {
			if (hitTimer > 0) {
				hitTimer -= Time.deltaTime * 5; // casovac
			} else {
				spriteRenderer.color = Color.white; // vrat farbu na beznu
				hitTimer = 1; // reset casovaca
			}
		}
	}


	// metoda na inicializaciu komponentov
	void Init () {
		animatorPlayer = GetComponent<Animator> ();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	// metoda na initializaciu hry
	public void InitGame() {
		// Init runs again so the components are fetched even if InitGame is called before Start.
		Init ();

		playerSpeed = 3;

		isGoLeft = false;
		isGoRight = false;

		isBorderLeft = false;
		isBorderRight = false;

		hitTimer = 1;
		spriteRenderer.color = Color.white;

		// Every new game starts at this fixed spot near the bottom.
		transform.position = new Vector2 (0, -3.85f);
	}

	public void PressGoLeft(bool pressed) {
		isGoLeft = pressed;
		animatorPlayer.SetBool ("goLeft", pressed);
	}

	public void PressGoRight(bool pressed) {
		isGoRight = pressed;
		animatorPlayer.SetBool ("goRight", pressed);
	}
}
