// Stand-in for the Unity Ads rewarded video service: in test mode a test ad is ready at once;
// showing it prints a line and reports it as watched to the end.
using System;

namespace UnityEngine.Advertisements {
    public enum ShowResult {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        static bool ready;

        public static void Initialize(string gameId, bool testMode) {
            ready = testMode;
        }

        public static bool IsReady() {
            return ready;
        }

        public static void Show(ShowOptions options) {
            Console.WriteLine("rewarded test ad shown");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
