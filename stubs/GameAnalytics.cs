// Stand-in for the GameAnalytics SDK, an analytics service: it prints what it would send.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public class GameAnalytics : MonoBehaviour
    {
        public static void Initialize() => Host.Say("analytics: initialized");
        public static void NewDesignEvent(string eventName) => Host.Say("analytics: design " + eventName);

        public static void NewBusinessEvent(string currency, int amount, string itemId, string receipt, string signature) =>
            Host.Say("analytics: business " + itemId + " " + amount + " " + currency);
    }
}
