/*
 * Drives the level-fail panel. Start shows cross-promotion once, and OnEnable logs a fail design
 * event for the current episode each time the panel is activated. Home and Retry pass a target
 * scene to TapdaqHandler.showVidAd, close the menu ad and show waitBG if one is assigned.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class LevelFail : MonoBehaviour {

    public GameObject waitBG;


	// Use this for initialization
	void Start () {

        if (!TapdaqManager.Instance.IsVideoAdLoaded)
        {
            FindObjectOfType<TapdaqHandler>().ShowPHCrossPromotion(Constant.CurrLevel);
        }
        
        FindObjectOfType<TapdaqHandler>().ShowCrossPromotion(Constant.CurrLevel);     } 
   public  void OnEnable()
    {
        // Only the two listed episodes log an event. Unity calls OnEnable before Start, so the
        // event is logged before the promotion is shown.
        if ( Constant.SCENE.currentEpisode  == GameManager.Episode.EpisodeOne)
        {
            Constant.LogDesignEvent("MainMenu:Episode1:Fail");
        }
        else if (Constant.SCENE.currentEpisode == GameManager.Episode.EpisodeTwo)
        {
            Constant.LogDesignEvent("MainMenu:Episode2:Fail");

        }
    }
   public  void OnHomePressed()
    {
        FindObjectOfType<TapdaqHandler>().showVidAd(Constant.SCENE.MAIN_MENU);

        FindObjectOfType<TapdaqHandler>().CloseMenuAd();


        // Unity's bool conversion is false when the object is unassigned or destroyed, so the
        // field may be left empty.
        if (waitBG)
            waitBG.SetActive(true);
    }



    public void OnRetryPressed()
    {
        FindObjectOfType<TapdaqHandler>().showVidAd(Constant.SCENE.GAME_PLAY);

        FindObjectOfType<TapdaqHandler>().CloseMenuAd();

        if (waitBG )
            waitBG.SetActive(true);

        Constant.ReplayLevel = LevelSpawner.currentLevel;
    }



    void LoadGamePlay()
    {
        // A different scene loads for each episode, and no scene loads for any other episode
        // value.
        if (Constant.SCENE.currentEpisode == GameManager.Episode.EpisodeOne)
        {
            SceneManager.LoadScene(Constant.SCENE.GAME_PLAY);
        }
        else if (Constant.SCENE.currentEpisode  == GameManager.Episode.EpisodeTwo)
        {
            SceneManager.LoadScene(Constant.SCENE.GAME_PLAY2);
        }


    }

    void LoadMenu()
    {
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }



}
