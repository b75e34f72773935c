/*
 * Runs the upgrade tab that lowers the friction factor in the shared GameSettings in exchange for
 * coins. Init stores the settings and calls Reset. Reset redraws the level, reduction percentage,
 * price and button state from the current friction level in PlayerProgress, and a null
 * FrictionInfo means the top level has been reached. A click rechecks the level and the coins,
 * lowers the factor, charges the price, advances the level, redraws and raises OnFrictionUpgraded.
 */
#region using

using System;
using Assets.Scripts.Audio;
using Assets.Scripts.Settings;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Assets.Scripts.Menu.Friction {

	public class FrictionSettings : MonoBehaviour {
		[SerializeField] private Text _headerLabel;
		[SerializeField] private Text _increaseCountLabel;
		[SerializeField] private Text _priceLabel;
		[SerializeField] private Button _upgradeButton;
		[SerializeField] private GameObject _upgradeAvailableIcon;

		private GameSettings _settings;

		public event EventHandler OnFrictionUpgraded;

		/// <summary>
		/// The listener is attached in Awake, but the handler reads _settings, so Init must run
		/// before the first click.
		/// </summary>
		private void Awake() {
			_upgradeButton.onClick.AddListener(UpgradeFrictionClick);
		}

		public void Init(GameSettings settings) {
			_settings = settings;
			Reset();
		}

		public void Reset() {
			FrictionInfo info = _settings.GetFrictionInfo(PlayerProgress.Instance.CurrentFrictionLevel);
			_headerLabel.text = "GREAS THE WHEELS (<color=#ffe600ff>" + (info == null ? "MAX" : (info.Level + 1).ToString()) + "</color>)";
			// The percentage compares the step with the current, already lowered factor and is
			// truncated: an IncreaseCount of 0.05 against a FrictionFactor of 0.5 shows -10%.
			_increaseCountLabel.text = info == null ? "MAX" : "-" + ((int)(info.IncreaseCount / _settings.FrictionFactor * 100f)) + "%";
			_priceLabel.text = info == null ? string.Empty : Utils.GetPriceLabel(info.Price);
			_upgradeButton.interactable = info != null && PlayerProgress.Instance.CoinsCount >= info.Price;
			_upgradeButton.gameObject.SetActive(info != null);
			_upgradeAvailableIcon.SetActive(info != null && PlayerProgress.Instance.CoinsCount >= info.Price);

			// At the top level the button is hidden and the price is empty, so the label moves to
			// its parent's x origin.
			if ( info == null ) {
				Vector3 v = _increaseCountLabel.transform.localPosition;
				v.x = 0f;
				_increaseCountLabel.transform.localPosition = v;
			}
		}

		private void UpgradeFrictionClick() {
			AudioManager.Instance.PlaySound(SoundType.Button);
			FrictionInfo info = _settings.GetFrictionInfo(PlayerProgress.Instance.CurrentFrictionLevel);
			if ( info == null ) {
				return;
			}
			// These checks repeat the button's conditions, so a click never spends more coins than
			// the balance holds or upgrades past the last level.
			if ( PlayerProgress.Instance.CoinsCount < info.Price ) {
				return;
			}

			_settings.FrictionFactor -= info.IncreaseCount;
			PlayerProgress.Instance.AddCoins(-info.Price);
			// The level advances after the factor and coin changes, so the Reset that follows
			// shows the next step, or MAX.
			PlayerProgress.Instance.CurrentFrictionLevel++;
			Reset();
			FrictionUpgraded();
		}

		private void FrictionUpgraded() {
			EventHandler handler = OnFrictionUpgraded;
			if ( handler != null )
				handler(this, EventArgs.Empty);
		}
	}
}
