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

    protected static string Screen => Scene.Report().Split(',')[0];

    public void Dispose() {
        File.Delete(prefs);
        Assert.Equal("", errors.ToString());
    }
}
