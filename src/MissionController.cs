/*
 * Shows one saved mission, reaching a level, and checks it at the end of a run. The three arrays
 * are parallel and indexed by the saved MissionIndex. Update shows the mission text once when play
 * starts. Once the statistics screen is up, it marks the mission done if the run reached the
 * required level. InitGame, called from GameController.InitGame, clears both once-only flags for a
 * new run.
 */
using UnityEngine;

public class MissionController : MonoBehaviour {

    // Attributes - Description
    private bool isShowMission, isMissionDone;
    private string[] missionsENG = { "REACH THE LEVEL 2", "REACH THE LEVEL 3", "REACH THE LEVEL 4", "REACH THE LEVEL 5", "REACH THE LEVEL 6", "REACH THE LEVEL 7", "REACH THE LEVEL 8", "REACH THE LEVEL 9", "REACH THE LEVEL 10", "REACH THE LEVEL 20", "REACH THE LEVEL 30", "REACH THE LEVEL 40", "REACH THE LEVEL 50", "REACH THE LEVEL 60", "REACH THE LEVEL 70", "REACH THE LEVEL 80", "REACH THE LEVEL 90", "REACH THE LEVEL 100" },
                     missionsSK = { "DOSIAHNI LEVEL 2", "DOSIAHNI LEVEL 3", "DOSIAHNI LEVEL 4", "DOSIAHNI LEVEL 5", "DOSIAHNI LEVEL 6", "DOSIAHNI LEVEL 7", "DOSIAHNI LEVEL 8", "DOSIAHNI LEVEL 9", "DOSIAHNI LEVEL 10", "DOSIAHNI LEVEL 20", "DOSIAHNI LEVEL 30", "DOSIAHNI LEVEL 40", "DOSIAHNI LEVEL 50", "DOSIAHNI LEVEL 60", "DOSIAHNI LEVEL 70", "DOSIAHNI LEVEL 80", "DOSIAHNI LEVEL 90", "DOSIAHNI LEVEL 100" };
    /// <summary>
    /// Required level for each mission, in the same order and of the same length as the two text
    /// arrays.
    /// </summary>
    private int[] missionsLevelLimits = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

    // Properties
    public static MissionController Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        Init();
    }

    private void Update() {
        ShowMission();
        MissionDone();
    }

    private void Init() {
        isMissionDone = false;
        isShowMission = false;
    }
    
    private void ShowMission() {
        if (GameController.Instance.GameStatus == 2 && !isShowMission) {
            UIController.Instance.UpdateMissionText((GamePreferences.Instance.Language == 0) ? missionsENG[GamePreferences.Instance.MissionIndex] : missionsSK[GamePreferences.Instance.MissionIndex], false);
            isShowMission = true;
        }
    }

    private void MissionDone() {
        // For example, with MissionIndex 0 the limit is 2, so a run that ends on level 3 completes
        // the mission and moves the index to 1.
        if (GameController.Instance.GameStatus == 4 && !isMissionDone && GameController.Instance.Level >= missionsLevelLimits[GamePreferences.Instance.MissionIndex]) {
            UIController.Instance.UpdateMissionText((GamePreferences.Instance.Language == 0) ? missionsENG[GamePreferences.Instance.MissionIndex] : missionsSK[GamePreferences.Instance.MissionIndex], true);

            // The index stops at the last entry, so after the level 100 mission it stays there and
            // that mission keeps being shown.
            if (GamePreferences.Instance.MissionIndex < missionsENG.Length - 1)
                GamePreferences.Instance.MissionIndex++;
            Music.Instance.PlaySound(17);
            isMissionDone = true;
        }
    }

    public void InitGame() {
        Init();
    }
}
