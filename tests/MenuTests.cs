/*
 * Tests the main menu: panel navigation, escape handling, episode loading behind the unlock flag,
 * the episode bundle's progress and its failure popups. Every test starts with consent saved, so
 * the menu opens without the first-run panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// Seeds both consent flags, and the episode unlock flag when asked, before the menu scene
    /// loads.
    /// </summary>
    static void Menu(bool unlocked = false) => Start(Constant.SCENE.MAIN_MENU, () =>
    {
        PreferenceManager.SetIsPrivacyPolicyShown(1);
        PreferenceManager.SetIsPrivacyPolicyAccepted(1);
        if (unlocked) PreferenceManager.SetEpisodeUnlockStatus();
    });

    [Fact]
    public void PlayShowsTheEpisodesAndBackOrEscapeReturnsThenQuits()
    {
        Menu(unlocked: true);
        Tap("PlayButton");
        Assert.True(Shown("Episodes") && !Shown("PlayPanel"));
        Assert.True(Shown("EpisodeUnlockedPanel") && !Shown("EpisodeLockedState"));
        Tap("UnlockedOKButton");
        Tap("BackButton");
        Assert.True(Shown("PlayPanel") && !Shown("Episodes"));
        Tap("PlayButton");
        // The unlocked panel shows on the first Play tap only.
        Assert.False(Shown("EpisodeUnlockedPanel"));
        // The first escape hold steps back to the play panel without quitting. A further press
        // quits.
        Host.HoldKey(KeyCode.Escape, 2);
        Assert.True(Shown("PlayPanel") && !Host.quit);
        Host.HoldKey(KeyCode.Escape);
        Assert.True(Host.quit);
    }

    [Fact]
    public void RateUsAndPrivacyPolicyOpenTheirPages()
    {
        Menu();
        Tap("RateUsButton");
        Tap("PrivacyPolicyButton");
        Assert.True(Said("url: https://play.google.com/store/apps/details?id=com.bustthatnut.game"));
        Assert.True(Said("url: https://privacy-policy.example/document"));
    }

    [Fact]
    public void EpisodeOneLoadsItsGameplay()
    {
        Menu();
        Tap("PlayButton");
        Tap("Episode1Button");
        Assert.Equal(Constant.SCENE.GAME_PLAY, Scene);
        Assert.Equal(GameManager.Episode.EpisodeOne, Constant.SCENE.currentEpisode);
    }

    [Fact]
    public void EpisodeTwoLoadsItsGameplayOnlyOnceUnlocked()
    {
        Menu();
        Tap("PlayButton");
        Tap("Episode2Button");
        // While locked, the episode 2 button leaves the menu scene loaded.
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);
        Menu(unlocked: true);
        Tap("PlayButton");
        Tap("Episode2Button");
        Assert.Equal(Constant.SCENE.GAME_PLAY2, Scene);
        Assert.Equal(GameManager.Episode.EpisodeTwo, Constant.SCENE.currentEpisode);
    }

    [Fact]
    public void TheDownloadReportsProgressAndTheButtonSwapsForEpisodeTwo()
    {
        Menu();
        Host.Run(0.5f);
        // Half a second in, the fill bar is between 0.3 and 0.7. It is full after 1.1s.
        Assert.InRange(Host.Find("FillBar").GetComponent<Image>().fillAmount, 0.3f, 0.7f);
        Host.Run(0.6f);
        Assert.Equal(1, Host.Find("FillBar").GetComponent<Image>().fillAmount);
        Tap("PlayButton");
        // The download button is forced on and episode 2 forced off so the tap can show the swap.
        Host.Find("DownloadButton").SetActive(true);
        Host.Find("Episode2Button").SetActive(false);
        Tap("DownloadButton");
        Assert.True(Shown("Episode2Button") && !Shown("DownloadButton"));
        Host.Run(0.5f);
        Assert.Equal("You have successfully download your episode.", Host.Find("ToastText").GetComponent<Text>().text);
    }

    [Fact]
    public void ABundleThatCannotBeFetchedBringsTheErrorPopup()
    {
        Menu();
        LoadScenes._instance.bundleURL = "file:///nowhere/episode2.bundle";
        Host.Load(Constant.SCENE.MAIN_MENU);
        // Assigned both before and after the reload, so whichever instance is current at the next
        // frame holds the unreachable address.
        LoadScenes._instance.bundleURL = "file:///nowhere/episode2.bundle";
        Host.Frame();
        Assert.True(Shown("ErrorLoadingPopUp"));
        Tap("OKButton");
        Assert.False(Shown("ErrorLoadingPopUp") || Shown("LoadingPanel"));
        // The no-internet popup is opened by hand to check that its try-again and cancel buttons
        // log their design events.
        Host.Find("NoInternetPopUp").SetActive(true);
        Tap("TryAgainButton");
        Assert.True(Said("analytics: design AD:DownloadFail:Episode2:TryAgain"));
        Tap("CancelButton");
        Assert.False(Shown("NoInternetPopUp"));
        Assert.True(Said("analytics: design AD:DownloadFail:Episode2:CancelTryAgain"));
    }
}
