// Stand-in for the Tapdaq ad SDK, an ad service: consent, one video that is ready a second after it
// is asked for and closes as soon as it is shown, and promotions. It prints what it shows.
using System;
using UnityEngine;

namespace Tapdaq
{
    public class TDVideoReward { }

    public static class AdManager
    {
        static float videoReadyAt = float.MaxValue;

        public static void SetConsentGiven(bool consent) => Host.Say("ads: consent " + consent);

        public static void LoadVideo()
        {
            if (videoReadyAt == float.MaxValue) videoReadyAt = Time.unscaledTime + 1;
        }

        public static bool IsVideoReady() => Time.unscaledTime >= videoReadyAt;

        public static void ShowVideo(Action closed)
        {
            Host.Say("ad: video");
            videoReadyAt = float.MaxValue;
            closed();
        }

        public static void ShowPromotion(string tag) => Host.Say("ad: " + tag);
        public static void HideAd(string tag) => Host.Say("ad: " + tag + " closed");
    }
}
