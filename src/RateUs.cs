using UnityEngine;

public class RateUs : MonoBehaviour 
{
    public GameObject No;
    public GameObject Later;
    public LevelComplete levelComplete;
    void Awake()
    {
    }
   
    void Update () 
    {
    }
    public void RateUsButtonPressed()
    {
        Constant.LogDesignEvent("GamePlay:RateUsButton");
        PreferenceManager.setHasRated();
        this.gameObject.SetActive(false);
        levelComplete.gameObject.SetActive(true);
#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
#else
Application.OpenURL("itms-apps://itunes.apple.com/app/" + Application.identifier);
#endif
    }
    public void NoButtonPressed()
    {
        levelComplete.increaseCount();
        this.gameObject.SetActive(false);
        levelComplete.gameObject.SetActive(true);
    }
    public void LaterButtonPressed()
    {
        levelComplete.increaseCount();
        this.gameObject.SetActive(false);
        levelComplete.gameObject.SetActive(true);
    }
}
