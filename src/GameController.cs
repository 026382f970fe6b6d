/*
 * Runs one match as a state machine driven by GameStatus and the GameOver flag. While GameStatus
 * is 2, Update advances levels, checks the three bases for defeat and toggles the nuke button.
 * After GameOver, Update waits three seconds and then either offers a continue or opens the
 * statistics screen. InitGame and ContinueGame reset the flags and timers that Update reads, and
 * GoToStats ends the run by saving records. A level change spans several frames: isLevelUp makes
 * the increment and sounds happen once, then timerToChangeLevel delays the next wave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    // Attributes - GameObject Components
    public BaseController leftBase, centerBase, rightBase;

    // Attributes - Description
    private int gameStatus; // 0 - Initialized Game, 1 - Player Select, 2 - Game On, 3 - Continue, 4 - Game Over Statistics
    /// <summary>
    /// Stack of earlier GameStatus values. Init creates it empty, and PreviousGameStatus fills and
    /// drains it.
    /// </summary>
    private List<int> previousGameStatus;
    private int score;
    private int lives;
    private int level;
    private int enemySpeed;
    private int enemyNukeBorder;
    private bool gameOver;
    /// <summary>
    /// isChangeLevel starts a level change, isLevelUp limits the increment to one per change,
    /// isCheckStatus makes the post game-over choice run once, and isContinue records that the
    /// single continue was used.
    /// </summary>
    private bool isChangeLevel,
                 isCheckStatus,
                 isContinue,
                 isLevelUp;
    /// <summary>
    /// Seconds left before the next wave spawns and before the game-over choice is made. Update
    /// counts both down by Time.deltaTime.
    /// </summary>
    private float timerToChangeLevel,
                  timerEnd;

    // Properties
    public static GameController Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;
    }

    private void Start() {
        Init();
    }

    private void Update() {
        // Game On
        if (!GameOver) {
            if (GameStatus == 2) {
                // Change Level
                if (IsChangeLevel && !BossController.Instance.IsBossActive()) {
                    if (!isLevelUp) {
                        Level++;

                        Music.Instance.PlaySound(1);

                        UIController.Instance.UpdateLevel();

                        // InitGame sets Level to 0, so the first change reaches 1. Only later
                        // changes show the level-up texts.
                        if (Level > 1) {
                            UIController.Instance.UpdateEgoText();
                            UIController.Instance.UpdateLevelUp();
                        }

                        isLevelUp = true;
                    }

                    // Countdown to Change Level
                    if (timerToChangeLevel > 0)
                        timerToChangeLevel -= Time.deltaTime;
                    else {
                        // Init Player & Enemy Bullets
                        PlayerBulletsController.Instance.InitShootDelay();
                        EnemiesController.Instance.InitEnemies();

                        // Levels 3, 6, 9 and so on get a boss, and every other level hides it.
                        if (Level % 3 == 0)
                            BossController.Instance.InitBoss();
                        else
                            BossController.Instance.gameObject.SetActive(false);

                        // Re-arms the next change, which starts again only when IsChangeLevel is
                        // set back to true.
                        timerToChangeLevel = 2.5f;
                        isLevelUp = false;
                        IsChangeLevel = false;
                    }
                }

                // Check Lose Condition
                if (leftBase.IsDefeat() && centerBase.IsDefeat() && rightBase.IsDefeat()) {
                    // With int bounds the upper bound is excluded, so sound 6 or 7 is picked.
                    Music.Instance.PlaySound(UnityEngine.Random.Range(6, 8));

                    GameOver = true;
                }

                // If Can Nuke - Show Nuke
                if (EnemiesController.Instance.KilledToNuke >= EnemyNukeBorder) {
                    // Checking activeSelf plays the sound only on the frame the button goes from
                    // hidden to shown, not on every frame it stays shown.
                    if (!UIController.Instance.nukeButton.activeSelf) {
                        Music.Instance.PlaySound(28);
                        UIController.Instance.ShowNukeButton(true);
                    }
                }
                else
                    UIController.Instance.ShowNukeButton(false);
            }
        } else {
            // Hide Hearts, Game Over, Save First Game Bool
            LivesController.Instance.HideAllHearts();
            // Runs on every frame while GameOver is true, so the hearts are hidden and this text
            // is shown again each frame.
            UIController.Instance.ShowGameOverText();

            if (GamePreferences.Instance.FirstGame == 0)
                GamePreferences.Instance.FirstGame = 1;

            if (timerEnd > 0)
                timerEnd -= Time.deltaTime;
            else {
                // Check to Do Rewarded Action
                if (!isCheckStatus) {
                    // The continue is offered once per run and only when an ad is ready.
                    // Otherwise, or after a continue was already used, the run goes straight to
                    // statistics.
                    if (!isContinue) {
                        if (AdsUnityController.Instance.IsAdReady()) {
                            GameStatus = 3;
                            UIController.Instance.UpdateUI();
                        }
                        else
                            GoToStats();
                    } else
                        GoToStats();

                    isCheckStatus = true;
                }

                // Keeps the timer at zero so later frames stay in this branch, where isCheckStatus
                // stops the choice from repeating.
                timerEnd = 0;
            }
        }
    }

    /// <summary>
    /// Equal scores count as a new record because of &gt;=, while a zero score never does. The best
    /// level is saved even when the score is not a record.
    /// </summary>
    private void CheckBestScore() {
        // Save Best Score - If Best Score and Best Level
        if (Score >= GamePreferences.Instance.BestScore && Score > 0) {
            GamePreferences.Instance.BestScore = Score;
            UIController.Instance.newRecordText.text = GamePreferences.Instance.Language == 0 ? "NEW RECORD!" : "NOVÝ REKORD";

            Music.Instance.PlaySound(18);
        }

        // Save Best Level
        if (Level >= GamePreferences.Instance.MaxLevel)
            GamePreferences.Instance.MaxLevel = level;

        // Sends the MissionIndex as it is now. MissionController advances it only after GameStatus
        // becomes 4, so a mission finished in this run reaches the achievements on a later call.
        PlayServicesController.Instance.CheckAndUpdateBestScoreData();
    }

    public void Init() {
        GameStatus = 0; // Start Checking Init Button
        previousGameStatus = new List<int>();

        // Reset UI
        UIController.Instance.UpdateUI();

        AdsController.Instance.ShowBanner(true);
    }

    public void InitGame(bool reward) {
        isCheckStatus = false;
        isContinue = false;

        // Init Stats | if reward 5 lives else 3
        Lives = (!reward) ? 3 : 5;
        // Level 0 together with IsChangeLevel true makes the first Update raise it to 1 and spawn
        // the first wave 2.5 seconds later.
        Level = 0;
        Score = 0;
        EnemySpeed = 2;
        // Kills needed before the nuke button appears.
        EnemyNukeBorder = 40;

        // Reset UI
        UIController.Instance.UpdateLevel();
        UIController.Instance.UpdateScore();
        UIController.Instance.newRecordText.text = string.Empty;

        // Init MissionController
        MissionController.Instance.InitGame();

        // Init Objects
        PlayerController.Instance.gameObject.SetActive(true);
        PlayerController.Instance.InitGame();
        PlayerBulletsController.Instance.InitGame();
        EnemiesController.Instance.InitGame();
        EnemyBulletsController.Instance.InitGame();
        LivesController.Instance.InitGame();
        BossController.Instance.InitGame();
        RepairsController.Instance.InitGame();
        leftBase.InitGame();
        centerBase.InitGame();
        rightBase.InitGame();

        timerToChangeLevel = 2.5f;
        timerEnd = 3f;

        isLevelUp = false;
        IsChangeLevel = true;

        // Save GamesPlayed
        GamePreferences.Instance.GamesPlayed++;
    }

    /// <summary>
    /// Restores a lost run without resetting score or level. Lives go back to 3, the player and
    /// enemy formation are reset, and only the center base is rebuilt.
    /// </summary>
    public void ContinueGame() {
        isCheckStatus = false;
        // With isContinue true, the next game over goes straight to statistics.
        isContinue = true;

        // Check Last Level State
        IsChangeLevel = (EnemiesController.Instance.NumberOfEnemies == 0) ? true : false;
        isLevelUp = false;

        // Init Timers
        timerToChangeLevel = 2.5f;
        timerEnd = 3f;

        // Init 3 Lives
        Lives = 3;
        LivesController.Instance.InitGame();

        // Init Player and Enemies
        PlayerController.Instance.gameObject.SetActive(true);
        PlayerController.Instance.InitGame();
        EnemiesController.Instance.transform.position = new Vector2(0f, 0.25f);
        BossController.Instance.transform.position = new Vector2(0f, 7f);

        // Init Center Base
        centerBase.InitGame();
    }

    /// <summary>
    /// Saves records before switching to status 4, so the statistics screen sees the updated best
    /// values.
    /// </summary>
    public void GoToStats() {
        AdsController.Instance.ShowInterstitial();
        CheckBestScore();

        GameStatus = 4;
        UIController.Instance.UpdateUI();
    }

    // Getters & Setters
    public int GameStatus {
        get { return gameStatus; }
        set { gameStatus = value; }
    }

    /// <summary>
    /// Reading pops the most recent status, so each pushed value can be read only once. Reading an
    /// empty stack throws InvalidOperationException from Last. Writing pushes a value.
    /// </summary>
    public int PreviousGameStatus {
        get {
            int previous = previousGameStatus.Last();
            previousGameStatus.RemoveAt(previousGameStatus.Count - 1);
            return previous;
        }
        set {
            previousGameStatus.Add(value);
        }
    }

    public int Score {
        get { return score; }
        set { score = value; }
    }

    public bool GameOver {
        get { return gameOver; }
        set { gameOver = value; }
    }

    public int Lives {
        get { return lives; }
        set { lives = value; }
    }

    public int Level {
        get { return level; }
        set { level = value; }
    }

    public bool IsChangeLevel {
        get { return isChangeLevel; }
        set { isChangeLevel = value; }
    }

    public int EnemySpeed {
        get { return enemySpeed; }
        set { enemySpeed = value; }
    }

    public int EnemyNukeBorder {
        get { return enemyNukeBorder; }
        set { enemyNukeBorder = value; }
    }
}
