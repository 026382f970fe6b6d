/*
 * Stores the game's persistent settings and records in PlayerPrefs under fixed keys. Awake writes
 * a default for each key that does not exist yet. Each property reads or writes PlayerPrefs
 * directly on every access, so this object holds no values and every caller sees a change at once.
 * Other scripts reach it through the static Instance, which is set in Awake.
 */
using UnityEngine;

public class GamePreferences : MonoBehaviour {

    // Properties
    public static GamePreferences Instance { get; set; }

    // Methods
    private void Awake() {
        Instance = this;

        // Create or Assign values to PlayerPrefs was not set yet
        if (!PlayerPrefs.HasKey("bestscore"))
            PlayerPrefs.SetInt("bestscore", 0);
        if (!PlayerPrefs.HasKey("gamesplayed"))
            PlayerPrefs.SetInt("gamesplayed", 0);
        if (!PlayerPrefs.HasKey("sound"))
            PlayerPrefs.SetInt("sound", 1);
        if (!PlayerPrefs.HasKey("tutorial"))
            PlayerPrefs.SetInt("tutorial", 1);
        if (!PlayerPrefs.HasKey("language"))
            PlayerPrefs.SetInt("language", 0);
        if (!PlayerPrefs.HasKey("noads"))
            PlayerPrefs.SetInt("noads", 0);
        if (!PlayerPrefs.HasKey("missionindex"))
            PlayerPrefs.SetInt("missionindex", 0);
        if (!PlayerPrefs.HasKey("maxlevel"))
            PlayerPrefs.SetInt("maxlevel", 0);
        if (!PlayerPrefs.HasKey("firstgame"))
            PlayerPrefs.SetInt("firstgame", 0);
    }

    // Getters & Setters
    public int BestScore {
        get {
            return PlayerPrefs.GetInt("bestscore");
        }

        set {
            PlayerPrefs.SetInt("bestscore", value);
        }
    }

    public int GamesPlayed {
        get {
            return PlayerPrefs.GetInt("gamesplayed");
        }

        set {
            PlayerPrefs.SetInt("gamesplayed", value);
        }
    }

    public int Sound {
        get {
            return PlayerPrefs.GetInt("sound");
        }

        set {
            PlayerPrefs.SetInt("sound", value);
        }
    }

    public int Tutorial {
        get {
            return PlayerPrefs.GetInt("tutorial");
        }

        set {
            PlayerPrefs.SetInt("tutorial", value);
        }
    }

    public int Language {
        get {
            return PlayerPrefs.GetInt("language"); // 0 - English, 1 - Slovak
        }

        set {
            PlayerPrefs.SetInt("language", value);
        }
    }

    public int NoAds {
        get {
            return PlayerPrefs.GetInt("noads"); // 0 - Ads & Repairs & Nuke, 1 - No Ads But Repairs, 2 - No Ads No Repairs
        }

        set {
            PlayerPrefs.SetInt("noads", value);
        }
    }

    public int MissionIndex {
        get {
            return PlayerPrefs.GetInt("missionindex");
        }

        set {
            PlayerPrefs.SetInt("missionindex", value);
        }
    }

    public int MaxLevel {
        get {
            return PlayerPrefs.GetInt("maxlevel");
        }

        set {
            PlayerPrefs.SetInt("maxlevel", value);
        }
    }

    /// <summary>
    /// GameController raises this from 0 to 1 at the first game over and never lowers it.
    /// </summary>
    public int FirstGame {
        get {
            return PlayerPrefs.GetInt("firstgame");
        }

        set {
            PlayerPrefs.SetInt("firstgame", value);
        }
    }
}
