// Stand-in for the Unity engine's Social API (Social, its local user): a local user that signs in
// at once, as the engine's local platform does, and a record of what was reported, printed. No
// sign-in service is reached.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Engine.Print("Social: local user signed in");
            callback(true);
        }
    }

    public static class Social
    {
        public static LocalUser localUser;
        static Dictionary<string, double> achievements;
        static Dictionary<string, long> scores;

        internal static void Begin()
        {
            localUser = new LocalUser();
            achievements = new Dictionary<string, double>();
            scores = new Dictionary<string, long>();
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            Engine.Print("Social: achievement " + achievementID + " reported at " + progress + "%");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            Engine.Print("Social: score " + score + " reported to leaderboard " + board);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Engine.Print("Social: achievements UI: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%").DefaultIfEmpty("none")));
        }

        public static void ShowLeaderboardUI()
        {
            Engine.Print("Social: leaderboard UI: " + string.Join(", ", scores.Select(s => s.Key + " " + s.Value).DefaultIfEmpty("none")));
        }
    }
}
