/*
 * Drives the menu, pause, settings, stats, store and quit screens through the scene's input lines
 * and checks the texts, preferences and printed platform calls that each click leaves. Store
 * answers are raised by reflection on the store's private static event fields, and a paid no-ads
 * purchase is built the same way. Count matches whole output lines, so most assertions state how
 * many times a call printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OnePF;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest {
    const string NoAdsSku = "com.example.spacegame.noads";

    /// <summary>
    /// Whole-line match after trimming trailing whitespace such as a carriage return, so "banner
    /// hidden" is not counted inside a longer line.
    /// </summary>
    int Count(string line) => output.ToString().Split('\n').Count(l => l.TrimEnd() == line);

    /// <summary>
    /// The continue screen shows 3 s after game over, so 3.1 s reaches it and skipping the reward
    /// leads to the stats screen.
    /// </summary>
    static void EndGame() {
        Game.GameOver = true;
        Do("wait 3.1", "OnClickSkipReward");
    }

    // Test-only: the store's answers, raised as a store that took the payment would raise them.
    static void Raise(string storeEvent, object argument) {
        // A field-like event keeps its delegate in a field of the same name; DynamicInvoke runs
        // every subscribed handler with the argument, and with no subscriber GetValue gives null
        // and the call throws.
        FieldInfo handlers = typeof(OpenIABEventManager).GetField(storeEvent, BindingFlags.NonPublic | BindingFlags.Static);
        ((Delegate)handlers.GetValue(null)).DynamicInvoke(argument);
    }

    /// <summary>
    /// A purchase whose only set value is the no-ads SKU, which is what the success handlers look
    /// at.
    /// </summary>
    static Purchase Paid() {
        Purchase purchase = new Purchase();
        typeof(Purchase).GetProperty("Sku").SetValue(purchase, NoAdsSku);
        return purchase;
    }

    /// <summary>
    /// Besides the saved flag and the hidden banner and button, three more finished games must show
    /// no interstitial, where the stats test shows one on the third game.
    /// </summary>
    void AssertAdsRemoved() {
        Assert.Equal(1, Prefs.NoAds);
        Assert.Equal(1, Count("banner hidden"));
        Assert.False(UI.removeAdsButton.activeSelf);
        for (int game = 0; game < 3; game++) {
            StartPlay();
            EndGame();
        }
        Assert.Equal(0, Count("interstitial shown"));
    }

    [Fact]
    public void StatsShowAndSaveTheRecordAndEveryThirdShowsAnInterstitial() {
        // The nuke kills the six enemies of the first wave at 10 each, giving 60 and raising the
        // level to 2, which is saved as MaxLevel and reported as the level 2 achievement.
        StartPlay();
        Nuke();
        EndGame();
        Assert.Equal("screen statsUI", Screen);
        Assert.Equal(("SCORE: 60", "BEST SCORE: 60", "GAMES PLAYED: 1", "NEW RECORD!"),
            (UI.resultScoreText.text, UI.bestScoreTexts[0].text, UI.gamesPlayedTexts[0].text, UI.newRecordText.text));
        Assert.Equal((60, 2), (Prefs.BestScore, Prefs.MaxLevel));
        Assert.Equal(1, Count("play games: ReportScore 60 to LEADERBOARD_TOP_SCORE_ID"));
        Assert.Equal(1, Count("play games: ReportProgress ACHIEVEMENT_LEVEL_2_ID 100"));
        // A second game scoring 0 keeps the best score 60 and clears the record text.
        StartPlay();
        EndGame();
        Assert.Equal(("SCORE: 0", "BEST SCORE: 60", ""), (UI.resultScoreText.text, UI.bestScoreTexts[0].text, UI.newRecordText.text));
        Assert.Equal((60, 2), (Prefs.BestScore, Prefs.MaxLevel));
        Assert.Equal(0, Count("interstitial shown"));
        // The third finished game is the first to show an interstitial.
        StartPlay();
        EndGame();
        Assert.Equal(1, Count("interstitial shown"));
    }

    [Fact]
    public void PauseStopsPlayAndTheScreensLeadBackMenuOrRestart() {
        StartPlay();
        Transform block = EnemiesController.Instance.transform;
        // While paused the enemy block does not move over 2 s; after going back, 1.5 s moves it to
        // 0.25, the same first step as in unpaused play.
        Do("OnClickPause", "wait 2");
        Assert.Equal("screen pauseUI", Screen);
        Assert.Equal(0f, block.position.x);
        Do("OnClickBack", "wait 1.5");
        Assert.Equal("screen gameUI", Screen);
        Assert.Equal(0.25f, block.position.x);
        Do("OnClickPause", "OnClickMenu");
        Assert.Equal("screen menuUI", Screen);
        Do("OnClickRestart");
        Assert.Equal("screen gameUI", Screen);
        // GamesPlayed is 2 because the paused game and the restarted one each count.
        Assert.Equal((3, 0, 2), (Game.Lives, Game.Score, Prefs.GamesPlayed));
    }

    [Fact]
    public void SettingsSwitchSoundTutorialAndLanguage() {
        Do("OnClickSettings");
        Assert.Equal("screen settingsUI", Screen);
        Do("OnClickSound");
        // Sprite 0 is the off picture and 1 the on picture, for sound and tutorial alike.
        Assert.Equal(("SOUND: OFF", UI.soundSprites[0], 0), (UI.soundText.text, UI.soundImage.sprite, Prefs.Sound));
        Assert.False(Music.Instance.musicSource.isPlaying);
        Do("OnClickSound");
        Assert.Equal(("SOUND: ON", UI.soundSprites[1], 1), (UI.soundText.text, UI.soundImage.sprite, Prefs.Sound));
        Assert.Equal((1, 1), (Count("music paused"), Count("music plays again")));
        Do("OnClickTutorial");
        Assert.Equal(("TUTORIAL: OFF", UI.tutorialSprites[0], 0), (UI.tutorialText.text, UI.tutorialImage.sprite, Prefs.Tutorial));
        Do("OnClickTutorial");
        Assert.Equal(("TUTORIAL: ON", UI.tutorialSprites[1], 1), (UI.tutorialText.text, UI.tutorialImage.sprite, Prefs.Tutorial));
        Do("OnClickLanguage");
        // One language click rewrites the menu, settings and sound texts at once.
        Assert.Equal(("JAZYK: SK", "HRAŤ HRU", "ZVUK ZAPNUTÝ", "NASTAVENIA"), (UI.languageText.text, UI.menuPlayGameText.text, UI.soundText.text, UI.settingsText.text));
        Do("OnClickLanguage", "OnClickBack");
        Assert.Equal(("LANGUAGE: ENG", "PLAY GAME", 0), (UI.languageText.text, UI.menuPlayGameText.text, Prefs.Language));
        Assert.Equal("screen menuUI", Screen);
    }

    [Fact]
    public void RemovingAdsIsCancelledByTheStoreUnlessAPurchaseSucceeds() {
        Do("OnClickSettings", "OnClickRemoveAds");
        // The line comes from a text being set, so "PLEASE WAIT.." appears once even though the
        // status text reads the cancel by the time the call returns.
        Assert.Equal(1, Count("  purchaseStatusText: PLEASE WAIT.."));
        Assert.Equal("PURCHASE CANCELLED!", UI.purchaseStatusText.text);
        Assert.Equal(0, Prefs.NoAds);
        Assert.True(UI.removeAdsButton.activeSelf);
        // After the cancel, a success event raised later still removes the ads.
        Raise("purchaseSucceededEvent", Paid());
        Assert.Equal("PURCHASE SUCCEEDED!", UI.purchaseStatusText.text);
        AssertAdsRemoved();
    }

    [Fact]
    public void AnInventoryHoldingThePurchaseRemovesAdsAtStart() {
        Inventory inventory = new Inventory();
        // Fills the inventory's private purchase table with a paid no-ads purchase, so the query
        // answer acts like an inventory the store returns at start.
        var purchases = (Dictionary<string, Purchase>)typeof(Inventory).GetField("purchases", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inventory);
        purchases[NoAdsSku] = Paid();
        Raise("queryInventorySucceededEvent", inventory);
        AssertAdsRemoved();
    }

    [Fact]
    public void SharingAndLinksOpenTheirAddresses() {
        // Each click opens one address, in click order, so the assertions below match the clicks
        // one to one.
        Do("OnClickShareGame 0", "OnClickShareGame 1", "OnClickShareScore", "OnClickBrand", "OnClickBrandMedia 0", "OnClickBrandMedia 1", "OnClickBrandMedia 2", "OnClickRate");
        string[] opened = output.ToString().Split('\n').Where(l => l.StartsWith("open ")).ToArray();
        Assert.Collection(opened,
            l => Assert.StartsWith("open https://www.facebook.com/dialog/feed?app_id=", l),
            l => Assert.StartsWith("open http://twitter.com/home?status=Play", l),
            l => Assert.Contains("with%20score%200%21", l),
            l => Assert.StartsWith("open https://play.google.com/store/apps/dev?id=", l),
            l => Assert.StartsWith("open https://www.facebook.com/", l),
            l => Assert.StartsWith("open https://twitter.com/", l),
            l => Assert.StartsWith("open https://www.instagram.com/", l),
            l => Assert.Equal("open https://play.google.com/store/apps/details?id=", l.TrimEnd()));
    }

    [Fact]
    public void LeaderboardAndAchievementsAskForTheirScreenAndReport() {
        // Set after launch, so the launch's reports cannot name level 3; both level 3 reports
        // follow the pause screen's two buttons.
        Prefs.MaxLevel = 3;
        Prefs.MissionIndex = 1;
        StartPlay();
        Do("OnClickPause", "OnClickHighscore", "OnClickAchievements");
        Assert.Equal((1, 1), (Count("leaderboard screen asked for"), Count("achievements screen asked for")));
        Assert.Equal(2, Count("play games: ReportProgress ACHIEVEMENT_LEVEL_3_ID 100"));
        // one more at launch
        Assert.Equal(3, Count("play games: ReportScore 0 to LEADERBOARD_TOP_SCORE_ID"));
    }

    [Fact]
    public void TheBackKeyOpensTheQuitDialogWithAFriendsGame() {
        Do("Escape");
        Assert.Equal("screen quitUI", Screen);
        // The friend's game index is private and static, so it is read by reflection to check that
        // the image shown is that game's sprite.
        int game = (int)typeof(UIController).GetField("crossGameIndex", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.Same(UI.crossGameSprites[game], UI.crossGameImage.sprite);
        Do("OnClickGameCrossPromotion");
        string address = output.ToString().Split('\n').Last(l => l.StartsWith("open "));
        // The opened address contains the first word of the friend's game title in lower case.
        Assert.Contains(UI.crossGameText.text.Split(' ')[0].ToLower(), address);
        Do("OnClickBack");
        Assert.Equal("screen menuUI", Screen);
        // Escape, Escape, then Back still ends on the menu.
        Do("Escape", "Escape", "OnClickBack");
        Assert.Equal("screen menuUI", Screen);
        // The quit happens between 1.4 and 1.6 s after the click, and Application.Quit prints its
        // line just once.
        Do("Escape", "OnClickQuitGame", "wait 1.4");
        Assert.False(Scene.Quit);
        Do("wait 0.2");
        Assert.True(Scene.Quit);
        Assert.Equal(1, Count("the game quits"));
    }
}
