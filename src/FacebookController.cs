/*
 * Opens a share-dialog web address with Application.OpenURL. The address is built by appending the
 * app ID and the game's store page as query parameters.
 */
using UnityEngine;

public class FacebookController : MonoBehaviour {
    private string AppID = "YOUR_FACEBOOK_APP_ID";
    private string sharePath = "https://www.facebook.com/dialog/feed?";
    private string gameLink = "https://play.google.com/store/apps/details?id=com.valtania.trumpspaceinvaders";

    public static FacebookController Instance { get; set; }

    private void Awake() {
        Instance = this;
    }

    public void ShareGame() {
        Application.OpenURL(sharePath + "app_id=" + AppID + "&link=" + gameLink);
    }
}
