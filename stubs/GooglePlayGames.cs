// Stand-in for the rest of the Google Play Games plugin (sign-in, leaderboard, achievements).
// The service can't be reached here: the clients log each call with its values and answer false.
using System;

namespace GooglePlayGames {
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform {
        readonly IPlayGamesClient client;

        PlayGamesPlatform(IPlayGamesClient client) {
            this.client = client;
        }

        public static PlayGamesPlatform Instance { get; private set; }

        public static bool DebugLogEnabled {
            get { return OurUtils.Logger.DebugLogEnabled; }
            set { OurUtils.Logger.DebugLogEnabled = value; }
        }

        /// <summary>
        /// Creates the platform once, with the client the plugin's factory gives.
        /// </summary>
        public static PlayGamesPlatform Activate() {
            if (Instance == null)
                Instance = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient(new PlayGamesClientConfiguration()));
            return Instance;
        }

        public void Authenticate(Action<bool> callback) {
            client.Authenticate(callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            client.ReportScore(score, board, callback);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            client.ReportProgress(achievementID, progress, callback);
        }
    }
}

namespace GooglePlayGames.BasicApi {
    public class PlayGamesClientConfiguration {
    }

    public interface IPlayGamesClient {
        void Authenticate(Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
    }

    public class DummyClient : IPlayGamesClient {
        public void Authenticate(Action<bool> callback) {
            OurUtils.Logger.d("Authenticate");
            callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            OurUtils.Logger.d("ReportScore " + score + " to " + board);
            callback(false);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
            OurUtils.Logger.d("ReportProgress " + achievementID + " " + progress);
            callback(false);
        }
    }
}

namespace GooglePlayGames.Native {
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// The device's client; with no service to reach it answers as the dummy does.
    /// </summary>
    public class NativeClient : DummyClient {
        public NativeClient(PlayGamesClientConfiguration configuration, Android.AndroidClient androidClient) {
        }
    }
}

namespace GooglePlayGames.Android {
    public class AndroidClient {
    }
}

namespace GooglePlayGames.OurUtils {
    public static class Logger {
        public static bool DebugLogEnabled { get; set; }

        public static void d(string msg) {
            if (DebugLogEnabled)
                Console.WriteLine("play games: " + msg);
        }
    }
}
