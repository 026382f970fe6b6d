/*
 * Connects the game to Google Play Games for a leaderboard and level achievements. Awake activates
 * the platform so that Unity's Social calls go to it, and Start signs the player in.
 * CheckAndUpdateBestScoreData resends the saved best score and unlocks every achievement earned so
 * far. It runs after sign-in, on each statistics screen, and whenever either Play Games screen is
 * opened. Every result of these calls is ignored.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PlayServicesController : MonoBehaviour {

    // Properties
    public static PlayServicesController Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    // Use this for initialization
    void Start() {
        // The callback runs on both success and failure and pushes the saved data either way.
        GooglePlayGames.PlayGamesPlatform.Instance.Authenticate((bool success) => {
            CheckAndUpdateBestScoreData();
        });
    }

    public void CheckAndUpdateBestScoreData() {
        // Reads the saved best level and best score, not the current run, so the values sent are
        // the best ever stored.
        UnlockBestScoreAchievements(GamePreferences.Instance.MaxLevel);
        SendBestScore(GamePreferences.Instance.BestScore);
    }

    /// <summary>
    /// Opens the achievements screen and resends the saved data. The leaderboard handler below does
    /// the same for scores.
    /// </summary>
    public void OnClickShowAchievements() {
        Social.ShowAchievementsUI();
        CheckAndUpdateBestScoreData();
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    public void OnClickShowHighscore() {
        Social.ShowLeaderboardUI();
        CheckAndUpdateBestScoreData();
        GooglePlayGames.PlayGamesPlatform.Activate();
    }

    private void SendBestScore(int bestScore) {
        // Sends the saved best to the leaderboard, and the callback ignores the result.
        GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(bestScore,
        "LEADERBOARD_TOP_SCORE_ID", (bool success) => {
        });
    }

    /// <summary>
    /// Each achievement needs both the level and the mission index for its place in the mission
    /// list, whose limits run 2 to 10 and then 20 to 100. For example, MaxLevel 12 with
    /// MissionIndex 3 unlocks levels 2 to 5. With MissionIndex 9 it unlocks levels 2 to 10, while
    /// 20 still needs the level. Reporting 100 percent progress unlocks an achievement. The checks
    /// are independent, so every qualifying achievement is reported on each call.
    /// </summary>
    private void UnlockBestScoreAchievements(int level) {
        if (level >= 2 && GamePreferences.Instance.MissionIndex >= 0)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_2_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 3 && GamePreferences.Instance.MissionIndex >= 1)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_3_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 4 && GamePreferences.Instance.MissionIndex >= 2)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_4_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 5 && GamePreferences.Instance.MissionIndex >= 3)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_5_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 6 && GamePreferences.Instance.MissionIndex >= 4)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_6_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 7 && GamePreferences.Instance.MissionIndex >= 5)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_7_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 8 && GamePreferences.Instance.MissionIndex >= 6)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_8_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 9 && GamePreferences.Instance.MissionIndex >= 7)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_9_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 10 && GamePreferences.Instance.MissionIndex >= 8)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_10_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 20 && GamePreferences.Instance.MissionIndex >= 9)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_20_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 30 && GamePreferences.Instance.MissionIndex >= 10)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_30_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 40 && GamePreferences.Instance.MissionIndex >= 11)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_40_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 50 && GamePreferences.Instance.MissionIndex >= 12)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_50_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 60 && GamePreferences.Instance.MissionIndex >= 13)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_60_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 70 && GamePreferences.Instance.MissionIndex >= 14)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_70_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 80 && GamePreferences.Instance.MissionIndex >= 15)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_80_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 90 && GamePreferences.Instance.MissionIndex >= 16)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_90_ID", 100.0f,
                (bool success) => {
                });
        if (level >= 100 && GamePreferences.Instance.MissionIndex >= 17)
            GooglePlayGames.PlayGamesPlatform.Instance.ReportProgress("ACHIEVEMENT_LEVEL_100_ID", 100.0f,
                (bool success) => {
                });
    }
}
