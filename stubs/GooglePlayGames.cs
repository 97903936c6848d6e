// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform): no sign-in service
// is reached; the engine stand-in's Social signs a local user in.
namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        public static void Activate()
        {
            UnityEngine.Engine.Print("Play Games: platform activated");
        }
    }
}
