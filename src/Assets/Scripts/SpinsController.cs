/*
 * Shows the spin count and a progress bar toward a threshold. The first time the count crosses
 * that threshold, the multiplier switches from its default to the maximum and the badge starts
 * pulsing in an endless grow-and-shrink loop. FinishCounting stops that loop. Init stores the
 * threshold and both multipliers, then calls Reset to return to defaults.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class SpinsController : MonoBehaviour
    {
        [SerializeField] private Text _countLabel;
        [SerializeField] private Text _multiplayerLabel;
        [SerializeField] private Image _progressBar;
        [SerializeField] private Transform _multiplayerGO;


        private int _spinsCount;
        private int _spinsToNextMultiplayer = 1;
        private Tweener _currentTweener;
        private int _maxMultiplayer = 1;
        private int _defaultMultiplayer = 1;
        public int Multiplayer { get; private set; }

        public void Init(int spinsToMultiplayer, int defaultMultiplayer, int maxMultiplayer)
        {
            _spinsToNextMultiplayer = spinsToMultiplayer;
            _defaultMultiplayer = defaultMultiplayer;
            _maxMultiplayer = maxMultiplayer;
            Reset();
        }

        public void Reset()
        {
            SetSpinsCount(0);
            Multiplayer = _defaultMultiplayer;
            // The label shows the maximum multiplier, the value on offer, rather than the current
            // one.
            _multiplayerLabel.text = "x" + _maxMultiplayer;
        }

        public void SetSpinsCount(int count)
        {
            _countLabel.text = count.ToString();
            // The bar is full at the threshold: 100 of 200 spins gives 0.5.
            _progressBar.fillAmount = (float) count/_spinsToNextMultiplayer;
            // Comparing against the previous count limits the switch to the call that crosses the
            // threshold, so the pulse starts once per round.
            if (count >= _spinsToNextMultiplayer && _spinsCount < _spinsToNextMultiplayer)
            {
                Multiplayer = _maxMultiplayer;
                AnimateMultiplayer();
            }
            _spinsCount = count;
        }

        public void FinishCounting()
        {
            if(_currentTweener!=null)
                _currentTweener.Kill();
            _currentTweener = null;
        }

        private void AnimateMultiplayer()
        {
            _currentTweener =
                DOTween.To(() => _multiplayerGO.localScale, x => _multiplayerGO.localScale = x, Vector3.one*1.2f, 0.4f)
                    .OnComplete(() =>
                    {
                        // Each step stores its tweener before chaining the next, so FinishCounting
                        // always kills the step currently running and ends the loop.
                        _currentTweener =
                            DOTween.To(() => _multiplayerGO.localScale, x => _multiplayerGO.localScale = x, Vector3.one, 0.25f)
                                .OnComplete(AnimateMultiplayer);
                    });
        }
    }
}
