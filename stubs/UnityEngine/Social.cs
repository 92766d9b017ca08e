// Engine stand-in: the sign-in and leaderboard service. The local user signs in at once with the
// account name of the setting SOCIAL_ACCOUNT_NAME (environment), and leaderboards are kept in memory:
// Scores and Users are the service's data, which a host may fill.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly List<Score> Scores = new List<Score>();
        public static readonly Dictionary<string, string> Users = new Dictionary<string, string>();
        static readonly LocalUser user = new LocalUser();

        public static ILocalUser localUser => user;

        public static ILeaderboard CreateLeaderboard() => new Leaderboard();

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) =>
            callback(userIDs.Where(Users.ContainsKey).Select(id => (IUserProfile)new UserProfile { id = id, userName = Users[id] }).ToArray());

        class UserProfile : IUserProfile
        {
            public string id { get; set; }
            public string userName { get; set; }
        }

        class LocalUser : UserProfile, ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                userName = Environment.GetEnvironmentVariable("SOCIAL_ACCOUNT_NAME") ?? "Player";
                id = "local:" + userName;
                Users[id] = userName;
                authenticated = true;
                callback(true);
            }
        }

        class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
            public TimeScope timeScope { get; set; } = TimeScope.AllTime;
            public Range range { get; set; } = new Range(1, 10);
            public IScore[] scores { get; private set; } = new IScore[0];

            public void LoadScores(Action<bool> callback)
            {
                DateTime since = timeScope == TimeScope.Today ? DateTime.Now.AddDays(-1) : timeScope == TimeScope.Week ? DateTime.Now.AddDays(-7) : DateTime.MinValue;
                var ranked = Scores.Where(s => s.leaderboardID == id && s.date >= since).OrderByDescending(s => s.value).ToList();
                scores = ranked.Skip(range.from - 1).Take(range.count)
                    .Select(s => (IScore)new Score { leaderboardID = id, userID = s.userID, value = s.value, date = s.date, rank = ranked.IndexOf(s) + 1 }).ToArray();
                callback(true);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum TimeScope { Today, Week, AllTime }

    public interface IUserProfile
    {
        string id { get; }
        string userName { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string leaderboardID { get; }
        string userID { get; }
        long value { get; }
        DateTime date { get; }
        int rank { get; }
    }

    public class Score : IScore
    {
        public string leaderboardID { get; set; }
        public string userID { get; set; }
        public long value { get; set; }
        public DateTime date { get; set; }
        public int rank { get; set; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        TimeScope timeScope { get; set; }
        Range range { get; set; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }
}

/// <summary>A leaderboard's range of ranks: from (1 for the first) and count. It lives in the global
/// namespace, where the game's files find it before System.Range, which this runtime adds.</summary>
public struct Range
{
    public int from, count;
    public Range(int fromValue, int valueCount) { from = fromValue; count = valueCount; }
}
