/*
 * Runs the upgrade tab that raises MaxSpeed in the shared GameSettings in exchange for coins.
 * Reset redraws the level, gain percentage, price and button state from the current speed level in
 * PlayerProgress, and treats a null MaxSpeedInfo as the top level. A click rechecks the level and
 * the coins, raises MaxSpeed, spends the price, advances the level, redraws and raises
 * OnSpeedUpgraded.
 */
#region using

using System;
using Assets.Scripts.Audio;
using Assets.Scripts.Settings;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts.Menu.Speed {

	public class SpeedSettings : MonoBehaviour {
		[SerializeField] private Text _headerLabel;
		[SerializeField] private Text _increaseCountLabel;
		[SerializeField] private Text _priceLabel;
		[SerializeField] private Button _upgradeButton;
		[SerializeField] private GameObject _upgradeAvailableIcon;

		private GameSettings _settings;

		public event EventHandler OnSpeedUpgraded;

		private void Awake() {
			_upgradeButton.onClick.AddListener(UpgradeSpeedClick);
		}

		public void Init(GameSettings settings) {
			_settings = settings;
			Reset();
		}
		
		public void Reset() {
			MaxSpeedInfo info = _settings.GetSpeedInfo(PlayerProgress.Instance.CurrentSpeedLevel);
			_headerLabel.text = "SPINNER SPEEDER (<color=#ffe600ff>" + (info == null ? "MAX" : (info.Level + 1).ToString()) + "</color>)";
			// The gain compares the step with the current, already raised MaxSpeed and is
			// truncated: an IncreaseCount of 2 with a MaxSpeed of 20 shows +10%.
			_increaseCountLabel.text = info == null ? "MAX" : "+" + ((int)(info.IncreaseCount / _settings.MaxSpeed * 100f)) + "%";
			_priceLabel.text = info == null ? string.Empty : Utils.GetPriceLabel(info.Price);
			// When coins fall short, the button stays visible but is disabled; at the top level it
			// is hidden altogether.
			_upgradeButton.interactable = info != null && PlayerProgress.Instance.CoinsCount >= info.Price;
			_upgradeButton.gameObject.SetActive(info != null);
			_upgradeAvailableIcon.SetActive(info != null && PlayerProgress.Instance.CoinsCount >= info.Price);

			// With the button and price gone, the percentage label moves to its parent's x origin.
			if ( info == null ) {
				Vector3 v = _increaseCountLabel.transform.localPosition;
				v.x = 0f;
				_increaseCountLabel.transform.localPosition = v;
			}
		}

		private void UpgradeSpeedClick() {
			AudioManager.Instance.PlaySound(SoundType.Button);
			MaxSpeedInfo info = _settings.GetSpeedInfo(PlayerProgress.Instance.CurrentSpeedLevel);
			if ( info == null ) {
				return;
			}
			// The click rechecks both conditions instead of relying on the button state, so coins
			// are never spent beyond the balance or past the last level.
			if ( PlayerProgress.Instance.CoinsCount < info.Price ) {
				return;
			}

			_settings.MaxSpeed += info.IncreaseCount;
			PlayerProgress.Instance.AddCoins(-info.Price);
			// The level advances last, so Reset then shows the next step, or MAX when none
			// remains.
			PlayerProgress.Instance.CurrentSpeedLevel++;
			Reset();
			SpeedUpgraded();
		}

		private void SpeedUpgraded() {
			EventHandler handler = OnSpeedUpgraded;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}
	}
}
