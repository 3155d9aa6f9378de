// Stand-in for Unity's local social platform: the local user signs in at once, and reported scores
// and achievement progress are kept and printed. Nothing reaches a server.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private sealed class LocalUser : ILocalUser
        {
            private bool signedIn;

            public bool authenticated { get { return signedIn; } }

            public void Authenticate(Action<bool> callback)
            {
                if (!signedIn)
                {
                    Engine.Print("social: local user signed in");
                }
                signedIn = true;
                callback(true);
            }
        }

        private static readonly ILocalUser user = new LocalUser();
        private static readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        private static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static ILocalUser localUser { get { return user; } }

        internal static void Forget()
        {
            progress.Clear();
            scores.Clear();
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.progress[achievementID] = progress;
            Engine.Print("social: achievement " + achievementID + " " + progress + "%");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            List<long> list;
            if (!scores.TryGetValue(board, out list))
            {
                list = new List<long>();
                scores[board] = list;
            }
            list.Add(score);
            Engine.Print("social: score " + score + " to " + board);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Engine.Print("social: achievements (" + progress.Count + ")");
            foreach (KeyValuePair<string, double> pair in progress)
            {
                Engine.Print("social:   " + pair.Key + " " + pair.Value + "%");
            }
        }

        /// <summary>
        /// The scores reported to one leaderboard, best first; the Play Games stand-in shows them.
        /// </summary>
        public static List<long> ScoresOf(string board)
        {
            List<long> list = scores.ContainsKey(board) ? new List<long>(scores[board]) : new List<long>();
            list.Sort((a, b) => b.CompareTo(a));
            return list;
        }
    }
}
