/*
 * Displays the coin balance. UpdateVisual counts the label from the previously shown value to the
 * new one over 0.4 s while briefly enlarging the text. It then keeps the new value as the starting
 * point for the next call, so the first call counts up from zero.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Wallet
{
    public class CoinsVisualizer : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Transform _coins;
        private int _prevCoinsCount;

        public Transform Coins
        {
            get { return _coins; }
        }

        public void UpdateVisual(int coinsCount)
        {
            StartCoroutine(VisualGetCoins(_prevCoinsCount, coinsCount));
            DOTween.To(() => _text.transform.localScale, v => _text.transform.localScale = v, Vector3.one*1.15f, 0.25f)
                .OnComplete(
                    () => { DOTween.To(() => _text.transform.localScale, v => _text.transform.localScale = v, Vector3.one, 0.15f); });
            _prevCoinsCount = coinsCount;
        }

        private IEnumerator VisualGetCoins(int from, int to)
        {
            float visualTime = 0;
            while (visualTime < 0.4f)
            {
                visualTime += Time.deltaTime;
                // Lerp clamps its fraction at 1, and the final ShowLabel(to) sets the exact target
                // after the int truncation.
                ShowLabel((int) Mathf.Lerp(from, to, visualTime/0.4f));
                yield return null;
            }
            ShowLabel(to);
        }

        private void ShowLabel(int coinsCount)
        {
            _text.text = Utils.GetPriceLabel(coinsCount);
        }
        
        public void SetColor(Color color)
        {
            // The colour fades over 0.3 s instead of switching at once.
            DOTween.To(() => _text.color, c => _text.color = c, color, 0.3f);
        }
    }
}
