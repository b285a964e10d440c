/*
 * Tests buying and restoring the episode unlock through the store's scripted answers. Each test
 * opens the episode list with consent saved. The test then answers as paid, declined, cancelled or
 * restored, and checks the unlock flag, the activity indicator, the toast text and analytics
 * output.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class PurchaseTests
{
    /// <summary>
    /// Opens the menu with both consent flags saved, so analytics events are logged, then shows the
    /// episode list.
    /// </summary>
    static void Episodes()
    {
        Start(Constant.SCENE.MAIN_MENU, () => { PreferenceManager.SetIsPrivacyPolicyShown(1); PreferenceManager.SetIsPrivacyPolicyAccepted(1); });
        Tap("PlayButton");
    }

    static string Toast => Host.Find("ToastText").GetComponent<Text>().text;

    [Fact]
    public void UnpaidPurchaseFailsWithAToastAndStaysLocked()
    {
        Episodes();
        Tap("EpisodeLockedState");
        Assert.True(Said("analytics: design MainMenu:Episode2:UnlockPressed"));
        // The decline reason is appended to the failure event name, and the same text appears in
        // the toast.
        Assert.True(Said("analytics: design MainMenu:Episode2:PurchaseFail:Payment declined: wyn.epi was not paid."));
        Assert.False(Shown("ActivityIndicator"));
        Assert.Equal("Payment declined: wyn.epi was not paid.", Toast);
        Assert.False(PreferenceManager.GetEpisodeUnlockedStatus());
        Assert.True(Shown("EpisodeLockedState"));
    }

    [Fact]
    public void PaidPurchaseUnlocksOnceAndOnlyForTheEpisode()
    {
        Episodes();
        // A paid answer for a different product must leave the episode locked.
        StoreManager.Instance.AnswerPaid("another.product");
        Assert.False(PreferenceManager.GetEpisodeUnlockedStatus());
        // Only after onIAP starts a purchase does a paid answer for the package unlock the
        // episode, show its panel and log a business event.
        Play.Find<IAP_Wrapper>().onIAP();
        StoreManager.Instance.AnswerPaid(IAP_Wrapper.PACKAGE_TO_BUY);
        Assert.True(PreferenceManager.GetEpisodeUnlockedStatus());
        Assert.True(Shown("EpisodeUnlockedPanel") && !Shown("EpisodeLockedState") && !Shown("ActivityIndicator"));
        Assert.True(Said("analytics: business wyn.epi 199 USD"));
        Tap("Episode2Button");
        Assert.Equal(Constant.SCENE.GAME_PLAY2, Scene);
    }

    [Fact]
    public void CancelledPurchaseHidesTheIndicatorWithAToast()
    {
        Episodes();
        Play.Find<IAP_Wrapper>().onIAP();
        // Forced on so the test can show that cancelling hides it.
        Host.Find("ActivityIndicator").SetActive(true);
        StoreManager.Instance.AnswerCancelled();
        Assert.False(Shown("ActivityIndicator"));
        Assert.Equal("Purchase cancelled.", Toast);
    }

    [Fact]
    public void RestoreFailsUnpaidAndUnlocksWhenPaid()
    {
        Episodes();
        Tap("RestoreButton");
        // With nothing paid, restore shows a toast and keeps the lock. A scripted restore answer
        // then unlocks the episode.
        Assert.Equal("No purchases to restore.", Toast);
        Assert.False(PreferenceManager.GetEpisodeUnlockedStatus());
        StoreManager.Instance.AnswerRestored();
        Assert.True(PreferenceManager.GetEpisodeUnlockedStatus());
        Assert.False(Shown("EpisodeLockedState"));
    }
}
