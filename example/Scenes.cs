// The scenes, built in code as their scene files would hold them: objects with the game's scripts on
// them and their Inspector fields set, and the buttons with what their OnClick is wired to.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Scenes
{
    public static readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
    public static string bundleURL = Path.Combine(AppContext.BaseDirectory, "episode2.bundle");
    public static bool deletePref;

    public static void Register()
    {
        foreach ((string name, Action build) in new (string, Action)[] {
            ("Splash", Splash), (Constant.SCENE.MAIN_MENU, Menu), (Constant.SCENE.GAME_PLAY, GamePlay),
            (Constant.SCENE.GAME_PLAY2, GamePlay), ("Sample", Sample) })
            Host.Register(name, () => { buttons.Clear(); build(); });
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        buttons[name] = onClick;
        return Obj(name, parent, active);
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component =>
        Obj(name, parent, active, tag).AddComponent<T>();

    static T Collide<T>(T component, float x, float y, float z, float radius = 0.5f) where T : Component
    {
        component.transform.position = new Vector3(x, y, z);
        component.gameObject.AddComponent<SphereCollider>().radius = radius;
        return component;
    }

    static void SetPrivate(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    static GameObject Ads()
    {
        GameObject ads = Obj("TapdaqHandler");
        ads.AddComponent<TapdaqHandler>();
        ads.AddComponent<TapdaqManager>();
        return ads;
    }

    static void Splash()
    {
        Add<Splash>("Splash").deletePref = deletePref;
    }

    static void Menu()
    {
        GameObject canvas = Obj("Canvas");
        MainMenu menu = Add<MainMenu>("MainMenu", canvas);
        GameObject iapObject = Obj("IAP");
        iapObject.AddComponent<StoreManager>();
        IAP_Wrapper iap = iapObject.AddComponent<IAP_Wrapper>();
        SetPrivate(iap, "activityIndicator", Obj("ActivityIndicator", canvas));
        GameObject gdprInMenu = Add<GDPRInMenu>("GDPRInMenu", canvas, false).gameObject;

        menu.PlayPanel = Obj("PlayPanel", canvas);
        Button("PlayButton", menu.PlayPanel, menu.OnPlayButtonPressed);
        Button("RateUsButton", menu.PlayPanel, menu.RateUsButtonPressed);
        Button("PrivacyPolicyButton", menu.PlayPanel, menu.PrivacyPolicy);
        Button("GDPRButton", menu.PlayPanel, () => gdprInMenu.SetActive(true));
        Button("QuitButton", menu.PlayPanel, menu.GoBack);
        menu.episodes = Obj("Episodes", canvas);
        Button("Episode1Button", menu.episodes, menu.OnEpisodeOnePressed);
        menu.episode2Btn = Button("Episode2Button", menu.episodes, menu.OnEpisodeTwoPressed);
        // The lock covers the Episode 2 button: a tap on it buys the episode.
        menu.EpisodeLockedState = Button("EpisodeLockedState", menu.episode2Btn, iap.onIAP);
        menu.downloadBtn = Button("DownloadButton", menu.episodes, () => menu.OnDownloadPressed());
        Button("BackButton", menu.episodes, menu.GoBack);
        Button("RestoreButton", menu.episodes, iap.RestorePurchase);
        menu.EpisodeUnlockedPanel = Obj("EpisodeUnlockedPanel", canvas, false);
        Button("UnlockedOKButton", menu.EpisodeUnlockedPanel, () => menu.EpisodeUnlockedPanel.SetActive(false));

        GameObject loadingPanel = Obj("LoadingPanel", canvas);
        menu.loading = Obj("Loading", loadingPanel);
        menu.fillBar = Add<Image>("FillBar", loadingPanel);
        menu.fillBarTemp = Add<Image>("FillBarTemp", loadingPanel);
        menu.fillBar.fillAmount = menu.fillBarTemp.fillAmount = 0;
        menu.messegePopUp = Obj("NoInternetPopUp", canvas, false);
        Button("CancelButton", menu.messegePopUp, menu.OnCancel);
        Button("TryAgainButton", menu.messegePopUp, menu.OnTryAgain);
        menu.errorLoadingPopUp = Obj("ErrorLoadingPopUp", canvas, false);
        Button("OKButton", menu.errorLoadingPopUp, menu.OnOK);
        menu.loadingBG = Obj("LoadingBG", canvas, false);

        GDPRInMenu inMenu = gdprInMenu.GetComponent<GDPRInMenu>();
        inMenu.privacyPolicyURL = "https://privacy-policy.example/document";
        Button("MenuAcceptButton", gdprInMenu, inMenu.OnAccept);
        Button("MenuDeclineButton", gdprInMenu, inMenu.OnDecline);
        Button("MenuPrivacyPolicyButton", gdprInMenu, inMenu.OnPrivacyPolicy);
        Button("TapdaqInfoButton", gdprInMenu, inMenu.TapdaqInfo);
        Button("GAInfoButton", gdprInMenu, inMenu.GAInfo);

        GDPRPanelHandler gdpr = Add<GDPRPanelHandler>("GDPR", canvas);
        gdpr.privacyPolicyURL = inMenu.privacyPolicyURL;
        gdpr.GDPR_Panel = Obj("GDPR_Panel", gdpr.gameObject, false);
        Button("AcceptButton", gdpr.GDPR_Panel, gdpr.OnAccept);
        Button("DeclineButton", gdpr.GDPR_Panel, gdpr.OnDecline);
        Button("GDPRPrivacyPolicyButton", gdpr.GDPR_Panel, gdpr.OnPrivacyPolicy);
        gdpr.mGameAnalytics = Add<GameAnalytics>("GameAnalytics").gameObject;
        gdpr.tapdaqHandler = Ads();

        Toast toast = Add<Toast>("Toast", canvas);
        toast.message = Add<Text>("ToastText", toast.gameObject, false);
        Add<LoadScenes>("LoadScenes").bundleURL = bundleURL;
    }

    static void GamePlay()
    {
        HUD hud = Add<HUD>("HUD", null, true, Constant.TAG.HUD);
        hud.doorOpenButton = Button("OpenDoorButton", hud.gameObject, hud.OnDoorButtonPressed, false);
        hud.doorCloseButton = Button("CloseDoorButton", hud.gameObject, hud.OnDoorButtonPressed, false);
        hud.doorTutorialPanel = Obj("DoorTutorialPanel", hud.gameObject, false);
        Button("DoorTutorialButton", hud.doorTutorialPanel, hud.OnDoorTutorialPressed);

        GameObject sound = Obj("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>().clips = new[] { new AudioClip { name = "door-open" }, new AudioClip { name = "door-close" } };
        LevelSpawner spawner = Add<LevelSpawner>("LevelSpawner");
        spawner.levels = new[] { Obj("Level1", spawner.gameObject, false), Obj("Level2", spawner.gameObject, false), Obj("Level3", spawner.gameObject, false) };

        GameObject player = Collide(Obj("Player", null, true, Constant.TAG.PLAYER).transform, 0, 0, -8).gameObject;
        Collide(Obj("PlayerFront", player, true, Constant.TAG.PLAYER_FRONT).transform, 0, -1, -8, 0.1f);
        AlertComponent alert = Collide(Add<AlertComponent>("Neighbour", null, true, Constant.TAG.ENEMY), 0, 0, 0, 1);
        alert.NController = alert.gameObject.AddComponent<NeighbourController>();
        alert.footSteps = alert.gameObject.AddComponent<AudioSource>();
        GameObject wall = Obj("Wall");
        wall.transform.position = new Vector3(3, 0, 0);
        wall.transform.localScale = new Vector3(0.5f, 3, 4);
        wall.AddComponent<MeshCollider>();

        DoorManual door = Collide(Add<DoorManual>("DoorPivot"), -10, 0, 0);
        door.doorPivot = door.gameObject;
        door.doorCollider = Add<MeshCollider>("Door", door.gameObject);
        door.doorCollider.transform.localScale = new Vector3(0.1f, 2, 1);
        DoorTutorial tutorial = Collide(Add<DoorTutorial>("DoorTutorial"), -10, 0, -2);
        tutorial.doorManual = door;
        tutorial.doorPivot = door.doorPivot;
        DoorEnemyInteraction enemyDoor = Collide(Add<DoorEnemyInteraction>("EnemyDoor"), 10, 0, 0);
        enemyDoor.doorPivot = Obj("EnemyDoorPivot", enemyDoor.gameObject);
        GameObject item = Obj("Item");
        item.AddComponent<Renderer>();
        ChangeOutlineScript outline = item.AddComponent<ChangeOutlineScript>();
        SetPrivate(outline, "shouldAnimate", true);
        SetPrivate(outline, "speed", 0.2f);

        GameObject waitBG = Obj("WaitBG", null, false);
        LevelComplete complete = Add<LevelComplete>("LevelComplete", null, false);
        complete.gameObject.AddComponent<AudioSource>();
        Button("CompleteHomeButton", complete.gameObject, complete.OnHomePressed);
        Button("NextButton", complete.gameObject, complete.OnNextPressed);
        Button("CompleteRetryButton", complete.gameObject, complete.OnRetryPressed);
        RateUs rateUs = Add<RateUs>("RateUs", null, false);
        complete.rateUS = rateUs.gameObject;
        rateUs.levelComplete = complete;
        Button("RateButton", rateUs.gameObject, rateUs.RateUsButtonPressed);
        rateUs.No = Button("NoButton", rateUs.gameObject, rateUs.NoButtonPressed);
        rateUs.Later = Button("LaterButton", rateUs.gameObject, rateUs.LaterButtonPressed);
        LevelFail fail = Add<LevelFail>("LevelFail", null, false);
        fail.waitBG = waitBG;
        alert.NController.levelFail = fail.gameObject;
        Button("FailHomeButton", fail.gameObject, fail.OnHomePressed);
        Button("FailRetryButton", fail.gameObject, fail.OnRetryPressed);
        PauseScreen pause = Add<PauseScreen>("PauseScreen", null, false);
        pause.hudItem = hud.gameObject;
        pause.waitBG = waitBG;
        pause.JoyStick = Obj("JoyStick");
        Button("PauseButton", hud.gameObject, () => pause.gameObject.SetActive(true));
        Button("ResumeButton", pause.gameObject, pause.OnResumePressed);
        Button("PauseHomeButton", pause.gameObject, pause.OnHomePressed);
        Ads();
    }

    static void Sample()
    {
        CameraSwitch cameras = Add<CameraSwitch>("CameraSwitch");
        cameras.objects = new[] { Obj("FreeLookCam", cameras.gameObject), Obj("CctvCam", cameras.gameObject, false), Obj("HandheldCam", cameras.gameObject, false) };
        cameras.text = Add<Text>("CameraLabel");
        Button("NextCameraButton", null, cameras.NextCamera);
        Add<LevelReset>("ResetButton");

        GameObject menuUI = Obj("MenuUI");
        menuUI.AddComponent<SceneAndURLLoader>();
        Add<PauseMenu>("PauseMenu", menuUI);
        Button("MainMenuButton", menuUI, () => UnityEngine.Object.FindObjectOfType<SceneAndURLLoader>().SceneLoad(Constant.SCENE.MAIN_MENU));
        Button("WebsiteButton", menuUI, () => UnityEngine.Object.FindObjectOfType<SceneAndURLLoader>().LoadURL("https://unity.com"));
        Host.Asset(menuUI);
        Add<MenuSceneLoader>("MenuSceneLoader").menuUI = menuUI;

        Add<Camera>("MainCamera", null, true, "MainCamera").transform.position = new Vector3(0, 10, 0);
        GameObject ground = Obj("Ground");
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(100, 1, 100);
        ground.AddComponent<MeshCollider>();
        Add<PlaceTargetWithMouse>("Target").setTargetOn = Obj("CameraRig");

        TransitionScale logo = new GameObject("Logo", typeof(RectTransform)).AddComponent<TransitionScale>();
        logo.to = Vector3.one;
        logo.type = TweenType.PingPong;
        logo.oneTime = false;
        logo.completeAction = new UnityEvent();
        logo.transitionParams = new[] { new TransitionParams { duration = 2, easing = EaseType.EaseOutQuad } };
    }
}
