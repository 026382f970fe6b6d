using UnityEngine;

public class TwitterController : MonoBehaviour {

	private string sharePath = "http://twitter.com/home?status=";
	private string gameLink = "https://play.google.com/store/apps/details?id=com.valtania.trumpspaceinvaders";

	// singleton
	public static TwitterController Instance { set; get; }

	void Awake() {
		Instance = this;
	}

	// METODA NA ZDIEĽANIE SCORE
	public void ShareScore() {
		// The status text, score included, is escaped after the status query key. The whole string
		// goes to Application.OpenURL, which hands it to the system.
		string currentPath = sharePath + System.Uri.EscapeDataString(" I´m really rich with score " + GameController.Instance.Score + "! " + "\nPlay Trump Space Invaders -> " + gameLink);
		Application.OpenURL (currentPath);
	}

	// METODA NA ZDIEĽANIE HRY
	public void ShareGame() {
		string currentPath = sharePath + System.Uri.EscapeDataString("Play Trump Space Invaders! " + "\nDownload link -> " + gameLink);
		Application.OpenURL (currentPath);
	}

}
