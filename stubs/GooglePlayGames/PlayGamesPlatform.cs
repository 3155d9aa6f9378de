// Stand-in for the Google Play Games plug-in: activating it makes Unity's Social calls its own, and
// the leaderboard screen prints the scores that were reported to that board. No sign-in service is
// reached.
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    // The game imports this namespace and uses nothing from it; a namespace exists only with a type.
    internal static class Namespace
    {
    }
}

namespace GooglePlayGames
{
    public sealed class PlayGamesPlatform
    {
        private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Instance { get { return instance; } }

        public static PlayGamesPlatform Activate()
        {
            Engine.Print("social: Play Games activated");
            return instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Engine.Print("social: leaderboard " + leaderboardId);
            int rank = 1;
            foreach (long score in Social.ScoresOf(leaderboardId))
            {
                Engine.Print("social:   " + rank + ". " + score);
                rank++;
            }
        }
    }
}
