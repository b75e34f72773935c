/*
 * Shows and hides a modal popup over a fading overlay by tweening the panel's scale between zero
 * and one. OnPopupClosed is raised only after the hide animation finishes. The get button and
 * GameController's back-button handler both lead to HidePopup. Each show or hide kills the running
 * tween first, so only one scale animation drives the panel at a time. IsPopupShown changes as
 * soon as the call is made, not when the animation ends.
 */
using System;
using Assets.Scripts.Audio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Game
{
    public class CoinsRewardsPopup : MonoBehaviour
    {
        [SerializeField] private GameObject _fading;
        [SerializeField] private Transform _popup;
        [SerializeField] private Button _getButton;

        private Tweener _currentTweener;

        public event EventHandler OnPopupClosed;

        public bool IsPopupShown { get; private set; }

        private void Awake()
        {
            _getButton.onClick.AddListener(GetButtonClicked);
            // Zero scale keeps the panel invisible until ShowPopup grows it.
            _popup.localScale = Vector3.zero;
        }

        private void GetButtonClicked()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            Close();
        }

        public void Close()
        {
            HidePopup();
        }

        public void ShowPopup()
        {
            IsPopupShown = true;
            _fading.gameObject.SetActive(true);
            if (_currentTweener != null)
                _currentTweener.Kill();
            _currentTweener = DOTween.To(() => _popup.localScale, s => _popup.localScale = s, Vector3.one, 0.4f)
                .SetEase(Ease.OutBack)
                .OnComplete(() => { _currentTweener = null; });
        }

        public void HidePopup()
        {
            AudioManager.Instance.PlaySound(SoundType.Popup);
            IsPopupShown = false;
            if (_currentTweener != null)
                _currentTweener.Kill();
            _currentTweener = DOTween.To(() => _popup.localScale, s => _popup.localScale = s, Vector3.zero, 0.4f)
                .SetEase(Ease.InBack)
                .OnComplete(() =>
                {
                    _currentTweener = null;
                    _fading.gameObject.SetActive(false);
                    // This runs only if the hide tween reaches its end. A ShowPopup during the
                    // animation kills the tween, so the overlay stays on and no close event is
                    // raised.
                    OnClosed();
                });
        }

        private void OnClosed()
        {
            if (OnPopupClosed != null)
                OnPopupClosed(this, EventArgs.Empty);
        }
    }
}
