using UnityEngine;
using UnityEngine.SceneManagement;
using Tapdaq;

/// <summary>
/// The ads between scenes: the next scene loads once the video ad closes, or at once when none is loaded.
/// </summary>
public class TapdaqHandler : MonoBehaviour
{
    string sceneToLoad;

    public void showVidAd(string scene)
    {
        // The gameplay scene is the current episode's.
        if (scene == Constant.SCENE.GAME_PLAY && Constant.SCENE.currentEpisode == GameManager.Episode.EpisodeTwo)
            scene = Constant.SCENE.GAME_PLAY2;
        sceneToLoad = scene;

        if (TapdaqManager.Instance.IsVideoAdLoaded)
        {
            TapdaqManager.Instance.onVideoClosed = LoadScene;
            TapdaqManager.Instance.ShowVideo();
        }
        else
        {
            LoadScene();
        }
    }

    void LoadScene()
    {
        SceneManager.LoadScene(sceneToLoad);
    }

    public void ShowCrossPromotion(int level)
    {
        AdManager.ShowPromotion("cross-promotion level " + level);
    }

    public void ShowPHCrossPromotion(int level)
    {
        AdManager.ShowPromotion("PH cross-promotion level " + level);
    }

    public void CloseMenuAd()
    {
        AdManager.HideAd("menu");
    }
}
