// Stand-in for the Play Games plugin (a sign-in and leaderboard service): sign-in succeeds at once,
// and while signed in each board keeps its best reported score. Reports and boards are printed.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform s_instance;
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance => s_instance ??= new PlayGamesPlatform();
        public ILocalUser localUser { get; } = new User();

        /// <summary>
        /// The configuration is ignored here. In the plugin it sets up the client that later
        /// sign-in and score calls use.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => s_instance ??= new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool signedIn = localUser.authenticated;
            if (signedIn && (!scores.TryGetValue(board, out var best) || score > best)) scores[board] = score;
            Debug.Log($"report {score} to {board}: {(signedIn ? "sent" : "not signed in")}");
            callback(signedIn);
        }

        public void ShowLeaderboardUI()
        {
            foreach (var board in scores) Debug.Log($"leaderboard {board.Key}: {board.Value}");
        }

        class User : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }
    }
}
