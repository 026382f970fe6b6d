// Stand-in for the Unity engine's device services the scripts in src/ call: the application,
// saved preferences and the social screens (and the namespace UnityEngine.SocialPlatforms).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public enum SystemLanguage {
        Czech,
        English,
        Slovak,
        Unknown
    }

    public static class Application {
        /// <summary>
        /// Raised by Quit; the start program ends its loop on it.
        /// </summary>
        public static event Action quitting;

        public static bool isEditor {
            get { return false; }
        }

        /// <summary>
        /// Taken from the machine's LANG.
        /// </summary>
        public static SystemLanguage systemLanguage {
            get {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("sk"))
                    return SystemLanguage.Slovak;
                if (lang.StartsWith("cs"))
                    return SystemLanguage.Czech;
                return lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url) {
            Console.WriteLine("open " + url);
        }

        public static void Quit() {
            Console.WriteLine("the game quits");
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// Keeps its values in the plain text file that PLAYERPREFS_FILE names (playerprefs.txt in
    /// the working folder by default), one key=value a line, so they last from run to run.
    /// </summary>
    public static class PlayerPrefs {
        static string loadedPath;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values {
            get {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                path = string.IsNullOrEmpty(path) ? "playerprefs.txt" : path;
                if (path != loadedPath) {
                    loadedPath = path;
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key) {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value) {
            Values[key] = value;
            File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>
    /// The social screens are not drawn here: asking for one prints a line.
    /// </summary>
    public static class Social {
        public static void ShowAchievementsUI() {
            Console.WriteLine("achievements screen asked for");
        }

        public static void ShowLeaderboardUI() {
            Console.WriteLine("leaderboard screen asked for");
        }
    }
}

namespace UnityEngine.SocialPlatforms {
}
