/*
 * Drives the level-complete panel. Each time it is enabled, it shows cross-promotion through the
 * scene's TapdaqHandler and stores the next level as current. Its buttons pass a target scene to
 * TapdaqHandler.showVidAd and close the menu ad, and Retry also copies LevelSpawner.currentLevel
 * into Constant.ReplayLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour {
  public   GameObject rateUS;
    private bool isLevelControl;
    // Use this for initialization
    void Start () {

        isLevelControl = false;

    }
    /// <summary>
    /// Static, so every instance shares one value and it lasts across scene loads.
    /// </summary>
    public static int count = 0;

    public void increaseCount () {
        count++;
    }
    void OnEnable()
    {
        // ShowPHCrossPromotion runs only when no video ad is loaded, while ShowCrossPromotion runs
        // in both cases.
        if  (!TapdaqManager.Instance.IsVideoAdLoaded)
        {
            FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        }
        FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(Constant.CurrLevel);

        // Runs on every enable, so finishing level 4 passes 5.
        PreferenceManager.setCurrentLevel(Constant.CurrLevel +1);
    }


    public void OnHomePressed()
    {
        FindObjectOfType<TapdaqHandler>().showVidAd(Constant.SCENE.MAIN_MENU);

        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

    }
    public void OnNextPressed()
    {
        FindObjectOfType<TapdaqHandler>().showVidAd(Constant.SCENE.GAME_PLAY);

        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

    }


    void LoadGamePlay()
    {
        if (Constant.SCENE.currentEpisode == GameManager.Episode.EpisodeOne)
        {
            SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
        }
        else if (Constant.SCENE.currentEpisode == GameManager.Episode.EpisodeTwo)
        {
            SceneManager.LoadScene(Constant.SCENE.GAME_PLAY2);
        }


    }

    void LoadMenu() {
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }

    public void OnRetryPressed()
    {
        FindObjectOfType<TapdaqHandler>().showVidAd(Constant.SCENE.GAME_PLAY);

        FindObjectOfType<TapdaqHandler>().CloseMenuAd();


        Constant.ReplayLevel = LevelSpawner.currentLevel;
    }

}
