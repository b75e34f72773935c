/*
 * Wraps the Appodeal calls in one lazily created instance. Initialize registers the app key for
 * both ad types and sets this object as the rewarded-video listener, so it must run before either
 * Show method. ShowRewardedVideo stores the caller's callback, and onRewardedVideoFinished takes
 * it and runs it.
 */
using System;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace Assets.Scripts.Advertisement
{
    /// <summary>
    /// Shows interstitials and rewarded videos through Appodeal.
    /// </summary>
    public class AdvertisementManager : IRewardedVideoAdListener
    {
        private const string _appKey = "APPODEAL_APP_KEY_PLACEHOLDER";

        private Action _onRewardedVideoWatched;

        private static AdvertisementManager _instance = null;
        public static AdvertisementManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AdvertisementManager();
                }
                return _instance;
            }
        }

        public void Initialize()
        {
            Appodeal.initialize(_appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
            Appodeal.setRewardedVideoCallbacks(this);
        }

        public void ShowInterstitialAd()
        {
            Appodeal.show(Appodeal.INTERSTITIAL);
        }

        /// <summary>
        /// onWatched runs once, only if the video is watched to the end.
        /// </summary>
        public void ShowRewardedVideo(Action onWatched)
        {
            // Only one callback is held at a time, so a second request before the first video
            // finishes replaces it.
            _onRewardedVideoWatched = onWatched;
            Appodeal.show(Appodeal.REWARDED_VIDEO);
        }

        public void onRewardedVideoFinished()
        {
            // The field is cleared before the call, so a repeated finish report cannot run the
            // handler twice. A video that the handler starts keeps its own callback.
            Action handler = _onRewardedVideoWatched;
            _onRewardedVideoWatched = null;
            if (handler != null)
                handler();
        }
    }
}
