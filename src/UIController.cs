using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour, IUI {

	// singleton
	public static UIController Instance { set; get; }

	// obcane
	public Text scoreText; // score
	public Text resultScoreText; // skore na konci kola
	public Text levelText; // level
	public Text levelUpText; // level animacny text
	public Text egoText; // ego animacny text
	public Text gameOverText; // game over text

	public Text missionText; // mission text

	public Text soundText; // zvuk
	public Text tutorialText; // tutorial
	public Text languageText; // jazyk

	public Text crossGameText; // meno crossPromo hry
	public Text purchaseStatusText; // text na kupu

	public Text newRecordText; // text nastavenia noveho rekordu

	public Text[] bestScoreTexts; // best skore casti
	public Text[] gamesPlayedTexts; // pocet hier casti

	public Text menuPlayGameText; // menu text

	public Text[] rewardInnerTexts; // rewarded texty vo vnuti
	public Text[] rewardBonusTexts; // rewared texty s bonusmi

	public Text tutorialControlText; // tutorial text pre ovladanie
	public Text tutorialGoLeft; // tutorial text pre chod vlavo
	public Text tutorialGoRight; // tutorial text pre chod vpravo
	public Text tutorialShoot; // tutorial text pre strelu

	public Text pauseText; // pause text
	public Text pauseHighscoreText; // pause text pre highscore
	public Text pauseAchievementsText; // pause text pre achievement
	public Text pauseGoToMenuText; // pause text pre goToMenu
	public Text pauseRestartText; // pause text pre restart hry
	public Text pauseResumeText; // pause text pre pokracovanie

	public Text continueText; // continue text

	public Text noThanksText; // nemam zaujem o statistiky a rewarded

	public Text statsShareScoreText; // statistiky text pre zdielanie skore
	public Text statsRestartText; // statistiky text pre restart hry
	public Text statsGoToMenuText; // statistiky text pre GoToMenu

	public Text settingsText; // settings text
	public Text settingsShareGameText; // settings text pre zdielanie hry
	public Text settingsPlayMoreText; // settings text na hranie viac hier
	public Text settingsRemoveAds; // settings text na odstranenie reklam

	public Text quitCrossPromoText; // quit text pre cross promo
	public Text quitText; // quit text
	public Text quitRateText; // quit text pre rate
	public Text quitQuitText; // quit text pre nehodnotit hru

	public Sprite[] soundSprites; // 0 - vyp., 1 - zap.
	public Sprite[] tutorialSprites; // 0 - vyp., 1 - zap.
	public Sprite[] crossGameSprites; // ikony crossove hry

	// obraky
	public Image soundImage;
	public Image tutorialImage;
	public Image crossGameImage;

	// obcane
	public GameObject menuUI; // menu UI
	public GameObject gameUI; // game UI
	public GameObject missionsUI; // missions UI
	public GameObject tutorialUI; // tutorial UI
	public GameObject continueUI; // continue UI
	public GameObject statsUI; // stats UI
	public GameObject pauseUI; // pause UI
	public GameObject settingsUI; // setting UI
	public GameObject quitUI; // quit UI

	public GameObject[] rewardObjects; // dve reward tlacidla

	public GameObject removeAdsButton; // remove ads tlacidlo

	public GameObject nukeButton; // nuke tlacidlo, ktore zabije vsetky objekty

	// obraky
	public Animator animatorEgoText; // animator pre animaciu ego textu
	public Animator animatorMission; // animator pre animaciu missie
	public Animator animatorLevelUp; // animator pre animaciu level up textu
	public Animator animatorLiveUp; // animator pre animaciu live up

	public ParticleSystemRenderer planetParticles; // particaly v pozadi
	public ParticleSystemRenderer cometParticles;

	/// <summary>
	/// Counted down only after OnClickQuitGame sets isQuit. It is never reset, since the app quits
	/// once it runs out.
	/// </summary>
	float timerToQuit = 1.5f; // casovac pred ukoncenim hry
	bool isQuit = false;

	/// <summary>
	/// Static, so it keeps its value across scene reloads. It must index both crossGameSprites and
	/// the URL switch in the same order.
	/// </summary>
	static int crossGameIndex = 0; // index pre crossPromo hru


	// Connect Awake() method with static variable Instance
	private void Awake() {
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		CheckSound ();
		CheckTutorial ();
	}

	// Update is called once per frame
	void Update () {
		// ak je stlacena sipka spat, zavola sa ShowQuitScene metoda
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Escape is the Android back key. Each press picks a new cross-promo game; the status
			// is saved as previous only when the quit screen is not already open.
			ShowQuitScene ();
		}

		// ak je hra v menu alebo v continue, uskutocni metodu ShowRewardAds()
		if (GameController.Instance.GameStatus == 0 || GameController.Instance.GameStatus == 3) {
			// Runs every frame in the menu (0) or continue (3) status, so the reward buttons
			// follow ad readiness live.
			ShowRewardAds ();
		}

		// interval pred koncom hry
		if (isQuit) {
			if (timerToQuit > 0) {
				timerToQuit -= Time.deltaTime;
			} else {
				// Quit is requested on every frame once the timer passes zero, until the app
				// exits.
				Application.Quit();
			}
		}
	}

	// metoda na update userinterface
	public void UpdateUI() {
		// ak je status hry != 6, zrusi informacie o zakupe
		if (GameController.Instance.GameStatus != 6) {
			// Purchase feedback stays visible only on the settings screen (status 6).
			purchaseStatusText.text = "";
		}

		// ak je premiova hra, zmaze sa tlacidlo s remove ads
		if (GamePreferences.Instance.NoAds == 1) {
			removeAdsButton.SetActive (false);
		}

		// ak je status hry = 1 alebo 2, orderLayer pre particaly a ich zapnutie
		if (GameController.Instance.GameStatus == 1 || GameController.Instance.GameStatus == 2) {
			// During the tutorial (1) and play (2) the particles sit at sorting order 0. On every
			// other screen they move to 11 and the comets are hidden.
			planetParticles.sortingOrder = 0;
			cometParticles.sortingOrder = 0;
			cometParticles.gameObject.SetActive (true);
		} 
		// ina moznost skrytie particaly a zmazanie ich aktivity
		else {
			planetParticles.sortingOrder = 11;
			cometParticles.sortingOrder = 11;
			cometParticles.gameObject.SetActive (false);
		}


		// update na pozadovanie objekty na zaklade statusu hry
		gameOverText.text = "";
		CheckSound();
		CheckTutorial();
		CheckLanguage ();
		// Status codes map to screens: 0 menu, 1 tutorial, 2 play, 3 continue, 4 stats, 5 pause, 6
		// settings, 7 quit. Exactly one screen is shown at a time.
		menuUI.SetActive (GameController.Instance.GameStatus == 0 ? true : false);
		tutorialUI.SetActive (GameController.Instance.GameStatus == 1 ? true : false);
		gameUI.SetActive (GameController.Instance.GameStatus == 2 ? true : false);
		continueUI.SetActive (GameController.Instance.GameStatus == 3 ? true : false);
		statsUI.SetActive (GameController.Instance.GameStatus == 4 ? true : false);
		pauseUI.SetActive (GameController.Instance.GameStatus == 5 ? true : false);
		settingsUI.SetActive (GameController.Instance.GameStatus == 6 ? true : false);
		quitUI.SetActive (GameController.Instance.GameStatus == 7 ? true : false);

		ShowMissions ();

		UpdateResultScoreText ();
		UpdateBestScoreText ();
		UpdateGamesPlayedText ();

		UpdatePassiveTexts ();
	}

	// metoda na aktualizaciu score
	public void UpdateScore() {
		scoreText.text = "" + GameController.Instance.Score;
	}

	// metoda na update pis. levelu
	public void UpdateLevel() {
		levelText.text = "LEVEL " + GameController.Instance.Level;
	}

	// update pri level up
	public void UpdateLevelUp() {
		levelUpText.text = "LEVEL " + GameController.Instance.Level;
		// Rebind resets the animator, so Play starts from the first frame even if the previous
		// animation is still running.
		animatorLevelUp.Rebind ();
		animatorLevelUp.Play ("Play");
	}

	// metoda na aktualizaciu Ego textu
	public void UpdateEgoText() {
		egoText.text = "" + EgoController.Instance.GetEgoText ();

		// reset animacie
		animatorEgoText.Rebind();
		animatorEgoText.Play("Play");
	}

	// metoda na aktualizaciu textu misie
	public void UpdateMissionText(string text, bool animationType) {
		missionText.text = text;

		animatorMission.Rebind();
		// true fires the "isDone" trigger and false fires "isShow".
		animatorMission.SetTrigger(animationType ? "isDone" : "isShow");
	}

	// metoda na aktualizaciu skore textu
	public void UpdateResultScoreText() {
		// Language 0 gives English here and any other value gives Slovak. UpdatePassiveTexts only
		// handles 0 and 1.
		resultScoreText.text = (GamePreferences.Instance.Language == 0 ? "SCORE: " : "SKÓRE: ") + GameController.Instance.Score;
	}

	// metoda na update pis. best skore
	public void UpdateBestScoreText() {
		for(int i = 0; i < bestScoreTexts.Length; i++) {
			bestScoreTexts [i].text = (GamePreferences.Instance.Language == 0 ? "BEST SCORE: " : "NAJLEPŠIE SKÓRE: ") + GamePreferences.Instance.BestScore;
		}
	}

	// metoda na pocet hier
	public void UpdateGamesPlayedText() {
		for(int i = 0; i < gamesPlayedTexts.Length; i++) {
			gamesPlayedTexts [i].text = (GamePreferences.Instance.Language == 0 ? "GAMES PLAYED: " : "POČET HIER: ") + GamePreferences.Instance.GamesPlayed;
		}
	}

	// metoda na update textu, ktore sa nemenia, tlacidla etc.
	public void UpdatePassiveTexts() {
		if (GamePreferences.Instance.Language == 0) {
			// menu texty
			menuPlayGameText.text = "PLAY GAME";
			tutorialControlText.text = "CONTROLS";
			tutorialGoLeft.text = "GO LEFT";
			tutorialGoRight.text = "GO RIGHT";
			tutorialShoot.text = "SHOOT";
			pauseText.text = "PAUSED";
			pauseHighscoreText.text = "HIGHSCORE";
			pauseAchievementsText.text = "ACHIEVEMENTS";
			pauseGoToMenuText.text = "GO TO MENU";
			pauseRestartText.text = "RESTART";
			pauseResumeText.text = "RESUME";
			continueText.text = "CONTINUE";
			noThanksText.text = "NO THANKS";
			statsShareScoreText.text = "SHARE SCORE";
			statsRestartText.text = "RESTART";
			statsGoToMenuText.text = "GO TO MENU";
			settingsText.text = "SETTINGS";
			settingsShareGameText.text = "SHARE GAME";
			settingsPlayMoreText.text = "PLAY MORE \n GAMES!";
			settingsRemoveAds.text = "REMOVE ADS";
			quitCrossPromoText.text = "LET`S TRY OUR FRIENDS!";
			quitText.text = "<b>YOUR OPINION MATTERS!</b> \n \n TELL YOUR FRIENDS \n WHAT DO YOU THINK ABOUT GAME!" ;
			quitRateText.text = "WITH PLEASURE";
			quitQuitText.text = "LATER";
		} else if (GamePreferences.Instance.Language == 1) {
			// menu texty
			menuPlayGameText.text = "HRAŤ HRU";
			tutorialControlText.text = "OVLÁDANIE";
			tutorialGoLeft.text = "SMER VĽAVO";
			tutorialGoRight.text = "SMER VPRAVO";
			tutorialShoot.text = "STREĽBA";
			pauseText.text = "PAUZA";
			pauseHighscoreText.text = "REBRÍČKY";
			pauseAchievementsText.text = "BONUSY";
			pauseGoToMenuText.text = "ÍSŤ DO MENU";
			pauseRestartText.text = "REŠTART";
			pauseResumeText.text = "POKRAČOVAŤ";
			continueText.text = "POKRAČOVAŤ";
			noThanksText.text = "NIE ĎAKUJEM";
			// stats texty
			statsShareScoreText.text = "ZDIEĽAŤ SKÓRE";
			statsRestartText.text = "REŠTART";
			statsGoToMenuText.text = "ÍSŤ DO MENU";
			// settings texty
			settingsText.text = "NASTAVENIA";
			settingsShareGameText.text = "ZDIEĽAJ HRU";
			settingsPlayMoreText.text = "HRAJ VIAC \n HIER!";
			settingsRemoveAds.text = "ZRUŠIŤ REKLAMU";
			// quit texty
			quitCrossPromoText.text = "VYSKÚŠAJ NAŠICH KAMARÁTOV!";
			quitText.text = "<b>TVOJ NÁZOR JE DÔLEŽITÝ!</b> \n \n POVEDZ VŠETKÝM \n ČO SI MYSLÍŠ O HRE!" ;
			quitRateText.text = "S RADOSŤOU";
			quitQuitText.text = "NESKÔR";
		}

	}

	// metoda na zobrazenie game overu do textu
	public void ShowGameOverText() {
		gameOverText.text = (GamePreferences.Instance.Language == 0 ? "GAME OVER" : "KONIEC HRY");
	}

	// ON CLICK METODY
	public void OnClickAchievements() {
		Music.Instance.PlaySound (25);
		PlayServicesController.Instance.OnClickShowAchievements ();
	}

	public void OnClickBack() {
		Music.Instance.PlaySound (25);
		// Returns to the status saved by OnClickPause, OnClickSettings or ShowQuitScene.
		GameController.Instance.GameStatus = GameController.Instance.PreviousGameStatus;
		UpdateUI ();
	}

	public void OnClickBrand() {
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
	}

	public void OnClickBrandMedia(int media) {
		switch(media) {
		case 0:
			Application.OpenURL ("https://www.facebook.com/ValtaniaGames/");
			break;
		case 1:
			Application.OpenURL ("https://twitter.com/ValtaniaGames");
			break;
		case 2:
			Application.OpenURL ("https://www.instagram.com/valtania.games/");
			break;
		}
	}

	public void OnClickGameCrossPromotion() {
		// The case order must match crossGameNames and crossGameSprites in ShowQuitScene. Any
		// index outside 0–8 opens nothing.
		switch(crossGameIndex) {
		case 0:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.vegetables.sharks.android");
			break;
		case 1:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.hangmansnake");
			break;
		case 2:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.dolphincircle");
			break;
		case 3:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=tappy.brain.party.android");
			break;
		case 4:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.halloweenchallenge");
			break;
		case 5:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.transition");
			break;
		case 6:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.rainbowanimals");
			break;
		case 7:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.kingarthur");
			break;
		case 8:
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valtania.santaonfire");
			break;
		}
	}

	public void OnClickHighscore() {
		Music.Instance.PlaySound (25);
		PlayServicesController.Instance.OnClickShowHighscore ();
	}

	public void OnClickMenu() {
		Music.Instance.PlaySound (25);
		GameController.Instance.GameStatus = 0;
		UpdateUI();
	}

	public void OnClickPause() {
		Music.Instance.PlaySound (25);
		// Saving the previous status first lets OnClickBack return to the exact screen.
		GameController.Instance.PreviousGameStatus = GameController.Instance.GameStatus;
		GameController.Instance.GameStatus = 5;
		UpdateUI ();
	}

	public void OnClickPlay() {
		Music.Instance.PlaySound (25);
		GameController.Instance.InitGame (false);
		// With the tutorial flag at 1 a new game goes through the tutorial screen (1) first,
		// otherwise straight to play (2).
		GameController.Instance.GameStatus = GamePreferences.Instance.Tutorial == 1 ? 1 : 2;
		GameController.Instance.GameOver = false;
		UpdateUI();
	}

	public void OnClickTutorialOK() {
		Music.Instance.PlaySound (25);
		GameController.Instance.GameStatus = 2;
		// The tutorial is shown once and then switched off in preferences.
		GamePreferences.Instance.Tutorial = 0; // vypnutie tutoriala
		UpdateUI ();
	}

	// metoda na zobrazenie misii
	public void ShowMissions() {
		missionsUI.SetActive (true);
	}

	// metoda na cross-promotion
	public void ShowQuitScene() {
		string[] crossGameNames = {"VEGETABLES SHARKS", "HANGMAN SNAKE", "DOLPHIN CIRCLE", "TAPPY BRAIN PARTY", "HALLOWEEN CHALLENGE", "TRANSITION", "RAINBOW ANIMALS", "KING ARTHUR: MAGIC SWORD", "SANTA ON FIRE"}; // nazvy hier
		// The integer Random.Range excludes the upper bound, so the index falls in 0–8, one per
		// name.
		crossGameIndex = Random.Range (0, crossGameNames.Length);
		crossGameText.text = crossGameNames [crossGameIndex];
		crossGameImage.sprite = crossGameSprites [crossGameIndex];
		if (GameController.Instance.GameStatus != 7) {
			GameController.Instance.PreviousGameStatus = GameController.Instance.GameStatus;
		}
		GameController.Instance.GameStatus = 7;
		UpdateUI ();

	}

	public void OnClickQuitGame() {
		Music.Instance.PlaySound (15);
		// interval pred zmiznutiam
		isQuit = true;
	}

	public void OnClickRate() {
		Music.Instance.PlaySound (16);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=");
	}

	public void OnClickRemoveAds() {
		Music.Instance.PlaySound (25);
		InAppController.Instance.BuyRemoveAds ();
	}

	public void OnClickRestart() {
		Music.Instance.PlaySound (25);
		GameController.Instance.InitGame (false);
		GameController.Instance.GameStatus = GamePreferences.Instance.Tutorial == 1 ? 1 : 2; // ak tutorial = 1 status = 1, ak tutorial = 0 status = 2
		GameController.Instance.GameOver = false;
		UpdateUI();
	}

	// METODA NA RESPAWN, PRI ZDIEĽANI REKLAMY TO TAK NEPOVAZOVAT
	public void OnClickRewardStart() {
		Music.Instance.PlaySound (25);
		AdsUnityController.Instance.ShowAd (true);
	}

	// METODA NA POKRACOVANIE PRI ZOBRAZENI VIDEO REKLMAY
	public void OnClickRewardContinue() {
		Music.Instance.PlaySound (25);
		AdsUnityController.Instance.ShowAd (false);
	}

	public void OnClickSettings() {
		Music.Instance.PlaySound (25);
		GameController.Instance.PreviousGameStatus = GameController.Instance.GameStatus;
		GameController.Instance.GameStatus = 6;
		UpdateUI ();
	}

	public void OnClickShareGame(int media) {
		Music.Instance.PlaySound (16);
		switch(media) {
		case 0:
			FacebookController.Instance.ShareGame();
			break;
		case 1:
			TwitterController.Instance.ShareGame();
			break;
		}
	}

	public void OnClickShareScore() {
		Music.Instance.PlaySound (16);
		TwitterController.Instance.ShareScore ();
	}

	public void OnClickSkipReward() {
		Music.Instance.PlaySound (25);
		GameController.Instance.GoToStats ();
	}

	public void OnClickSound() {
		// The text, sprite, preference and music state are all updated in the same branch, so they
		// stay consistent. The click sound plays after the toggle.
		if (GamePreferences.Instance.Sound == 0) {
			soundText.text = GamePreferences.Instance.Language == 0 ? "SOUND: ON" : "ZVUK ZAPNUTÝ";
			soundImage.sprite = soundSprites [1];
			GamePreferences.Instance.Sound = 1;
			Music.Instance.UnPauseMusicClip ();
		} else if (GamePreferences.Instance.Sound == 1) {
			soundText.text = GamePreferences.Instance.Language == 0 ? "SOUND: OFF" : "ZVUK VYPNUTÝ";
			soundImage.sprite = soundSprites [0];
			Music.Instance.PauseMusicClip ();
			GamePreferences.Instance.Sound = 0;
		}

		Music.Instance.PlaySound (25);
		Music.Instance.PlayMusic ();
	}

	public void OnClickTutorial() {
		Music.Instance.PlaySound (25);
		if (GamePreferences.Instance.Tutorial == 0) {
			tutorialText.text = GamePreferences.Instance.Language == 0 ? "TUTORIAL: ON" : "NÁVOD: ZAPNUTÝ";
			tutorialImage.sprite = tutorialSprites [1];
			GamePreferences.Instance.Tutorial = 1;
		} else if (GamePreferences.Instance.Tutorial == 1) {
			tutorialText.text = GamePreferences.Instance.Language == 0 ? "TUTORIAL: OFF" : "NÁVOD: VYPNUTÝ";
			tutorialImage.sprite = tutorialSprites [0];
			GamePreferences.Instance.Tutorial = 0;
		}
	}

	public void OnClickLanguage() {
		Music.Instance.PlaySound (25);
		if (GamePreferences.Instance.Language == 0) {
			// Each press flips between 0 and 1, and UpdateUI then re-translates every text.
			languageText.text = "JAZYK: SK";
			GamePreferences.Instance.Language = 1;
		} else if (GamePreferences.Instance.Language == 1) {
			languageText.text = "LANGUAGE: ENG";
			GamePreferences.Instance.Language = 0;
		}
		UpdateUI ();
	}

	// metoda na kontrolu zvuku
	public void CheckSound() {
		if (GamePreferences.Instance.Sound == 0) {
			soundText.text = GamePreferences.Instance.Language == 0 ? "SOUND: OFF" : "ZVUK VYPNUTÝ";
			soundImage.sprite = soundSprites [0];
		} else if (GamePreferences.Instance.Sound == 1) {
			soundText.text = GamePreferences.Instance.Language == 0 ? "SOUND: ON" : "ZVUK ZAPNUTÝ";
			soundImage.sprite = soundSprites [1];
		}
	}

	public void CheckTutorial() {
		if (GamePreferences.Instance.Tutorial == 0) {
			tutorialText.text = GamePreferences.Instance.Language == 0 ? "TUTORIAL: OFF" : "NÁVOD: VYPNUTÝ";
			tutorialImage.sprite = tutorialSprites [0];
		} else if (GamePreferences.Instance.Tutorial == 1) {
			tutorialText.text = GamePreferences.Instance.Language == 0 ? "TUTORIAL: ON" : "NÁVOD: ZAPNUTÝ";
			tutorialImage.sprite = tutorialSprites [1];
		}
	}

	public void CheckLanguage() {
		if (GamePreferences.Instance.Language == 0) {
			languageText.text = "LANGUAGE: ENG";
		} else if (GamePreferences.Instance.Language == 1) {
			languageText.text = "JAZYK: SK";
		} 
	}
		
	// zobrazenie videa, video a ina odmena, ak neni ziadna dostupna reklama, vypnu sa tlacidla zobrazenia
	public void ShowRewardAds() {
		// varianta pre kontrolu video alebo reward po prvotnom zobrazeni
		foreach(GameObject rewardObject in rewardObjects) {
			// When FirstGame is not 1 the buttons stay hidden. When it is 1, the loop below sets
			// them again and also sets their captions.
			rewardObject.SetActive (GamePreferences.Instance.FirstGame == 1 ? AdsUnityController.Instance.IsAdReady() : false); // po prvotnom spusteni zobraz tlacidlo
		}

		// varianta pre vzdy zapnuteho ako default
		for (int i = 0; i < rewardObjects.Length; i++) {
			if (GamePreferences.Instance.FirstGame == 1) {
				rewardObjects [i].SetActive (AdsUnityController.Instance.IsAdReady ()); // po prvotnom spusteni zobraz tlacidlo
				// rewardInnerTexts must be at least as long as rewardObjects.
				rewardInnerTexts [i].text = GamePreferences.Instance.Language == 0 ? "PLAY" : "HRAŤ";
			}
		}

		// update reward benefit textov
		rewardBonusTexts[0].text = (GamePreferences.Instance.Language == 0 ? "START WITH 5 LIVES" : "ZAČNI S 5 ŽIVOTMI");
		rewardBonusTexts[1].text = (GamePreferences.Instance.Language == 0 ? "CONTINUE FROM LAST LEVEL" : "POKRAČOVAŤ OD POSLEDNEJ ÚROVNE");
	}

	// metoda na zobrazenie live up animacie
	public void ShowLiveUp() {
		animatorLiveUp.Rebind ();
		animatorLiveUp.Play ("Play");
	}

	// metoda na zobrazenie nuke buttonu
	public void ShowNukeButton(bool active) {
		nukeButton.SetActive(active);
	}

	// metoda na pohyb herou vo vasej hre
	public void OnClickGameGoLeft(bool pressed) {
		// Movement, shooting and the nuke are ignored once the game is over.
		if (!GameController.Instance.GameOver) {
			PlayerController.Instance.PressGoLeft (pressed);
		}
	}

	// metoda na pohyb hrou v hre
	public void OnClickGameGoRight(bool pressed) {
		if (!GameController.Instance.GameOver) {
			PlayerController.Instance.PressGoRight (pressed);
		}
	}

	// metoda na strelu
	public void OnClickGameShoot() {
		if (!GameController.Instance.GameOver) {
			PlayerBulletsController.Instance.ShootBullet ();
		}
	}

	// metoda na zavolanie vybuchu nuke
	public void OnClickGameNukeShoot() {
		// The nuke fires only after KilledToNuke reaches the current border.
		if (!GameController.Instance.GameOver && EnemiesController.Instance.KilledToNuke >= GameController.Instance.EnemyNukeBorder) {
			Music.Instance.PlaySound (27);
			CameraShake.Instance.Shake (0.75f, 0.2f, Camera.main.transform.position);
			EnemiesController.Instance.KillAllEnemies ();

			// ak je border mensia ako 70, zvysi sa o 5, inak ostane rovnaky
			if (GameController.Instance.EnemyNukeBorder < 70) {
				GameController.Instance.EnemyNukeBorder += 5;
			}
			EnemiesController.Instance.KilledToNuke = 0;
		}
	}

}
