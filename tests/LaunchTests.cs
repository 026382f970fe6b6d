/*
 * Launches the scene on a fresh preferences file and checks the start: the English menu, every
 * preference written with its default, music, banner, remove-ads button and the Play Games sign-in
 * and score report, the Slovak menu when LANG starts with sk, and a finished game's counts after
 * loading again.
 */
using Xunit;

public class LaunchTests : SceneTest {
    [Fact]
    public void LaunchShowsTheMenuWithDefaultsMusicBannerBillingAndPlayGames() {
        Do("wait 0.1");
        Assert.Equal("screen menuUI", Screen);
        Assert.Equal("PLAY GAME", UI.menuPlayGameText.text);
        Assert.Equal("bestscore=0 gamesplayed=0 sound=1 tutorial=1 language=0 noads=0 missionindex=0 maxlevel=0 firstgame=0",
            string.Join(" ", System.IO.File.ReadAllLines(prefs)));
        Assert.True(Music.Instance.musicSource.isPlaying);
        Assert.Contains("banner shown", output.ToString());
        Assert.True(UI.removeAdsButton.activeSelf);
        Assert.Contains("play games: Authenticate", output.ToString());
        Assert.Contains("play games: ReportScore 0 to LEADERBOARD_TOP_SCORE_ID", output.ToString());
    }

    [Fact]
    public void LaunchInSlovakShowsTheSlovakMenu() {
        // LANG starting with sk makes the stub report Slovak, which shows as language 1.
        Load("sk_SK.UTF-8");
        Assert.Equal("HRAŤ HRU", UI.menuPlayGameText.text);
        Assert.Equal(1, Prefs.Language);
    }

    [Fact]
    public void ProgressIsSavedForTheNextLaunch() {
        StartPlay();
        Game.GameOver = true;
        Do("wait 3.1", "OnClickSkipReward");
        // PLAYERPREFS_FILE is unchanged, so the reloaded scene reads what the ended game saved.
        Load();
        Assert.Equal("GAMES PLAYED: 1", UI.gamesPlayedTexts[0].text);
        Assert.Equal("TUTORIAL: OFF", UI.tutorialText.text);
    }
}
