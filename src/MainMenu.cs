/*
 * Runs the main menu: the Play panel leads to the episode list, and from there episode one or
 * episode two is loaded. Whether episode two has been downloaded is read from the PlayerPrefs key
 * "SceneDownloadingCompleted". Download progress and errors come in through two static delegates,
 * which fill the progress bar, open popups and, once the download completes, swap the download
 * button for the episode two button. While a download is pending, a coroutine checks the
 * connection and opens a failure popup if the check stops before the key is set. Escape goes back
 * from the episode list or quits the app.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class MainMenu : MonoBehaviour {

	public GameObject PlayPanel;
	public GameObject episodes;

	public GameObject loading;	
	public GameObject messegePopUp;
	public GameObject errorLoadingPopUp;

	public GameManager.Episode currentEpisode;
	public Image fillBar;
	public Image fillBarTemp;
	public GameObject downloadBtn,episode2Btn;

	/// <summary>
	/// Guards InternetConnectivityRoutine so that repeated download presses do not start it more
	/// than once.
	/// </summary>
	bool isCheckingInternet;
	float totalProgress;
    bool isDownloadFinished, isInternetAvailable;

    /// <summary>
    /// Static, so other components can report progress and errors to whichever MainMenu is
    /// currently enabled, without holding a reference to it.
    /// </summary>
    public static PreferenceManager.DelegateWithOneFloatParameter updateFillBar;
    public static PreferenceManager.SimpleDelegate errorLoading;

    public GameObject loadingBG;
    public GameObject EpisodeUnlockedPanel,EpisodeLockedState; 

    /// <summary>
    /// Set while StartDummyLoading runs, so that a second download press does not start a second
    /// fake fill.
    /// </summary>
    bool isDummyLoading;
	void Start()
	{
        // The key is written here, before it is tested, so the first branch below is the one
        // taken.
        PlayerPrefs.SetInt("SceneDownloadingCompleted", 1);

        // Runs as a coroutine, so isInternetAvailable is only updated after at least one frame has
        // passed.
        StartCoroutine(checkInternetConnection(isConnected =>
        {
            isInternetAvailable = isConnected;
        }));

        if (PlayerPrefs.HasKey("SceneDownloadingCompleted"))
        {
            episode2Btn.SetActive(true);
            downloadBtn.SetActive(false);

            // Request for the next level to be loaded to be cache.
            LoadScenes._instance.StartDownloading();
        }
        else
        {
            episode2Btn.SetActive(false);
            downloadBtn.SetActive(true);
        }

        episodes.SetActive (false);
		loading.transform.parent.gameObject.SetActive (false);
        
        FindObjectOfType<TapdaqHandler>().CloseMenuAd();
		Constant.LogDesignEvent("MainMenu");

		// The episode defaults to one whenever the menu opens, and the episode buttons overwrite
		// it just before a scene loads.
		Constant.SCENE.currentEpisode = GameManager.Episode.EpisodeOne;

    }

    private void OnEnable()
    {
        // Subscribing in OnEnable and removing in OnDisable means a disabled or destroyed menu is
        // never called through these static delegates.
        updateFillBar += UpdateProgressBar;
        errorLoading += OnErrorLoading;
    }
    private void OnDisable()
    {
        updateFillBar -= UpdateProgressBar;
        errorLoading -= OnErrorLoading;
    }
    void OnErrorLoading()
    {
        // Only one dialog is shown at a time, so an error is ignored while either popup is already
        // open.
        if (!messegePopUp.activeInHierarchy && !errorLoadingPopUp.activeInHierarchy)
        {
            errorLoadingPopUp.SetActive(true);
        }
        
    }
    void UpdateProgressBar(float val)
    {
        totalProgress = val;
        fillBar.fillAmount = (totalProgress);


        // The finish step runs once, when progress reaches 0.99 while the key is absent. For
        // example, 0.995 triggers it, and isDownloadFinished blocks any later updates from
        // repeating it.
        if (totalProgress >= 0.99f && !PlayerPrefs.HasKey("SceneDownloadingCompleted") && !isDownloadFinished)
        {
            isDownloadFinished = true;
            SetThingsAfterDownloadingFinish();
        }
    }

	void Update () 
	{
		// GetKeyDown is true only on the frame the key goes down, so one press goes back one step.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			GoBack ();
        }

    }
	public void OnPlayButtonPressed() 
	{ 
		UnlockEpisode ();
		Constant.LogDesignEvent("MainMenu:PLayButton");
		PlayPanel.SetActive(false);
		episodes.SetActive(true);
		
	}

	public void OnEpisodeOnePressed()
	{
		Constant.SCENE.currentEpisode = GameManager.Episode.EpisodeOne;
        // loadingBG being active makes GoBack return early, so Escape does nothing during the
        // scene load.
        loadingBG.SetActive(true);
        SceneManager.LoadScene (Constant.SCENE.GAME_PLAY);
	}
    /// <summary>
    /// Fakes early progress on the temporary bar: about 20 steps of 0.01 take the fill from 0.01 to
    /// about 0.2, with a random wait of 0.1 to 0.7 seconds each, so it takes roughly 2 to 14
    /// seconds.
    /// </summary>
    IEnumerator StartDummyLoading()
    {
        isDummyLoading = true;
        float MaxValue = 0.2f;
        float counter = 0.01f;

        while (counter <= MaxValue)
        {
            counter += 0.01f;
            fillBarTemp.fillAmount = (counter);
            yield return new WaitForSeconds(Random.Range(0.1f, 0.7f));
        }
        isDummyLoading = false;
    }

    /// <summary>
    /// isTryAgain is true when called from OnTryAgain, which logs its own event, so the
    /// DownloadPressed event is only logged for a direct press.
    /// </summary>
    public void OnDownloadPressed(bool isTryAgain = false)
	{
        if (!PlayerPrefs.HasKey("SceneDownloadingCompleted"))
        {
            Debug.Log("Event is: First Time Download Press.");
            loading.transform.parent.gameObject.SetActive(true);
            if (!isDummyLoading)
            {
                StartCoroutine(StartDummyLoading());
            }

            // Now Load Scenes for caching.
            Debug.Log("Event is: Load scenes is ready to start download.");
            LoadScenes._instance.StartDownloading();

            if(!isTryAgain)
                Constant.LogDesignEvent("AD:Episode2:DownloadPressed");
        }
        else
        {
            //On Download pressed 2nd time
            Debug.Log("Event is: 2nd Time Download Press.");
            loading.transform.parent.gameObject.SetActive(false);
            downloadBtn.SetActive(false);
            episode2Btn.SetActive(true);
		}

        if (!isCheckingInternet)
        {
			// The coroutine is started by its name so that the StopCoroutine calls using the same
			// name string in OnCancel and OnOK can stop it.
			StartCoroutine("InternetConnectivityRoutine");
		}
    }

    /// <summary>
    /// Closes every download dialog, shows a confirmation toast and replaces the download button
    /// with the episode two button. The TryAgain event is logged only if the failure popup was open
    /// when the download finished.
    /// </summary>
    void SetThingsAfterDownloadingFinish()
    {
		if (messegePopUp.activeInHierarchy)
		{
            Constant.LogDesignEvent("AD:DownloadFail:Episode2:TryAgain");
        }
        Debug.Log("Event is: After Downloading Finish");
        loading.transform.parent.gameObject.SetActive(false);
        messegePopUp.SetActive(false);
        Toast.current.Show("You have successfully download your episode.", 3f);
        errorLoadingPopUp.SetActive(false);
		downloadBtn.SetActive(false);
        episode2Btn.SetActive(true);
    }

    IEnumerator InternetConnectivityRoutine()
    {
        isCheckingInternet = true;
        yield return new WaitForSeconds(0.3f);
        bool isSceneAlreadyDownloaded = PlayerPrefs.HasKey("SceneDownloadingCompleted");

        // While the connection is up, it checks again every 4 seconds. The loop ends when the
        // check reports no connection or the scene has been downloaded.
        while (!isSceneAlreadyDownloaded)
        {
            yield return checkInternetConnection(isConnected =>
            {
                isInternetAvailable = isConnected; 
            });

            if (isInternetAvailable)
            {
                yield return new WaitForSeconds(4f);
                isSceneAlreadyDownloaded = PlayerPrefs.HasKey("SceneDownloadingCompleted");
            }
            else
            {
                break;
            }
        }
        yield return new WaitForSeconds(0.1f);

        // Once the key exists, the finish UI is shown. Otherwise the check ended without a
        // connection, and the failure popup opens unless another dialog is already showing.
        if (PlayerPrefs.HasKey("SceneDownloadingCompleted"))
        {
            StopCoroutine("InternetConnectivityRoutine");
            isCheckingInternet = false;
            SetThingsAfterDownloadingFinish();
        }
        else if(!messegePopUp.activeInHierarchy && !errorLoadingPopUp.activeInHierarchy)
        {
            messegePopUp.SetActive(true);
            Debug.Log("Event is: DownloadFail");


            Constant.LogDesignEvent("AD:DownloadFail:Episode2:InternetNotAvailable");
        }
        isCheckingInternet = false;
    }

    /// <summary>
    /// Waits one frame, then passes true to the callback.
    /// </summary>
    IEnumerator checkInternetConnection(System.Action<bool> action)
    {
        yield return 1;
        action(true);
    }

	public void OnEpisodeTwoPressed()
	{
		if(PlayerPrefs.HasKey("SceneDownloadingCompleted"))
		{
			Debug.Log("Event is: Now the scene has been loaded now it will loaded from cache");
			loadingBG.SetActive(true);
			// The episode choice is stored in Constant.SCENE before the scene changes.
			Constant.SCENE.currentEpisode = GameManager.Episode.EpisodeTwo;
			SceneManager.LoadScene(Constant.SCENE.GAME_PLAY2);
		}
		else if(!PlayerPrefs.HasKey("SceneDownloadingCompleted"))
		{
			// Without a completed download, pressing episode two starts or resumes the download
			// flow instead.
			OnDownloadPressed();
		}
	}

	public void OnTryAgain()
	{
		OnDownloadPressed(true);
		Constant.LogDesignEvent("AD:DownloadFail:Episode2:TryAgain");
	}

	public void OnCancel()
	{
		StopCoroutine("InternetConnectivityRoutine");
		// The flag is reset by hand because the coroutine's own reset at its end never runs once
		// it has been stopped, and a later download press needs the flag to be clear.
		isCheckingInternet = false;

		loading.transform.parent.gameObject.SetActive(false);
		messegePopUp.SetActive(false);
		Constant.LogDesignEvent("AD:DownloadFail:Episode2:CancelTryAgain");
	}

	public void OnOK()
	{
		StopCoroutine("InternetConnectivityRoutine");
		isCheckingInternet = false;

		loading.transform.parent.gameObject.SetActive(false);
		errorLoadingPopUp.SetActive(false);
		Constant.LogDesignEvent("AD:DownloadFail:Episode2:ErrorLoading:OK");
	}

	public void RateUsButtonPressed(){
		Constant.LogDesignEvent("MainMenu:RateUsButton");
		// Opens the store page built from the app's own identifier.
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}
	public void PrivacyPolicy()
	{
		Application.OpenURL("https://privacy-policy.example/document");
	}
	public void UnlockEpisode()
	{
		if(PreferenceManager.GetEpisodeUnlockedStatus())
		{
			EpisodeLockedState.SetActive(false);
			// The unlocked panel is shown only once, because setEpisodeUnlockedShown records it
			// and later Play presses skip the panel.
			if(!PreferenceManager.getEpisodeUnlockedShown())
			{
				EpisodeUnlockedPanel.SetActive(true);
				PreferenceManager.setEpisodeUnlockedShown();
			}
			
		}
	}
	public void GoBack()
	{
        if (loadingBG.activeInHierarchy)
            return;

		// Escape on the episode list returns to the Play panel, and on any other screen it quits
		// the application.
		if(episodes.activeInHierarchy)
		{
			episodes.SetActive (false);
			PlayPanel.SetActive (true);
        }
		else
		{
			Application.Quit();
		}
	}

}
