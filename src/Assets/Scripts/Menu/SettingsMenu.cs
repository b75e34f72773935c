/*
 * Wires the general settings panel: a rate button that opens a store page, a leaderboard button,
 * and a music toggle kept in step with AudioManager. Init attaches every listener and seeds the
 * toggle from the current music state.
 */
#region using

using Assets.Scripts.Audio;
using Assets.Scripts.GameCenter;
using Assets.Scripts.Leaderboard;
using Assets.Scripts.Util;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts.Menu {

	public class SettingsMenu : MonoBehaviour {
		[SerializeField] private Button _rateUsButton;
		[SerializeField] private Button _showLeaderBoardButton;
		[SerializeField] private Toggle _musicToggle;

		public void Init() {
			_rateUsButton.onClick.AddListener(RateUsClick);
			_showLeaderBoardButton.interactable = true;
			_showLeaderBoardButton.onClick.AddListener(ShowLeaderBoardClick);
			_musicToggle.isOn = AudioManager.Instance.MusicEnabled;
			_musicToggle.GetComponent<ToggleWithIcons>().ChangeState(AudioManager.Instance.MusicEnabled);
			// The listener is added after isOn is set, so seeding the toggle neither plays the
			// button sound nor writes back to AudioManager.
			_musicToggle.onValueChanged.AddListener(OnMusicStateChanged);
		}

		private void ShowLeaderBoardClick() {
			AudioManager.Instance.PlaySound(SoundType.Button);

			// The score sent is the lifetime TotalEarnedCoins, not the current balance. If the
			// user is not signed in, the score is sent and the board shown only when the
			// Authenticated callback reports true.
			if (GameCenterManager.Instance.IsUserAuthenticated()) {
				LeaderboardManager.Instance.SendScores(PlayerProgress.Instance.TotalEarnedCoins);
				LeaderboardManager.Instance.ShowLeaderboard();
			} else {
				GameCenterManager.Instance.Authenticated += (result) => {
					if (result) {
						LeaderboardManager.Instance.SendScores(PlayerProgress.Instance.TotalEarnedCoins);
						LeaderboardManager.Instance.ShowLeaderboard();
					}
				};
				GameCenterManager.Instance.RunAuthentication();
			}
		}

		private void OnMusicStateChanged(bool musicEnabled) {
			AudioManager.Instance.PlaySound(SoundType.Button);
			AudioManager.Instance.MusicEnabled = musicEnabled;
		}

		private void RateUsClick() {
			AudioManager.Instance.PlaySound(SoundType.Button);
			Application.OpenURL("market://details?id=com.zallevel.fidgetspinner");
		}
	}
}
