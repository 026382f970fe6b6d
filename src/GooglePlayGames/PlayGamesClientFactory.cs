namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native;
    using GooglePlayGames.OurUtils;

    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory()
        {
        }

        /// <summary>
        /// In the editor a DummyClient stands in, so no native calls are made. Every other platform
        /// gets the native client built on the Android client.
        /// </summary>
        internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient(GooglePlayGames.BasicApi.PlayGamesClientConfiguration config)
        {
            if (UnityEngine.Application.isEditor)
            {
                GooglePlayGames.OurUtils.Logger.d("Creating IPlayGamesClient in editor, using DummyClient.");
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            GooglePlayGames.OurUtils.Logger.d("Creating Android IPlayGamesClient Client");
            return new GooglePlayGames.Native.NativeClient(config, new GooglePlayGames.Android.AndroidClient());
        }
    }
}
