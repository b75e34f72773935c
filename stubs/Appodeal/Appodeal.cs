// Stand-in for the Appodeal ad network: an interstitial "shows" by a log line; a rewarded video
// reports to its listener that it was watched to the end.
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity.Api
{
    public class Appodeal
    {
        public const int INTERSTITIAL = 1;
        public const int REWARDED_VIDEO = 2;

        private static int _initializedTypes;
        private static IRewardedVideoAdListener _rewardedVideoListener;

        public static void initialize(string appKey, int adTypes)
        {
            _initializedTypes |= adTypes;
        }

        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener)
        {
            _rewardedVideoListener = listener;
        }

        /// <summary>
        /// Shows only ad types that were initialized; returns whether an ad was shown.
        /// </summary>
        public static bool show(int adTypes)
        {
            if ((adTypes & _initializedTypes) == 0)
                return false;
            if ((adTypes & INTERSTITIAL) != 0)
            {
                Debug.Log("Appodeal: interstitial ad shown");
                return true;
            }
            Debug.Log("Appodeal: rewarded video shown");
            _rewardedVideoListener?.onRewardedVideoFinished();
            return true;
        }
    }
}

namespace AppodealAds.Unity.Common
{
    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoFinished();
    }
}
