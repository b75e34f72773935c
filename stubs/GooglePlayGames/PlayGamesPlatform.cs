// Stand-in for the Google Play Games sign-in and leaderboard service. Sign-in answers through the
// callback; scores are kept in memory, the best of each board.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        /// <summary>
        /// Whether the service accepts the next sign-ins; a host sets it to try a refusal.
        /// </summary>
        public static bool SignInAccepted = true;

        private readonly Dictionary<string, long> _bestScores = new Dictionary<string, long>();
        private bool _authenticated;

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            Instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate() => Instance;

        public bool IsAuthenticated() => _authenticated;

        public void Authenticate(Action<bool, string> callback)
        {
            _authenticated = SignInAccepted;
            callback(_authenticated, _authenticated ? "signed in" : "sign-in refused");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (_authenticated)
                _bestScores[board] = Math.Max(score, _bestScores.GetValueOrDefault(board));
            callback(_authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            Debug.Log(_bestScores.TryGetValue(board, out var score)
                ? $"Leaderboard {board}: {score}"
                : $"Leaderboard {board}: no score");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestServerAuthCode(bool forceRefresh) => this;

            public Builder RequestIdToken() => this;

            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}
