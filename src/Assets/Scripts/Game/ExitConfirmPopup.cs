/*
 * Asks the player to confirm leaving the app. ShowPopup turns on an overlay and scales the panel
 * from its current size up to one. HidePopup scales it back to zero and switches the overlay off
 * when that tween completes. The exit button quits the application, while the cancel button and
 * GameController's back-button path both call HidePopup. Each show or hide kills the running tween
 * first, and IsPopupShown flips immediately on the call.
 */
using Assets.Scripts.Audio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Game
{
    public class ExitConfirmPopup : MonoBehaviour
    {
        [SerializeField] private GameObject _fading;
        [SerializeField] private Transform _popup;
        [SerializeField] private Button _exitButton;
        [SerializeField] private Button _cancelButton;

        private Tweener _currentTweener;

        public bool IsPopupShown { get; private set; }

        private void Awake()
        {
            _exitButton.onClick.AddListener(ExitButtonClicked);
            _cancelButton.onClick.AddListener(CancelButtonClicked);
            // Zero scale hides the panel until the first ShowPopup.
            _popup.localScale = Vector3.zero;
        }

        private void CancelButtonClicked()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            HidePopup();
        }

        private void ExitButtonClicked()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            Application.Quit();
        }

        public void ShowPopup()
        {
            AudioManager.Instance.PlaySound(SoundType.Popup);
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
                    // Runs only when the hide tween completes; a ShowPopup mid-animation kills it
                    // and leaves the overlay on.
                    _fading.gameObject.SetActive(false);
                });
        }
    }
}
