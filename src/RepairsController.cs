using UnityEngine;

/// <summary>
/// Round-robin pool of falling repair pickups built from this object's children.
/// </summary>
public class RepairsController : MonoBehaviour {

	// singleton
	public static RepairsController Instance { set; get; }

	private GameObject[] repairs;
	private int repairIndex;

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
		}
	}

	// metoda na pohyb opravy
	void Move() {
		for(int i = 0; i < repairs.Length; i++) {
			if (repairs[i].activeSelf) {
				// Pickups fall at 3 units per second and are hidden and parked once below y = -8.
				repairs[i].transform.Translate(Vector2.down * 3f * Time.deltaTime);

				// deaktivuj opravu, ak je moc nadol
				if (repairs[i].transform.position.y < -8) {
					repairs[i].transform.position = transform.position;
					repairs[i].SetActive(false);
				}
			}
		}
	}

	// metoda na inicializaciu objektu opravy
	void Init() {
		// do pola pridaj objekty so zlozenia objektu Repairs
		repairs = new GameObject[transform.childCount];

		// pre kazdy z pola Repairs hleda child a pridaj do neho objekt Repairs a deaktivuj ho
		for(int i = 0; i < transform.childCount; i++) {
			repairs[i] = transform.GetChild(i).gameObject;
			repairs[i].SetActive(false);
		}
	}

	// metoda na inicializaciu hry
	public void InitGame() {
		for(int i = 0; i < repairs.Length; i++) {
			repairs[i].SetActive(false);
		}

		repairIndex = 0;
	}

	// metoda na pridanie opravy
	public void PushRepair(Vector2 position) {
		// The slot in turn is reused whether or not its pickup is still falling, so the oldest
		// active one jumps to the new position.
		repairs[repairIndex].transform.position = position;
		repairs[repairIndex].SetActive(true);
		repairIndex++;

		// Wraps the index to 0 after the last child.
		if (repairIndex >= repairs.Length) {
			repairIndex = 0;
		}
	}

}
