/*
 * Tests the splash and consent flow across launches, reading saved preferences and the host's
 * output lines. A launch is simulated by Play.Start with preferences seeded before the scene
 * loads. The consent flag then decides whether analytics is set up and whether design and business
 * events reach the output.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Play;

public class LaunchTests
{
    [Fact]
    public void SplashOpensTheMenuAfterThreeSecondsOnAFirstLaunchAndAtOnceLater()
    {
        Start("Splash");
        Assert.True(Said("analytics: initialized"));
        // A first launch waits between 2.8 and 3.1 seconds before opening the menu. A launch with
        // the consent screen already shown goes there within the first frame.
        Host.Run(2.8f);
        Assert.Equal("Splash", Scene);
        Host.Run(0.3f);
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);

        Start("Splash", () => PreferenceManager.SetIsPrivacyPolicyShown(1));
        Assert.Equal(Constant.SCENE.MAIN_MENU, Scene);
    }

    [Fact]
    public void SplashWithDeletePrefWipesPreferencesAndTheCache()
    {
        Start("Splash", () => PreferenceManager.SetIsPrivacyPolicyShown(1));
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "cache"));
        // The static flag is set only for this load. Play.Start does not reset it, so it is
        // cleared before the frame to keep later tests from wiping their preferences.
        Scenes.deletePref = true;
        Host.Load("Splash");
        Scenes.deletePref = false;
        Host.Frame();
        Assert.False(PreferenceManager.GetIsPrivacyPolicyShown());
        Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "cache")));
        Assert.Equal("Splash", Scene);
    }

    [Fact]
    public void FirstRunConsentAcceptSavesAndReachesTheAdSdk()
    {
        Start(Constant.SCENE.MAIN_MENU);
        Assert.True(Shown("GDPR_Panel"));
        // The first-run consent panel pauses time until a choice is made.
        Assert.Equal(0, Time.timeScale);
        Tap("GDPRPrivacyPolicyButton");
        Assert.True(Said("url: https://privacy-policy.example/document"));
        Tap("AcceptButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(PreferenceManager.GetIsPrivacyPolicyAccepted() && PreferenceManager.GetIsPrivacyPolicyShown());
        Assert.True(Said("ads: consent True"));
        Assert.False(Shown("GDPR"));
    }

    [Fact]
    public void FirstRunConsentDeclineStopsAnalyticsNowAndOnLaterLaunches()
    {
        Start(Constant.SCENE.MAIN_MENU);
        Tap("DeclineButton");
        Assert.Equal(1, Time.timeScale);
        Assert.True(PreferenceManager.GetIsPrivacyPolicyShown());
        Assert.False(PreferenceManager.GetIsPrivacyPolicyAccepted());
        Assert.True(Said("ads: consent False"));
        // Declining disables the analytics object but leaves the ad handler active. The Play tap
        // then logs no design event.
        Assert.False(Shown("GameAnalytics"));
        Assert.True(Shown("TapdaqHandler"));
        Tap("PlayButton");
        Assert.False(Said("analytics: design MainMenu:PLayButton"));

        // Later launches show no panel once the shown flag is saved. Analytics appears only when
        // the accepted flag is also set.
        Start(Constant.SCENE.MAIN_MENU, () => PreferenceManager.SetIsPrivacyPolicyShown(1));
        Assert.False(Shown("GDPR_Panel"));
        Assert.False(Shown("GameAnalytics"));
        Start(Constant.SCENE.MAIN_MENU, () => { PreferenceManager.SetIsPrivacyPolicyShown(1); PreferenceManager.SetIsPrivacyPolicyAccepted(1); });
        Assert.True(Shown("GameAnalytics"));
        Assert.True(Said("analytics: design MainMenu"));
    }

    [Fact]
    public void ConsentFromTheMenuSavesWhatEachButtonWrites()
    {
        Start(Constant.SCENE.MAIN_MENU, () => { PreferenceManager.SetIsPrivacyPolicyShown(1); PreferenceManager.SetIsPrivacyPolicyAccepted(1); });
        Tap("GDPRButton");
        Assert.True(Said("analytics: design Menu:GDPRPanel:Show"));
        Tap("TapdaqInfoButton");
        Tap("GAInfoButton");
        Assert.True(Said("url: https://support.tapdaq.com/frequently-asked-questions/gdpr-faq") && Said("url: https://gameanalytics.com/privacy"));
        Tap("MenuAcceptButton");
        // After the menu accept, both flags read false. A toast says the choice applies next
        // session and is gone after 3.1s.
        Assert.False(PreferenceManager.GetIsPrivacyPolicyAccepted() || PreferenceManager.GetIsPrivacyPolicyShown());
        Assert.Equal("Preference will be enforced in next session.", Host.Find("ToastText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.True(Shown("ToastText") && !Shown("GDPRInMenu"));
        Host.Run(3.1f);
        Assert.False(Shown("ToastText"));
        Tap("GDPRButton");
        Tap("MenuDeclineButton");
        Assert.False(PreferenceManager.GetIsPrivacyPolicyAccepted());
        Assert.False(Shown("GDPRInMenu"));
    }

    [Fact]
    public void ConsentGatesTheEventsSentToAnalytics()
    {
        Start("Splash");
        // Events logged while the flag is off are dropped, not held back: switching it on later
        // sends only new events.
        Constant.ShouldInitializeGA = false;
        Constant.LogDesignEvent("Hidden");
        Constant.LogBusinessEvent(199, "wyn.epi", "r", "s");
        Constant.ShouldInitializeGA = true;
        Constant.LogDesignEvent("Seen");
        Assert.False(Said("analytics: design Hidden") || Said("analytics: business wyn.epi 199 USD"));
        Assert.True(Said("analytics: design Seen"));
    }
}
