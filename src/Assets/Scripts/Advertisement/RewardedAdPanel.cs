using System;
using Assets.Scripts.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Advertisement
{
    /// <summary>
    /// Offers a rewarded video in the upgrade panel; a video watched to the end adds the reward to
    /// the balance before OnVideoWatched is raised.
    /// </summary>
    public class RewardedAdPanel : MonoBehaviour
    {
        [SerializeField] private Button _watchButton;
        [SerializeField] private int _reward = 100;

        public event EventHandler OnVideoWatched;

        private void Awake()
        {
            _watchButton.onClick.AddListener(WatchButtonClick);
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void WatchButtonClick()
        {
            AudioManager.Instance.PlaySound(SoundType.Button);
            AdvertisementManager.Instance.ShowRewardedVideo(VideoWatched);
        }

        private void VideoWatched()
        {
            PlayerProgress.Instance.AddCoins(_reward);
            if (OnVideoWatched != null)
                OnVideoWatched(this, EventArgs.Empty);
        }
    }
}
