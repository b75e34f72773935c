/*
 * Sends scores to, and opens, a leaderboard through the Google Play Games plugin's
 * PlayGamesPlatform singleton, with the same fixed leaderboard id for both calls.
 */
#region using

using GooglePlayGames;

#endregion

namespace Assets.Scripts.Leaderboard.Platforms {
	/// <summary>
	/// GooglePlay platform specific leaderboard implementation.
	/// </summary>
	public class GooglePlayLeaderboardHandler:AbstractLeaderboardHandler {
		public override void Initialize() {
		}

		public override void ShowLeaderboardPopup() {
			PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
		}

		public override void SendScores(long scores) {
			// The plugin reports the outcome later, and the lambda passes its success flag to
			// ReportScoreCallback.
			PlayGamesPlatform.Instance.ReportScore(scores, "LEADERBOARD_ID", (result) => ReportScoreCallback(result));
		}

		private void ReportScoreCallback(bool result) {

		}
	}
}
