/*
 * Reports initialization success at once and only writes leaderboard display requests and sent
 * scores to the console log.
 */
using UnityEngine;

namespace Assets.Scripts.Leaderboard.Platforms
{
    public class EditorLeaderboardHandler : AbstractLeaderboardHandler
    {
        public override void Initialize()
        {
            OnInitialized(true);
        }

        public override void ShowLeaderboardPopup()
        {
            Debug.Log("ShowLeaderboardPopup");
        }
        public override void SendScores(long scores)
        {
            Debug.Log("SendScores : " + scores);
        }
    }
}
