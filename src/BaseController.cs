/*
 * Collects the BasePart components of its children once and handles them as a group: resetting all
 * of them, reporting defeat and restoring one destroyed part at a time.
 */
using UnityEngine;

public class BaseController : MonoBehaviour {
    private BasePart[] baseParts;

    private void Start() {
        Init();
    }

    private void Init() {
        baseParts = new BasePart[transform.childCount];
        for (int i = 0; i < transform.childCount; i++) {
            baseParts[i] = transform.GetChild(i).gameObject.GetComponent<BasePart>();
        }
    }

    public void InitGame() {
        for (int i = 0; i < transform.childCount; i++) {
            baseParts[i].InitGame();
        }
    }

    /// <summary>
    /// Returns true only when no part is active, so an empty array also counts as defeat.
    /// </summary>
    public bool IsDefeat() {
        bool isDefeat = true;
        for (int i = 0; i < baseParts.Length; i++) {
            if (baseParts[i].IsActive()) {
                isDefeat = false;
            }
        }
        return isDefeat;
    }

    public void Repair() {
        for (int i = 0; i < baseParts.Length; i++) {
            if (!baseParts[i].IsActive()) {
                baseParts[i].gameObject.SetActive(true);
                // Setting i to the last index ends the loop, so each call restores just the first
                // inactive part.
                i = baseParts.Length-1;
            }
        }
    }
}
