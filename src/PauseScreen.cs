/*
 * Pauses gameplay while this object is enabled: it mutes every audio source except the ones named
 * "LevelComplete" and "SoundManager", stops time and hides the HUD and joystick. Disabling the
 * object restores time and the controls, and Resume unmutes the same cached sources before
 * deactivating itself.
 */
using UnityEngine;

using UnityEngine.SceneManagement;




public class PauseScreen : MonoBehaviour {

	public GameObject hudItem,waitBG,JoyStick;
	AudioSource[] audios;
	void OnEnable()
	{
		
		// The sources are cached here so that OnResumePressed unmutes exactly this set.
		audios = FindObjectsOfType<AudioSource>();

		foreach (AudioSource a in audios) 
		{
			if (a.gameObject.name != "LevelComplete" && a.gameObject.name != "SoundManager")
				a.mute = true;
		}

		Time.timeScale = 0;
		hudItem.SetActive (false);
		JoyStick.SetActive (false);
	}

	void OnDisable()
	{
		Time.timeScale = 1;
		hudItem.SetActive (true);
		if(JoyStick)
			JoyStick.SetActive (true);
	}

	public void OnHomePressed()
	{
		// Time is restored before the ad handler is given the main menu scene name.
		Time.timeScale = 1;

		if (waitBG != null)
			waitBG.SetActive (true);
        FindObjectOfType<TapdaqHandler>().showVidAd(Constant.SCENE.MAIN_MENU);
    }

    void LoadMenu()
    {
        ShowVideoOrCrossPromotion();
        SceneManager.LoadScene(Constant.SCENE.MAIN_MENU);
    }
	public void OnResumePressed()
	{
		Time.timeScale = 1;

		foreach (AudioSource a in audios) 
		{
			if (a.gameObject.name != "LevelComplete" && a.gameObject.name != "SoundManager")
				a.mute = false;
		}
		
		this.gameObject.SetActive (false);
	}

	public void ShowVideoOrCrossPromotion()
	{
		SingeltonBase<TapdaqManager>.Instance.ShowVideo();
	}



    void DisableSound()
    {

    }
	
}
