using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches the Episode 2 scene bundle into the cache and reports to the menu through its static hooks.
/// </summary>
public class LoadScenes : MonoBehaviour
{
    public static LoadScenes _instance;
    public string bundleURL;
    public int version = 1;

    void Awake()
    {
        _instance = this;
    }

    public void StartDownloading()
    {
        StartCoroutine(Download());
    }

    IEnumerator Download()
    {
        WWW www = WWW.LoadFromCacheOrDownload(bundleURL, version);
        while (!www.isDone)
        {
            if (MainMenu.updateFillBar != null)
                MainMenu.updateFillBar(www.progress);
            yield return null;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("Episode 2 download failed: " + www.error);
            if (MainMenu.errorLoading != null)
                MainMenu.errorLoading();
            yield break;
        }

        if (MainMenu.updateFillBar != null)
            MainMenu.updateFillBar(www.progress);
        PlayerPrefs.SetInt("SceneDownloadingCompleted", 1);
    }
}
