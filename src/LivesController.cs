/*
 * Shows the remaining lives as the child objects of the lives container, each with an Animator.
 * Start collects the children in order, and InitGame turns on the first Lives of them. HeartDown
 * animates the last counted heart, and HideAllHearts turns all of them off.
 */
using UnityEngine;

public class LivesController : MonoBehaviour {

    // Attributes - GameObject Components
    public GameObject lives;
    private GameObject[] hearts;
    private Animator[] animatorHearts;

    // Properties
    public static LivesController Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        Init();
    }

    private void Init() {
        // Create array with all hearts and their animators
        hearts = new GameObject[lives.transform.childCount];
        animatorHearts = new Animator[lives.transform.childCount];

        for (int i = 0; i < lives.transform.childCount; i++) {
            hearts[i] = lives.transform.GetChild(i).gameObject;
            animatorHearts[i] = lives.transform.GetChild(i).gameObject.GetComponent<Animator>();
        }
    }

    public void InitGame() {
        // If Lives exceeds the number of children, this throws an index error, and hearts past
        // Lives are not turned off here. Rebind resets each animator so that a heart which played
        // its down animation shows again.
        for (int i = 0; i < GameController.Instance.Lives; i++) {
            hearts[i].SetActive(true);
            animatorHearts[i].Rebind();
        }
    }

    public void HeartDown() {
        // The index is Lives minus one, the last counted heart: with Lives at 3 it animates index
        // 2, and with Lives at 0 the index is -1 and throws.
        animatorHearts[GameController.Instance.Lives - 1].SetTrigger("isDown");
    }

    public void HideAllHearts() {
        for (int i = 0; i < hearts.Length; i++)
            hearts[i].SetActive(false);
    }
}
