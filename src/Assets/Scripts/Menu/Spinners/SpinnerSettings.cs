/*
 * Builds a horizontal strip of spinner tiles, tracks which one is selected, and sells or equips it
 * through one shared button. Init clones the pattern tile once per SpinnerInfo, spaces the clones
 * 160 units apart and subscribes to each tile's click. A tile click makes that tile the current
 * one, tweens the scroll so it is in view and redraws the button. The button then either equips an
 * owned spinner or buys an unowned one, and in both cases stores the choice in PlayerProgress.
 * Buying unlocks the next tile in list order, so tiles open one after another, and Reset re-syncs
 * everything with PlayerProgress.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Audio;
using Assets.Scripts.Settings;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Menu.Spinners
{
    public class SpinnerSettings : MonoBehaviour
    {
        [SerializeField]
        private SpinnerSettingsVisualizer _spinnerPattern;
        [SerializeField]
        private RectTransform _scroll;
        [SerializeField]
        private Button _chooseSpinnerButton;
        [SerializeField]
        private Text _priceText;
        [SerializeField]
        private Text _getButtonText;
        [SerializeField]
        private GameObject _availableForPurchaseGO;
        [SerializeField]
        private GameObject _notAvailableForPurchaseGO;
        [SerializeField]
        private GameObject _upgradeAvailableIcon;

        /// <summary>
        /// Scroll offset captured in Awake; every scroll target is measured from it.
        /// </summary>
        private Vector3 _initialScrollPosition;
        /// <summary>
        /// Tile shown as selected and acted on by the button; set by Reset or by a tile click.
        /// </summary>
        private SpinnerSettingsVisualizer _currentSpinner;
        private readonly List<SpinnerSettingsVisualizer> _spinners = new List<SpinnerSettingsVisualizer>();
        /// <summary>
        /// Running scroll tween, kept so a new click can stop it before starting another; it
        /// becomes null once it completes.
        /// </summary>
        private Tweener _currentTweener;

        public event EventHandler OnSpinnerBought;
        public event EventHandler OnSpinnerChanged;
        
        private void Awake()
        {
            _initialScrollPosition = _scroll.localPosition;
            _chooseSpinnerButton.onClick.AddListener(ChooseSpinnerClick);
        }

        public void Init(List<SpinnerInfo> spinners)
        {
            for (var i = 0; i < spinners.Count; i++)
            {
                // Clones are parented beside the pattern and placed at x = 160 * i, so index 3
                // sits at 480.
                var newSpinner = Instantiate(_spinnerPattern).GetComponent<SpinnerSettingsVisualizer>();
                newSpinner.transform.SetParent(_spinnerPattern.transform.parent);
                newSpinner.transform.localScale = Vector3.one;
                newSpinner.transform.localPosition = Vector3.zero + Vector3.right * 160 * i;
                newSpinner.gameObject.SetActive(true);
                // A tile starts unlocked if its spinner is owned or the spinner before it in the
                // list is owned; the first tile is unlocked only when it is owned.
                newSpinner.Init(spinners[i], PlayerProgress.Instance.GetIsSpinnerOwned(spinners[i].Number)
                    || (i > 0 && PlayerProgress.Instance.GetIsSpinnerOwned(spinners[i-1].Number)));
                newSpinner.OnSpinnerClicked += OnSpinnerClicked;
                _spinners.Add(newSpinner);
            }

            Reset();
        }

        private void ChooseSpinnerClick()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            // An owned spinner is only equipped; an unowned one is bought, which also equips it.
            if (PlayerProgress.Instance.GetIsSpinnerOwned(_currentSpinner.SpinnerInfo.Number))
            {
                PlayerProgress.Instance.CurrentSpinner = _currentSpinner.SpinnerInfo.Number;
                SpinnerChanged();
                UpdateChooseSpinnerButtonVisual();
            }
            else
            {
                // The button is already disabled when coins are short, but the price is checked
                // again before charging.
                if (PlayerProgress.Instance.CoinsCount < _currentSpinner.SpinnerInfo.Price)
                {
                    return;
                }
                // Charging, marking as owned and equipping all happen before any event is raised,
                // so handlers read the updated progress; OnSpinnerChanged fires before
                // OnSpinnerBought.
                PlayerProgress.Instance.AddCoins(-_currentSpinner.SpinnerInfo.Price);
                PlayerProgress.Instance.SetIsSpinnerOwned(_currentSpinner.SpinnerInfo.Number);
                PlayerProgress.Instance.CurrentSpinner = _currentSpinner.SpinnerInfo.Number;
                SpinnerChanged();
                SpinnerBought();
                UpdateChooseSpinnerButtonVisual();
            }
        }

        private void SpinnerChanged(){
            OnSpinnerChanged?.Invoke(this, EventArgs.Empty);
        }
        
        private void SpinnerBought()
        {
            // Finds the bought tile by number and unlocks only its right-hand neighbour; the last
            // tile has none.
            for (var i = 0; i < _spinners.Count; i++)
            {
                if (_spinners[i].SpinnerInfo.Number == _currentSpinner.SpinnerInfo.Number)
                {
                    if (i < _spinners.Count - 1)
                    {
                        _spinners[i + 1].Unlock();
                    }

                    break;
                }
            }
            OnSpinnerBought?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Four states, checked in order: equipped (CURRENT, disabled), owned (CHOOSE, enabled),
        /// unlocked but not owned (price, enabled only if affordable), and locked (LOCKED,
        /// disabled).
        /// </summary>
        private void UpdateChooseSpinnerButtonVisual()
        {
            if (PlayerProgress.Instance.CurrentSpinner == _currentSpinner.SpinnerInfo.Number)
            {
                _availableForPurchaseGO.SetActive(false);
                _notAvailableForPurchaseGO.SetActive(true);
                _getButtonText.text = "CURRENT";
                _priceText.text = string.Empty;
                _chooseSpinnerButton.interactable = false;
            }else if (PlayerProgress.Instance.GetIsSpinnerOwned(_currentSpinner.SpinnerInfo.Number))
            {
                _availableForPurchaseGO.SetActive(false);
                _notAvailableForPurchaseGO.SetActive(true);
                _getButtonText.text = "CHOOSE";
                _priceText.text = string.Empty;
                _chooseSpinnerButton.interactable = true;
            }
            else
            {
                if (_currentSpinner.Unlocked)
                {
                    _availableForPurchaseGO.SetActive(true);
                    _notAvailableForPurchaseGO.SetActive(false);
                    _getButtonText.text = string.Empty;
                    _priceText.text = Utils.GetPriceLabel(_currentSpinner.SpinnerInfo.Price);
                    _chooseSpinnerButton.interactable = PlayerProgress.Instance.CoinsCount >= _currentSpinner.SpinnerInfo.Price;
                }
                else
                {
                    _availableForPurchaseGO.SetActive(false);
                    _notAvailableForPurchaseGO.SetActive(true);
                    _getButtonText.text = "LOCKED";
                    _priceText.text = string.Empty;
                    _chooseSpinnerButton.interactable = false;
                }
                
            }
        }

        private void OnSpinnerClicked(object sender, SpinnerInfo e)
        {
            for (var i = 0; i < _spinners.Count; i++)
            {
                if (_spinners[i].SpinnerInfo == e)
                {
                    _currentSpinner = _spinners[i];
                    // Killing the previous tween keeps two tweens from writing the scroll position
                    // at once.
                    if (_currentTweener != null)
                    {
                        _currentTweener.Kill();
                    }
                    // The scroll slides to the chosen tile's position over 0.2 seconds.
                    _currentTweener = DOTween
                        .To(() => _scroll.localPosition, p => _scroll.localPosition = p, GetScrollPositionFromSpinnerIndex(i), 0.2f)
                            .OnComplete(() =>
                                _currentTweener = null);
                    UpdateChosenSpinner(_currentSpinner.SpinnerInfo.Number);
                    UpdateChooseSpinnerButtonVisual();
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps the chosen tile in view by shifting the strip left 160 units per step: indices 0
        /// and 1 use the start position, a middle index i shifts by i - 1 tiles, and the last index
        /// shifts by i - 2. With five tiles, index 3 and index 4 both shift 320 units.
        /// </summary>
        private Vector3 GetScrollPositionFromSpinnerIndex(int i)
        {
            if (i < 2)
            {
                return _initialScrollPosition;
            }
            if (i == _spinners.Count - 1)
            {
                return _initialScrollPosition + (Vector3.left * 160 * (i - 2));
            }
            return _initialScrollPosition + (Vector3.left * 160 * (i - 1));
        }

        /// <summary>
        /// Only the tile whose number matches gets the chosen marker; every other tile has it
        /// cleared.
        /// </summary>
        private void UpdateChosenSpinner(int number)
        {
            for (var i = 0; i < _spinners.Count; i++)
            {
                _spinners[i].SetChosen(_spinners[i].SpinnerInfo.Number == number);
            }
        }

        public void Reset()
        {
            // Selects the tile of the equipped spinner and jumps the scroll there without a tween;
            // if no tile matches, the previous current tile stays.
            for (var i = 0; i < _spinners.Count; i++)
            {
                if (PlayerProgress.Instance.CurrentSpinner == _spinners[i].SpinnerInfo.Number)
                {
                    _currentSpinner = _spinners[i];
                    _scroll.localPosition = GetScrollPositionFromSpinnerIndex(i);
                    break;
                }
            }
            // The width fits all tiles at 160 units each, so 6 tiles give 960.
            _scroll.sizeDelta = new Vector2(_spinners.Count * 160, _scroll.sizeDelta.y);
            UpdateChosenSpinner(PlayerProgress.Instance.CurrentSpinner);
            UpdateChooseSpinnerButtonVisual();
            UpdateUpgradableIcon();
        }

        /// <summary>
        /// Looks only at the first unowned spinner in list order and shows the icon when the player
        /// can afford it; the icon stays off when every spinner is owned.
        /// </summary>
        private void UpdateUpgradableIcon()
        {
            _upgradeAvailableIcon.SetActive(false);
            for (var i = 0; i < _spinners.Count; i++)
            {
                var spinner = _spinners[i];
                if (!PlayerProgress.Instance.GetIsSpinnerOwned(spinner.SpinnerInfo.Number))
                {
                    _upgradeAvailableIcon.SetActive(PlayerProgress.Instance.CoinsCount >= spinner.SpinnerInfo.Price);
                    break;
                }
            }
        }
    }
}
