/*
 * Shows the end-of-round reward popup and plays its close sequence. Show fills the labels, stores
 * the best spins count in PlayerProgress, fades the backdrop in and scales the popup up.
 * CollectRewards, bound to the button in Awake, shows an interstitial ad, hides the popup and, for
 * a nonzero reward, flies a copy of the coin icon to the given parent. Hide fades out in two
 * chained steps and raises OnClose only after the backdrop is gone, so listeners act once the
 * screen is clear. IsPopupShown turns true in Show and false as soon as hiding starts.
 */
using System;
using Assets.Scripts.Advertisement;
using Assets.Scripts.Audio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Rewards
{
    public class RewardsController : MonoBehaviour
    {
        [SerializeField]
        private Image _fading;
        [SerializeField]
        private Transform _popup;
        [SerializeField]
        private Text _spinsCountLabel;
        [SerializeField]
        private Text _bestSpinsCountLabel;
        [SerializeField]
        private Text _rewardsLabel;
        [SerializeField]
        private Text _multiplayerLabel;
        [SerializeField]
        private Text _buttonCoinsCountLabel;
        [SerializeField]
        private Button _collectButton;
        [SerializeField]
        private GameObject _coinsIconGO;

        /// <summary>
        /// Target for the flying coin copy; set in Show and used only by CollectRewards.
        /// </summary>
        private Transform _parentForCoins;
        private int _rewardsValue;

        public event EventHandler OnClose;

        private void Awake()
        {
            _collectButton.onClick.AddListener(CollectRewards);
        }

        public void Show(int spinsCount, int multiplayer, int totalReward, Transform parentForCoins)
        {
            _spinsCountLabel.text = spinsCount.ToString();
            // The best count only grows: a best of 40 and a round of 25 keep 40.
            var bestSpinsCount = Mathf.Max(PlayerProgress.Instance.BestSpinsCount, spinsCount);
            PlayerProgress.Instance.BestSpinsCount = bestSpinsCount;
            _bestSpinsCountLabel.text = "BEST: " + bestSpinsCount;
            _rewardsLabel.text = spinsCount.ToString();
            _multiplayerLabel.text = "x" + multiplayer;
            _buttonCoinsCountLabel.text = totalReward.ToString();
            _parentForCoins = parentForCoins;
            _rewardsValue = totalReward;
            // Enabled again on each Show because CollectRewards disables it to stop a second
            // collect.
            _collectButton.interactable = true;

            // The backdrop starts fully transparent and tweens to alpha 0.8 over 0.3 seconds.
            var fadingColor = _fading.color;
            fadingColor.a = 0;
            _fading.color = fadingColor;
            fadingColor.a = 0.8f;
            _fading.gameObject.SetActive(true);
            DOTween.To(() => _fading.color, c => _fading.color = c, fadingColor, 0.3f);

            // The popup scales from zero to full size over 0.4 seconds with an overshoot ease.
            _popup.localScale = Vector3.zero;
            _popup.gameObject.SetActive(true);
            DOTween.To(() => _popup.localScale, x => _popup.localScale = x, Vector3.one, 0.4f).SetEase(Ease.OutBack);
            IsPopupShown = true;
            AudioManager.Instance.PlaySound(SoundType.Popup);
        }

        public void CollectRewards()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            AdvertisementManager.Instance.ShowInterstitialAd();
            _collectButton.interactable = false;
            Hide();
            // A zero reward skips the coin animation; the popup still hides and OnClose still
            // fires.
            if (_rewardsValue == 0)
            {
                return;
            }
            var animatedCoins = Instantiate(_coinsIconGO).gameObject;
            animatedCoins.name = "AnimatedCoins";
            // Passing true keeps the world position while reparenting, and the position is then
            // set to the icon's, so the copy starts over the original.
            animatedCoins.transform.SetParent(_parentForCoins, true);
            animatedCoins.transform.localScale = Vector3.one * 1.2f;
            animatedCoins.transform.position = _coinsIconGO.transform.position;
            // Tweening the local position to zero moves the copy onto the parent's origin over 0.9
            // seconds, after which it is destroyed.
            DOTween.To(() => animatedCoins.transform.localPosition, v => animatedCoins.transform.localPosition = v, Vector3.zero, 0.9f)
                .SetEase(Ease.InBack)
                .OnComplete(() => { Destroy(animatedCoins); });
        }

        private void Hide()
        {
            AudioManager.Instance.PlaySound(SoundType.Popup);
            IsPopupShown = false;
            var fadingColor = _fading.color;
            fadingColor.a = 0.8f;
            _fading.color = fadingColor;
            fadingColor.a = 0;
            _popup.localScale = Vector3.one;
            // The popup shrinks first; only when that finishes is it disabled and the backdrop
            // faded from 0.8 to 0 over 0.2 seconds.
            DOTween.To(() => _popup.localScale, x => _popup.localScale = x, Vector3.zero, 0.4f)
                .SetEase(Ease.InBack)
                .OnComplete(
                    () =>
                    {
                        _popup.gameObject.SetActive(false); 
                        DOTween.To(() => _fading.color, c => _fading.color = c, fadingColor, 0.2f)
                            .OnComplete(() =>
                            {
                                _fading.gameObject.SetActive(false);
                                Close();
                            });
                    });
        }

        private void Close()
        {
            OnClose?.Invoke(this, EventArgs.Empty);
        }

        public bool IsPopupShown { get; private set; }
    }
}
