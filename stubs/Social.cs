// Stand-in for the sign-in, leaderboard and achievement service: Unity's Social API
// (UnityEngine.SocialPlatforms) and GooglePlayGames.PlayGamesPlatform. After Activate, Social's
// calls go to an in-memory platform that keeps each leaderboard's best score and each
// achievement's progress and prints them when asked to show them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Null until PlayGamesPlatform.Activate runs, and again after PlayerLoop.Reset, so the
        /// Social calls above throw before then; Unity's Social.Active falls back to a local
        /// platform.
        /// </summary>
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowLeaderboardUI();
        void ShowAchievementsUI();
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    /// <summary>Signs in at once: there is no account service here.</summary>
    public class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback) { callback(true); }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
        readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>();

        public ILocalUser localUser { get; } = new UnityEngine.SocialPlatforms.Impl.LocalUser();

        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            UnityEngine.Social.Active = platform;
            return platform;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.TryGetValue(board, out long best) || score > best) scores[board] = score;
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!achievements.TryGetValue(achievementID, out double done) || progress > done) achievements[achievementID] = progress;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:");
            foreach (var s in scores) Console.WriteLine("  " + s.Key + ": " + s.Value);
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements:");
            foreach (var a in achievements) Console.WriteLine("  " + a.Key + ": " + a.Value + "%");
        }
    }
}
