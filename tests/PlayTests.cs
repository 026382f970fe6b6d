/*
 * Plays games through the scene's input lines and checks the rules of play: the tutorial, ship
 * movement and borders, shots against enemies and shields, the enemy block's steps and waves,
 * enemy fire, each way a game ends, repairs, the boss, the nuke, missions and the rewarded
 * continue and start. Tests set GameController fields or positions directly to reach a case, then
 * let frames pass with wait lines, one sixtieth of a second each.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : SceneTest {
    /// <summary>
    /// A full shield has six parts, so the active count shows how many still stand.
    /// </summary>
    static GameObject[] Parts(BaseController shield) => Children(shield).Where(p => p.activeSelf).ToArray();

    [Fact]
    public void ANewGameGoesThroughTheTutorialToTheFirstWaveAndItsMission() {
        // Tutorial is on in fresh preferences, so the first game shows the tutorial screen and its
        // OK turns it off.
        Do("OnClickPlay");
        Assert.Equal("screen tutorialUI", Screen);
        Assert.Equal((3, 0), (Game.Lives, Game.Score));
        Do("OnClickTutorialOK", "wait 2.55");
        Assert.Equal(0, Prefs.Tutorial);
        Assert.Equal("screen gameUI", Screen);
        Assert.Equal("LEVEL 1", UI.levelText.text);
        // The first wave is the one row of six after the block's first 30 children.
        Assert.Equal(Children(EnemiesController.Instance).Skip(30), ActiveEnemies);
        Assert.Equal("REACH THE LEVEL 2", UI.missionText.text);
        Do("OnClickRestart");
        Assert.Equal("screen gameUI", Screen);
    }

    [Fact]
    public void TheShipMovesWhileAButtonIsHeldAndStopsAtTheBorders() {
        StartPlay();
        Do("OnClickGameGoLeft true", "wait 0.5", "OnClickGameGoLeft false");
        float x = Ship.position.x;
        // Half a second of holding moves the ship to between -1.6 and -1.5, and releasing stops
        // it.
        Assert.InRange(x, -1.6f, -1.5f);
        Do("wait 0.5");
        Assert.Equal(x, Ship.position.x);
        Do("OnClickGameGoLeft true", "wait 2");
        // Holding longer stops it at the left border near -2.5, and holding right stops it near
        // 2.5.
        Assert.InRange(Ship.position.x, -2.5f, -2.45f);
        Do("OnClickGameGoLeft false", "OnClickGameGoRight true", "wait 3");
        Assert.InRange(Ship.position.x, 2.45f, 2.5f);
    }

    [Fact]
    public void AShotKillsAnEnemyAtLifePlusOneHitsOrTakesOutAShieldPart() {
        StartPlay();
        GameObject[] shots = Children(PlayerBulletsController.Instance);
        Do("OnClickGameShoot", "OnClickGameShoot");
        // Two clicks give one active shot, so a second shot waits for the first.
        Assert.Single(shots, s => s.activeSelf);
        Do("wait 0.5");
        Assert.DoesNotContain(shots, s => s.activeSelf);
        // That shot struck the center shield, taking one of its six parts.
        Assert.Equal(5, Parts(Game.centerBase).Length);

        GameObject enemy = ActiveEnemies[1];
        // Just right of the second enemy, at the ship's row, so the shot hits it.
        Put(Ship, enemy.transform.position.x + 0.1f, -3.85f);
        Do("OnClickGameShoot", "wait 1");
        // The first hit leaves this enemy alive; the second kills it for 10 points and counts
        // toward the nuke.
        Assert.True(enemy.activeSelf);
        Do("OnClickGameShoot", "wait 1");
        Assert.False(enemy.activeSelf);
        Assert.Equal("10", UI.scoreText.text);
        Assert.Equal(1, EnemiesController.Instance.KilledToNuke);
        Assert.Contains(Children(EnemyExplosion.Instance), p => p.transform.position.x == enemy.transform.position.x);
    }

    [Fact]
    public void TheBlockStepsAndTurnsAndEachClearedWaveRaisesTheLevel() {
        StartPlay();
        Transform block = EnemiesController.Instance.transform;
        Do("wait 1.5");
        // The block steps 0.25 to the right every 1.5 s; 3.2 s later it is at 0.75 and has dropped
        // 0.25 to y 5, then steps back left to 0.5.
        Assert.Equal((0.25f, 5.25f), (block.position.x, block.position.y));
        Do("wait 3.2");
        Assert.Equal((0.75f, 5f), (block.position.x, block.position.y));
        Do("wait 1.5");
        Assert.Equal(0.5f, block.position.x);
        Assert.Equal("", UI.egoText.text);

        Nuke();
        // Clearing a wave raises the level, here to 2, where enemy speed is 3 and the ego text is
        // set.
        Assert.Equal(3, Game.EnemySpeed);
        Assert.Equal(("LEVEL 2", "LEVEL 2"), (UI.levelText.text, UI.levelUpText.text));
        Assert.NotEqual("", UI.egoText.text);
        Do("wait 2.6");
        // Level maps to rows of six enemies: level 4 gives 3 rows, so 18; setting Level to one
        // below and nuking raises it to the level checked.
        var rows = new Dictionary<int, int> { [2] = 2, [4] = 3, [5] = 4, [7] = 5, [8] = 6 };
        foreach (var (level, count) in rows) {
            Game.Level = level - 1;
            Nuke();
            Do("wait 2.6");
            Assert.Equal((level, count * 6), (Game.Level, ActiveEnemies.Length));
        }
    }

    [Fact]
    public void EnemiesFireAtRandomAndAHitCostsTheShipALife() {
        StartPlay();
        Put(Ship, -0.9f, -3.85f);
        Do("wait 5");
        // From x -0.9 for 5 s, the enemies have fired at least one shot by chance.
        Assert.Contains(Children(EnemyBulletsController.Instance), b => b.activeSelf);
        int lives = Game.Lives;
        ShootTheShip();
        Assert.Equal(lives - 1, Game.Lives);
    }

    [Theory]
    [InlineData("ship")]
    [InlineData("enemy")]
    [InlineData("boss")]
    [InlineData("shields")]
    public void TheGameIsOverAndOffersToContinue(string cause) {
        StartPlay();
        // Four ways a game ends: the last life lost, the block down at y -2, the boss down at y
        // -2.5, or every shield part gone.
        if (cause == "ship") {
            Game.Lives = 1;
            ShootTheShip();
        } else if (cause == "enemy") {
            Put(EnemiesController.Instance.transform, 0, -2f);
        } else if (cause == "boss") {
            BossController.Instance.InitBoss();
            Put(BossController.Instance.transform, 0, -2.5f);
        } else {
            foreach (BaseController shield in new[] { Game.leftBase, Game.centerBase, Game.rightBase })
                foreach (GameObject part in Children(shield))
                    part.SetActive(false);
        }
        Do("wait 0.1");
        Assert.True(Game.GameOver);
        Assert.Equal("GAME OVER", UI.gameOverText.text);
        // The continue screen follows 3 s after game over.
        Do("wait 3");
        Assert.Equal("screen continueUI", Screen);
    }

    [Fact]
    public void ARepairFallsFromLevelTwoAndTheShipCatchingItMendsEachShield() {
        StartPlay();
        GameObject[] repairs = Children(RepairsController.Instance);
        Nuke();
        // The nuke raising the level to 2 drops no repair.
        Assert.DoesNotContain(repairs, r => r.activeSelf);
        Do("wait 2.6");
        foreach (BaseController shield in new[] { Game.leftBase, Game.centerBase, Game.rightBase })
            Children(shield)[5].SetActive(false);
        Nuke();
        // The nuke reaching level 3 drops exactly one repair.
        GameObject repair = Assert.Single(repairs, r => r.activeSelf);
        Put(Ship, repair.transform.position.x, -3.85f);
        Do("wait 3");
        Assert.False(repair.activeSelf);
        // Catching it mends all three shields back to six parts.
        Assert.Equal((6, 6, 6), (Parts(Game.leftBase).Length, Parts(Game.centerBase).Length, Parts(Game.rightBase).Length));
    }

    [Fact]
    public void TheBossComesEveryThirdLevelAndGivesALifeWhenItDies() {
        StartPlay();
        Game.Level = 2;
        Nuke();
        Do("wait 2.6");
        Transform boss = BossController.Instance.transform;
        // Level 3 brings the boss, and the nuke leaves it alive at level 3.
        Assert.True(boss.gameObject.activeSelf);
        Nuke();
        int score = Game.Score;
        Put(Ship, -0.9f, -3.85f);
        for (int shot = 1; shot <= 9; shot++) {
            Assert.True(boss.gameObject.activeSelf);
            Assert.Equal(3, Game.Level);
            Do("OnClickGameShoot");
            // Holds the boss in the shot's path for 24 frames, 0.4 s, so each of the nine shots
            // hits it.
            for (int frame = 0; frame < 24; frame++) {
                Put(boss, -0.4f, -0.5f);
                Do("");
            }
        }
        Assert.False(boss.gameObject.activeSelf);
        // Killing the boss gives 100 points and a fourth life.
        Assert.Equal((score + 100, 4), (Game.Score, Game.Lives));
        Do("wait 2.6");
        Assert.Equal(4, Game.Level);
    }

    [Fact]
    public void TheNukeKillsEveryEnemyOnceEnoughKillsAreMade() {
        StartPlay();
        // One below the border of 40, so the button stays hidden and a press leaves the six
        // enemies.
        EnemiesController.Instance.KilledToNuke = 39;
        Do("", "OnClickGameNukeShoot");
        Assert.False(UI.nukeButton.activeSelf);
        Assert.Equal(6, ActiveEnemies.Length);
        EnemiesController.Instance.KilledToNuke = 40;
        // One frame with the count at 40 shows the button.
        Do("");
        Assert.True(UI.nukeButton.activeSelf);
        Do("OnClickGameNukeShoot");
        Assert.Empty(ActiveEnemies);
        Assert.Equal(60, Game.Score);
        Assert.True(CameraShake.Instance.IsShake());
        // The nuke resets the count and raises the border from 40 to 45.
        Assert.Equal((0, 45), (EnemiesController.Instance.KilledToNuke, Game.EnemyNukeBorder));
        Game.EnemyNukeBorder = 70;
        Do("wait 2.6");
        Nuke();
        // A nuke from a border set to 70 leaves it at 70.
        Assert.Equal(70, Game.EnemyNukeBorder);
    }

    [Fact]
    public void AMissionReachedIsDoneOnTheStatsScreen() {
        StartPlay();
        Game.Level = 2;
        Game.GameOver = true;
        Do("wait 3.1", "OnClickSkipReward");
        // A game ended at level 2 completes the first mission, REACH THE LEVEL 2; a later game at
        // level 1 leaves the index at 1.
        Assert.Equal(1, Prefs.MissionIndex);
        StartPlay();
        Game.GameOver = true;
        Do("wait 3.1", "OnClickSkipReward");
        Assert.Equal(1, Prefs.MissionIndex);
    }

    [Fact]
    public void AWatchedAdContinuesTheGameOnceAndSkippingGoesToTheStats() {
        StartPlay();
        Nuke();
        Do("wait 2.6");
        Children(Game.centerBase)[0].SetActive(false);
        Game.Lives = 1;
        ShootTheShip();
        Do("wait 3");
        Do("OnClickRewardContinue");
        Assert.Equal("screen gameUI", Screen);
        // The watched ad keeps level 2, gives three lives, puts the block back at y 0.25 and mends
        // the shield.
        Assert.Equal((2, 3), (Game.Level, Game.Lives));
        Assert.Equal(0.25f, EnemiesController.Instance.transform.position.y);
        Assert.Equal(6, Parts(Game.centerBase).Length);
        Game.GameOver = true;
        // A second game over in the same game goes to stats after 3.1 s with no skip, so the
        // continue is offered once.
        Do("wait 3.1");
        Assert.Equal("screen statsUI", Screen);

        StartPlay();
        Game.GameOver = true;
        Do("wait 3.1", "OnClickSkipReward");
        Assert.Equal("screen statsUI", Screen);
    }

    [Fact]
    public void AfterAFirstGameTheMenuOffersARewardedStartWithFiveLives() {
        Do("");
        // Fresh preferences have firstgame 0, so the reward objects stay hidden.
        Assert.DoesNotContain(UI.rewardObjects, r => r.activeSelf);
        StartPlay();
        Game.GameOver = true;
        Do("wait 3.1", "OnClickSkipReward", "OnClickMenu");
        // After a finished game the menu shows them, and the rewarded start begins with five
        // lives.
        Assert.All(UI.rewardObjects, r => Assert.True(r.activeSelf));
        Do("OnClickRewardStart");
        Assert.Equal("screen gameUI", Screen);
        Assert.Equal(5, Game.Lives);
    }
}
