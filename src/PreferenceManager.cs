using UnityEngine;

/// <summary>
/// The saved settings and progress, kept in PlayerPrefs. Flags are saved as 1 or 0 and read as bool.
/// </summary>
public class PreferenceManager
{
    public delegate void DelegateWithOneFloatParameter(float value);
    public delegate void SimpleDelegate();

    const string PRIVACY_POLICY_ACCEPTED = "PrivacyPolicyAccepted";
    const string PRIVACY_POLICY_SHOWN = "PrivacyPolicyShown";
    const string EPISODE_UNLOCKED = "Episode2Unlocked";
    const string EPISODE_UNLOCKED_SHOWN = "Episode2UnlockedShown";
    const string CURRENT_LEVEL = "CurrentLevel";
    const string HAS_RATED = "HasRated";

    public static void SetIsPrivacyPolicyAccepted(int value)
    {
        PlayerPrefs.SetInt(PRIVACY_POLICY_ACCEPTED, value);
    }

    public static bool GetIsPrivacyPolicyAccepted()
    {
        return PlayerPrefs.GetInt(PRIVACY_POLICY_ACCEPTED) == 1;
    }

    public static void SetIsPrivacyPolicyShown(int value)
    {
        PlayerPrefs.SetInt(PRIVACY_POLICY_SHOWN, value);
    }

    public static bool GetIsPrivacyPolicyShown()
    {
        return PlayerPrefs.GetInt(PRIVACY_POLICY_SHOWN) == 1;
    }

    public static void SetEpisodeUnlockStatus()
    {
        PlayerPrefs.SetInt(EPISODE_UNLOCKED, 1);
    }

    public static bool GetEpisodeUnlockedStatus()
    {
        return PlayerPrefs.GetInt(EPISODE_UNLOCKED) == 1;
    }

    public static void setEpisodeUnlockedShown()
    {
        PlayerPrefs.SetInt(EPISODE_UNLOCKED_SHOWN, 1);
    }

    public static bool getEpisodeUnlockedShown()
    {
        return PlayerPrefs.GetInt(EPISODE_UNLOCKED_SHOWN) == 1;
    }

    public static void setCurrentLevel(int level)
    {
        PlayerPrefs.SetInt(CURRENT_LEVEL, level);
    }

    // Level 1 until a level has been completed.
    public static int getCurrentLevel()
    {
        return PlayerPrefs.GetInt(CURRENT_LEVEL, 1);
    }

    public static void setHasRated()
    {
        PlayerPrefs.SetInt(HAS_RATED, 1);
    }
}
