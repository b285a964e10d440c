/*
 * Tests for the tweening, easing, outline, camera, reset, menu-loader, click-placement and
 * text-table helpers, each starting from the Play host where it needs a scene. Time-based checks
 * advance the host clock with Host.Run and then read the tweened object's x scale. Each call to
 * Tween calls Start, which resets the host, so a test that builds several tweens gets each one in
 * a new scene.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;
using static Play;

public class HelperTests
{
    /// <summary>
    /// Builds a scale tween on a new RectTransform object in a fresh Sample scene. It targets scale
    /// 2 from the default 1, through a single transition of duration 2, with an empty completion
    /// event that tests can listen to.
    /// </summary>
    static TransitionScale Tween(TweenType type, float delay = 0, bool runOnStart = true, bool oneTime = false)
    {
        Start("Sample");
        TransitionScale tween = new GameObject("Tween", typeof(RectTransform)).AddComponent<TransitionScale>();
        tween.to = new Vector3(2, 2, 2);
        tween.type = type;
        tween.delay = delay;
        tween.runOnStart = runOnStart;
        tween.oneTime = oneTime;
        tween.completeAction = new UnityEvent();
        tween.transitionParams = new[] { new TransitionParams { duration = 2 } };
        return tween;
    }

    static float Scale(Component c) => c.transform.localScale.x;

    [Fact]
    public void OnceRunsAfterItsDelayAndCompletesOnce()
    {
        // With a 0.5 delay the scale must still be 1 at 0.5s. At 1s the tween is 0.5s into its 2s
        // transition and is checked only within the 0.8–1.2 window. It reaches 2 by 2s.
        TransitionScale tween = Tween(TweenType.Once, delay: 0.5f);
        int completed = 0;
        tween.completeAction.AddListener(() => completed++);
        Host.Run(0.5f);
        Assert.Equal(1, Scale(tween));
        Host.Run(0.5f);
        Assert.InRange(Scale(tween), 0.8f, 1.2f);
        Host.Run(1);
        Assert.Equal(2, Scale(tween));
        // Playing in reverse drives the scale to 0 within 1.6s, and the completion count stays at
        // 1.
        tween.playReverse();
        Host.Run(1.6f);
        Assert.Equal(0, Scale(tween));
        Assert.Equal(1, completed);
    }

    [Fact]
    public void LoopStartsOverAndOneTimeRemovesTheComponent()
    {
        // After 1.1s the looping tween must have started over and be back near its low end.
        TransitionScale tween = Tween(TweenType.Loop);
        Host.Run(1.1f);
        Assert.InRange(Scale(tween), 0, 0.5f);
        // A new tween with runOnStart off runs only because playReverse is called. Its single
        // completion shows reversal reached an end within 1.1s.
        tween = Tween(TweenType.Loop, runOnStart: false);
        int completed = 0;
        tween.completeAction.AddListener(() => completed++);
        tween.playReverse();
        Host.Run(1.1f);
        Assert.InRange(Scale(tween), 1.5f, 1.95f);
        Assert.Equal(1, completed);
        tween = Tween(TweenType.Loop, oneTime: true);
        Host.Run(1.1f);
        // Uses UnityEngine.Object's bool conversion, which is false once the component is
        // destroyed, to show oneTime removed it.
        Assert.False(tween);
        Assert.Equal(0, Scale(tween));
    }

    [Fact]
    public void PingPongTurnsBackFromTheEndOfTheTransitionThatRuns()
    {
        TransitionScale tween = Tween(TweenType.PingPong, runOnStart: false);
        // Starts the ping-pong by hand at time 0. It is near 2 after 2.1s and has turned back to
        // around 1 one second later.
        tween.start(true, 0);
        Host.Run(2.1f);
        Assert.InRange(Scale(tween), 1.8f, 2);
        Host.Run(1);
        Assert.InRange(Scale(tween), 0.8f, 1.2f);
    }

    [Fact]
    public void EasingChangesFloatsAndVectorsByItsCurve()
    {
        // Linear halfway from 0 to 10 gives 5. EaseInQuad gives 10 × 0.5² = 2.5. EaseOutQuad from
        // 1 to 11 gives a 7.5 gain, so the start value 1 is subtracted.
        Assert.Equal(5, Easing.changeValue(0, 10, 1, 2, EaseType.Linear));
        Assert.Equal(2.5f, Easing.changeVector2(new Vector2(0, 0), new Vector2(10, 0), 1, 2, EaseType.EaseInQuad).x);
        Assert.Equal(7.5f, Easing.changeVector3(Vector3.one, new Vector3(1, 1, 11), 1, 2, EaseType.EaseOutQuad).z - 1);
        // The cast ease value 9 must yield 0 rather than an eased value.
        Assert.Equal(0, Easing.changeValue(0, 10, 1, 2, (EaseType)9));
    }

    [Fact]
    public void TheOutlinePulsesBetweenZeroAndItsLimit()
    {
        Start(Constant.SCENE.GAME_PLAY, () => PreferenceManager.SetIsPrivacyPolicyShown(1));
        Material material = Host.Find("Item").GetComponent<Renderer>().material;
        List<float> seen = new List<float>();
        // Samples the material's outline width over 60 frames. The peak must fall in the first 30
        // frames and lie between 0.09 and 0.1, and the value must have dropped under 0.03 by the
        // last frame.
        for (int i = 0; i < 60; i++) { Host.Frame(); seen.Add(material.GetFloat("_Outline")); }
        Assert.InRange(seen.Max(), 0.09f, 0.1f);
        Assert.True(seen.IndexOf(seen.Max()) < 30 && seen[59] < 0.03f);
    }

    [Fact]
    public void CameraSwitchNamesTheActiveObjectAndWrapsRound()
    {
        Start("Sample");
        Text label = Host.Find("CameraLabel").GetComponent<Text>();
        Assert.Equal("FreeLookCam", label.text);
        Tap("NextCameraButton");
        // One tap moves from the free-look object to the CCTV one. Three taps come back to the
        // start, which shows a cycle of three.
        Assert.True(Shown("CctvCam") && !Shown("FreeLookCam"));
        Tap("NextCameraButton");
        Tap("NextCameraButton");
        Assert.Equal("FreeLookCam", label.text);
        Assert.True(Shown("FreeLookCam") && !Shown("HandheldCam"));
    }

    [Fact]
    public void LevelResetReloadsTheScene()
    {
        Start("Sample");
        // Renaming the button and then finding it under its old name after reset proves the scene
        // objects were recreated.
        Host.Find("NextCameraButton").name = "Changed";
        Tap("ResetButton");
        Assert.True(Said("scene: Sample") && Shown("NextCameraButton"));
    }

    [Fact]
    public void EachMenuSceneLoaderMakesItsOwnMenuThatLoadsScenesAndPages()
    {
        Start("Sample", () => PreferenceManager.SetIsPrivacyPolicyShown(1));
        Assert.Single(Object.FindObjectsOfType<SceneAndURLLoader>());
        GameObject second = new GameObject();
        // The object is inactive while menuUI is assigned, so the new loader's Awake is deferred
        // until activation and sees the field already set.
        second.SetActive(false);
        second.AddComponent<MenuSceneLoader>().menuUI = Play.Find<MenuSceneLoader>().menuUI;
        second.SetActive(true);
        Assert.Equal(2, Object.FindObjectsOfType<SceneAndURLLoader>().Length);
        Tap("WebsiteButton");
        Assert.True(Said("url: https://unity.com"));
        // Time is paused before the main-menu tap so the test can check that loading the menu sets
        // the time scale back to 1.
        Time.timeScale = 0;
        Tap("MainMenuButton");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);
    }

    public class Rig : MonoBehaviour
    {
        public Transform target;
        /// <summary>
        /// Private, so these tests never call it directly. The check on rig.target shows the placer
        /// reached it by name.
        /// </summary>
        void SetTarget(Transform t) => target = t;
    }

    [Fact]
    public void AClickOnTheGroundPlacesTheTargetAboveItAndTellsTheRig()
    {
        Start("Sample");
        PlaceTargetWithMouse target = Play.Find<PlaceTargetWithMouse>();
        Rig rig = target.setTargetOn.AddComponent<Rig>();
        // A click at (300, 200) lands on the ground and puts the target at (3, 1.5, 2). Once the
        // ground is inactive, a click at (100, 100) hits nothing and the target stays put.
        Host.Click(300, 200);
        Assert.Equal(new Vector3(3, 1.5f, 2), target.transform.position);
        Assert.Same(target.transform, rig.target);
        Host.Find("Ground").SetActive(false);
        Host.Click(100, 100);
        Assert.Equal(new Vector3(3, 1.5f, 2), target.transform.position);
    }

    [Fact]
    public void AssistantTextGivesEachEpisodesHintByLevelAndStep()
    {
        // Keys follow Lvl{level}Step{step}. Some pairs are absent, and reading one from the
        // second-episode table throws.
        Assert.StartsWith("Steal Fish Bowl!", AssistantText.Instruction["Lvl4Step1"]);
        Assert.Equal("You need to be enough sharp!", AssistantText.Instruction["Lvl14Step2"]);
        Assert.Equal("Hurry Diffuse Them Now!!", AssistantText.Episode2Instructions["Lvl1Step2"]);
        Assert.False(AssistantText.Instruction.ContainsKey("Lvl2Step2"));
        Assert.Throws<KeyNotFoundException>(() => AssistantText.Episode2Instructions["Lvl2Step0"]);
    }

    [Fact]
    public void CentralVariablesShareTextCountsTheKillsAndLinksTheStore()
    {
        CentralVariables.killCount = 7;
        // The kill count is written into the share text, and appLink returns the Android store
        // link in this run.
        Assert.Equal("I have killed 7 nuts, Try to beat my score", CentralVariables.getShareText());
        Assert.Equal(CentralVariables.Android_RateUsLink, CentralVariables.appLink());
    }
}
