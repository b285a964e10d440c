using GameAnalyticsSDK;

/// <summary>
/// Tags, scene names and the state that is handed from one scene to the next.
/// </summary>
public class Constant
{
    public class TAG
    {
        public const string PLAYER = "Player";
        public const string HUD = "HUD";
        public const string ENEMY = "Enemy";
        public const string PLAYER_FRONT = "PlayerFront";
    }

    public class SCENE
    {
        public const string MAIN_MENU = "MainMenu";
        public const string GAME_PLAY = "GamePlay";
        public const string GAME_PLAY2 = "GamePlay2";
        public static GameManager.Episode currentEpisode;
    }

    public static int CurrLevel;
    public static int ReplayLevel;

    // The analytics consent: events are sent only while it is given.
    public static bool ShouldInitializeGA = PreferenceManager.GetIsPrivacyPolicyAccepted();

    public static void LogDesignEvent(string eventName)
    {
        if (ShouldInitializeGA)
            GameAnalytics.NewDesignEvent(eventName);
    }

    public static void LogBusinessEvent(int amount, string itemId, string receipt, string signature)
    {
        if (ShouldInitializeGA)
            GameAnalytics.NewBusinessEvent("USD", amount, itemId, receipt, signature);
    }
}
