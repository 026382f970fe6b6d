/*
 * Initializes Unity Ads and shows a rewarded video, sending its result to one of two handlers that
 * restart or resume the game through GameController and refresh UIController. ShowAd picks the
 * handler from its flag. If no ad is ready it does nothing, so no handler runs and the game state
 * stays as it was.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsUnityController : MonoBehaviour {
    private const string gameID = "YOUR_UNITY_ADS_GAME_ID";
    ShowOptions options;

    public static AdsUnityController Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    private void Start() {
        RequestAdvertisement();
    }

    private void RequestAdvertisement() {
        // The second argument turns on the library's test mode.
        Advertisement.Initialize(gameID, true);
    }

    /// <summary>
    /// Every result starts a new game and sets status 1 when Tutorial is 1, else 2. Only a finished
    /// ad passes true to InitGame and plays the sound.
    /// </summary>
    private void AdRewardStartCallbackhandler(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                GameController.Instance.InitGame(true);
                GameController.Instance.GameStatus = GamePreferences.Instance.Tutorial == 1 ? 1 : 2;
                GameController.Instance.GameOver = false;
                Music.Instance.PlaySound(16);
                UIController.Instance.UpdateUI();
                break;
            case ShowResult.Skipped:
                GameController.Instance.InitGame(false);
                GameController.Instance.GameStatus = GamePreferences.Instance.Tutorial == 1 ? 1 : 2;
                GameController.Instance.GameOver = false;
                UIController.Instance.UpdateUI();
                break;
            case ShowResult.Failed:
                GameController.Instance.InitGame(false);
                GameController.Instance.GameStatus = GamePreferences.Instance.Tutorial == 1 ? 1 : 2;
                GameController.Instance.GameOver = false;
                UIController.Instance.UpdateUI();
                break;
        }
    }

    /// <summary>
    /// Only a finished ad resumes play with status 2. A skipped or failed ad sends the player to
    /// the stats screen instead.
    /// </summary>
    private void AdRewardContinueCallbackhandler(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                GameController.Instance.GameStatus = 2;
                GameController.Instance.ContinueGame();
                GameController.Instance.GameOver = false;
                Music.Instance.PlaySound(16);
                UIController.Instance.UpdateUI();
                break;
            case ShowResult.Skipped:
                GameController.Instance.GoToStats();
                UIController.Instance.UpdateUI();
                break;
            case ShowResult.Failed:
                GameController.Instance.GoToStats();
                UIController.Instance.UpdateUI();
                break;
        }
    }

    public void ShowAd(bool start) {
        if (IsAdReady()) {
            // A fresh ShowOptions for each call means the previous handler is not reused.
            options = new ShowOptions();
            if (start) {
                options.resultCallback = AdRewardStartCallbackhandler;
            } else {
                options.resultCallback = AdRewardContinueCallbackhandler;
            }
            Advertisement.Show(options);
        }
    }

    public bool IsAdReady() {
        return Advertisement.IsReady();
    }

}
