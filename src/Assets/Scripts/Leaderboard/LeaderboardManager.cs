/*
 * Lazily builds one shared manager over a Google Play leaderboard handler and forwards popup
 * display and score submission to it.
 */
using Assets.Scripts.Leaderboard.Platforms;

namespace Assets.Scripts.Leaderboard
{
    
    public class LeaderboardManager
    {
        private static LeaderboardManager instance;
        private AbstractLeaderboardHandler _handler;
        public LeaderboardManager() => _handler = new GooglePlayLeaderboardHandler();
        public static LeaderboardManager Instance
        {
            get
            {
                // The first read creates the manager and its handler; later reads return that same
                // object.
                if (instance == null)
                {
                    instance = new LeaderboardManager();
                }
                return instance;
            }
        }
        public void ShowLeaderboard() => _handler.ShowLeaderboardPopup();
        public void SendScores(long scores) => _handler.SendScores(scores);
    }
}
