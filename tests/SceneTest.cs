using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static singletons and the engine one scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the start program's scene on a fresh preferences file and drives it by its input lines.
/// </summary>
public abstract class SceneTest : IDisposable {
    protected readonly StringWriter output = new StringWriter();
    readonly StringWriter errors = new StringWriter();
    protected readonly string prefs = Path.GetTempFileName();

    protected SceneTest() {
        Console.SetOut(output);
        Console.SetError(errors);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Load();
    }

    protected void Load(string lang = "en_US.UTF-8") {
        Environment.SetEnvironmentVariable("LANG", lang);
        Scene.Load();
    }

    protected static UIController UI => UIController.Instance;
    protected static GameController Game => GameController.Instance;
    protected static GamePreferences Prefs => GamePreferences.Instance;

    protected static void Do(params string[] lines) {
        foreach (string line in lines)
            Scene.Do(line);
    }

    /// <summary>
    /// A new game past the tutorial, its first wave in place.
    /// </summary>
    protected static void StartPlay() {
        Do("OnClickPlay", "OnClickTutorialOK", "wait 2.6");
    }

    protected static GameObject[] Children(Component parent) {
        return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject).ToArray();
    }

    protected static GameObject[] ActiveEnemies => Children(EnemiesController.Instance).Where(e => e.activeSelf).ToArray();

    protected static Transform Ship => PlayerController.Instance.transform;

    protected static void Put(Transform transform, float x, float y) {
        transform.position = new Vector2(x, y);
    }

    /// <summary>
    /// Fills the nuke count up to its border and presses the nuke.
    /// </summary>
    protected static void Nuke() {
        EnemiesController.Instance.KilledToNuke = Game.EnemyNukeBorder;
        Do("OnClickGameNukeShoot");
    }

    /// <summary>
    /// An enemy shot fired just above the ship, and the frames it takes to land.
    /// </summary>
    protected static void ShootTheShip() {
        EnemyBulletsController.Instance.ShootBullet(new Vector2(Ship.position.x, -3.2f));
        Do("wait 0.1");
    }

    protected static string Screen => Scene.Report().Split(',')[0];

    public void Dispose() {
        File.Delete(prefs);
        Assert.Equal("", errors.ToString());
    }
}
