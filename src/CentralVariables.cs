/*
 * Keeps game-wide settings and counters as static fields and constants, so every script shares one
 * copy without holding an instance. Static values last for the whole run, surviving scene loads,
 * and return to their initializers only on a new run, while const members are fixed at compile
 * time.
 */
using UnityEngine;

public class CentralVariables
{
#pragma warning disable 649
    public const string INAPP_KEY =
        "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    /// <summary>
    /// As a const this cannot change at run time, and appLink below does not read it.
    /// </summary>
    public const bool isAmazonBuild = false;
    public static int poopCounter = 0;
    public static int killCount = 0;
    public static int totalCount = 0;
    public static int tutorialCount = 0;
    public static int userID = 0;
    public static int saverID = 0;
    public static int userBalance = 0;

    public static int silverCount = 0;
    public static int goldCount = 0;
    public static int platinumCount = 0;

    public static bool isPlayMusic = true;
    public static bool isRegistered = false;
    public static bool hitBarMan = false;
    public static bool avoidPlane = false;
    public static bool isLocked5 = false;
    public static bool isAdRemoved = false;
    public static bool levelBound = false;
    public static bool flyHundred = false;

    /// <summary>
    /// Fields left without an initializer start at false for bools and 0 for ints, the same as the
    /// fields set explicitly.
    /// </summary>
    public static bool isLanguageEnglish;
    public static bool isLaunchedFirstTime;
    public static bool isLevelStatus = false;
    public static bool hitOneCar = false;
    public static bool hitOneHuman = false;
    public static bool isClicked = false;
    public static bool isClickedSplat = false;

    public static bool isLocked = false;
    public static bool isLocked2 = false;
    public static bool isLocked3 = false;
    public static bool isLocked4 = false;
    public static bool isLockedPoop = false;
    public static bool isLockedPoop2 = false;
    public static bool isLockedPoop1 = false;
    public static bool byDefaultPoopSelection = false;

    public static bool levelOneAchievement;
    public static bool levelTwoAchievement;
    public static bool levelThreeAchievement;
    public static bool control;
    public static bool control1;
    public static bool destroySoon;

    public static bool avoidBaloon;
    public static int avoidObstacles;
    public static int busCount;
    public static int aeroPlaneCount;
    public static int BaloonCount;
    public static int rocketCount;
    public static int helicopterCount;
    public static int humanCount;

    public static int bestRunStat = 0;
    public static int bonesCollection = 0;
    public static int levelOneCounter = 0;
    public static int levelTwoCounter = 0;
    public static int levelThreeCounter = 0;
    public static int megaFireCounter = 0;

    public static int closeCall = 0;

    public static int skipValue = 250;

    public static int magnetCollection = 0;
    public static int boostCollection = 0;
    public static int timeExtenderCounter = 0;

    public static bool achievementUnlockOne = false;
    public static bool achievementUnlockTwo = false;
    public static bool achievementUnlockThree = false;

    public const string PACKAGE_Episode2Unlock = "wyn.epi";
    public const float TIME_REVIVE = 5;
    public static bool leftSwap = false;

    public static bool isLogged = false;
    public static bool FBisLogged = false;
    public static bool singleShot = false;
    public const string BUNDLE_ID = "com.bustthatnut.game";
    public const string IOS_BUNDLE_ID = "";
    public const string iOS_RateUsLink = "itms-apps://itunes.apple.com/app/?at=10l6dK";
    public const string Amazon_RateUsLink = "amzn://apps/android?p=com.bustthatnut.game";
    public const string Android_RateUsLink = "https://play.google.com/store/apps/details?id=com.bustthatnut.game";
    /// <summary>
    /// This is evaluated once, by the static initializer when the class is first touched, so it
    /// keeps the value of Application.persistentDataPath from that moment.
    /// </summary>
    public static string DATA_PATH = Application.persistentDataPath;

    public static bool isRestoreTransaction = true;
    public static bool DebugLogsEnabled = false;

    /// <summary>
    /// Returns the Android store link on every call, whatever the platform or isAmazonBuild.
    /// </summary>
    public static string appLink()
    {
        return Android_RateUsLink;
    }

    public static string getShareText()
    {
        return "I have killed " + killCount + " nuts, Try to beat my score";
    }
}
