/*
 * Chooses the play-games client for the current run: a DummyClient inside the editor, otherwise a
 * NativeClient built from the given configuration and an AndroidClient.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native;
    using GooglePlayGames.OurUtils;

    internal class PlayGamesClientFactory
    {
        internal static IPlayGamesClient GetPlatformPlayGamesClient(PlayGamesClientConfiguration config)
        {
            // The editor check comes first, so the platform client is built only outside the
            // editor.
            if (UnityEngine.Application.isEditor)
            {
                Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new DummyClient();
            }
            Logger.d("Creating Android IPlayGamesClient Client");
            return new NativeClient(config, new AndroidClient());
        }
    }
}
