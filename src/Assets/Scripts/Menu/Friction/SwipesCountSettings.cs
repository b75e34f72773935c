/*
 * Shows and sells the next level of a per-game count upgrade. Init stores the settings and calls
 * Reset. Reset looks up the info for the player's current level in GameSettings and redraws the
 * labels, the price and the button; a null info means there is no further level, so the panel
 * shows MAX and hides the button. A click on the button re-checks the level and the coins, charges
 * the price, raises the level, redraws, and then raises OnSwipesCountIncreased.
 */
using System;
using Assets.Scripts.Audio;
using Assets.Scripts.Settings;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Menu.Friction
{
    public class SwipesCountSettings : MonoBehaviour
    {
        [SerializeField]
        private Text _headerLabel;
        [SerializeField]
        private Text _increaseCountLabel;
        [SerializeField]
        private Text _priceLabel;
        [SerializeField]
        private Button _upgradeButton;
        [SerializeField]
        private GameObject _upgradeAvailableIcon;

        private GameSettings _settings;

        public event EventHandler OnSwipesCountIncreased;

        private void Awake()
        {
            _upgradeButton.onClick.AddListener(IncreaseSpinsCountClick);
        }

        public void Init(GameSettings settings)
        {
            _settings = settings;
            // Init must run before Reset or a click, since both read _settings.
            Reset();
        }
        public void Reset()
        {
            var info = _settings.GetSpinsCountInfo(PlayerProgress.Instance.CurrentSpinsCountLevel);
            // The header shows the level after the current one: an info with Level 2 gives "(3)".
            _headerLabel.text = "ANOTHER TRY (<color=#ffe600ff>" + (info == null ? "MAX" : (info.Level + 1).ToString()) + "</color>)";
            _increaseCountLabel.text = info == null ? "MAX" : "+ 1";
            _priceLabel.text = info == null ? string.Empty : Utils.GetPriceLabel(info.Price);
            _upgradeButton.interactable = info != null && PlayerProgress.Instance.CoinsCount >= info.Price;
            _upgradeButton.gameObject.SetActive(info != null);
            _upgradeAvailableIcon.SetActive(info != null && PlayerProgress.Instance.CoinsCount >= info.Price);
            if (info == null)
            {
                // With the button hidden, the label is moved to x = 0 within its parent.
                var pos = _increaseCountLabel.transform.localPosition;
                pos.x = 0;
                _increaseCountLabel.transform.localPosition = pos;
            }
        }

        private void IncreaseSpinsCountClick()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            var info = _settings.GetSpinsCountInfo(PlayerProgress.Instance.CurrentSpinsCountLevel);
            if (info == null)
            {
                return;
            }

            // Checked again here because the coins may have changed since Reset set the button
            // state.
            if (PlayerProgress.Instance.CoinsCount < info.Price)
            {
                return;
            }
            // The settings' TryNumber is incremented along with the level, then the coins are
            // taken and the level is raised before Reset reads it again.
            _settings.TryNumber++;
            PlayerProgress.Instance.AddCoins(-info.Price);
            PlayerProgress.Instance.CurrentSpinsCountLevel++;
            Reset();
            SpinsCountIncreased();
        }

        private void SpinsCountIncreased()
        {
            OnSwipesCountIncreased?.Invoke(this, EventArgs.Empty);
        }
    }
}
