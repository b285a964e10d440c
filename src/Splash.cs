/*
 * Initializes analytics, then loads the main menu after three seconds if the privacy policy is not
 * yet recorded as shown, or straight away if it is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{

    /// <summary>
    /// When set, all saved preferences and the asset cache are wiped at startup.
    /// </summary>
    public bool deletePref;

    private void Awake()
    {
        Debug.Log("splash awake");
    }

    void Start()
    {
        GameAnalyticsSDK.GameAnalytics.Initialize();

        if (deletePref)
        {
            PlayerPrefs.DeleteAll();
            Caching.ClearCache();
        }
        Constant.LogDesignEvent("Splash");
        if (!PreferenceManager.GetIsPrivacyPolicyShown())
        {
            Invoke("LoadMenuScene", 3f);
        }
        else
        {
            LoadMenuScene();
        }

	}

	void LoadMenuScene()
	{
		SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
	}





}
