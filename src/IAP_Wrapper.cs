/*
 * Drives an in-app purchase that unlocks an episode. onIAP shows a busy indicator and asks
 * StoreManager to buy the package. The On... result methods hide the indicator, log the outcome
 * and show a toast. A successful purchase or restore stores the unlock and tells MainMenu to
 * unlock the episode.
 */
using UnityEngine;
using DG.Tweening;
using P31.RestKit;

public class IAP_Wrapper : MonoBehaviour
{
    [SerializeField] private GameObject activityIndicator;
    public static bool isRestoreTransaction = false;

    public const string PACKAGE_TO_BUY = "wyn.epi";

    private void OnEnable()
    {
        // The indicator is reset to hidden on each enable, whatever state it was left in.
        activityIndicator.SetActive(false);
    }

    public void onIAP()
    {
        activityIndicator.SetActive(true);
        Constant.LogDesignEvent("MainMenu:Episode2:UnlockPressed");
        StoreManager.Instance.PurchasePackage(PACKAGE_TO_BUY);
    }

    public void RestorePurchase()
    {
        // Unlike onIAP, this does not show the activity indicator.
        StoreManager.Instance.RestoreCompletedTransactions();
    }

    public void OnPurchaseFail(string error)
    {
        // The error text in the event name is capped at 63 characters. A 100-character error logs
        // its first 63 characters, while a 63-character error is logged whole.
        if (error.Length<64)
            Constant.LogDesignEvent("MainMenu:Episode2:PurchaseFail:" + error);
        else
            Constant.LogDesignEvent("MainMenu:Episode2:PurchaseFail:" + error.Substring(0, 63));
        activityIndicator.SetActive(false);
       
        Toast.current.Show(error, 1.5f);
    }

    public void OnPurchaseCancel(string error)
    {
        if (error.Length<64)
            Constant.LogDesignEvent("MainMenu:Episode2:PurchaseCancel:" + error);
        else
            Constant.LogDesignEvent("MainMenu:Episode2:PurchaseCancel:" + error.Substring(0,63));
        Toast.current.Show(error, 1.5f);
        activityIndicator.SetActive(false);
    }

    public void OnRestorePurchaseFail(string error)
    {
        if (error.Length < 64)
            Constant.LogDesignEvent("MainMenu:Episode2:RestorePurchase:Fail:" + error);
        else
            Constant.LogDesignEvent("MainMenu:Episode2:RestorePurchase:Fail:" + error.Substring(0, 63));
        activityIndicator.SetActive(false);
        Toast.current.Show(error, 1.5f);
    }

    public void OnRestorePurchaseSucceed()
    {
        Constant.LogDesignEvent("MainMenu:Episode2:RestorePurchase:Success");
        Toast.current.Show("All purchases has been restore successfully.", 1.5f);
        // The episode is unlocked without checking which products were restored.
        PreferenceManager.SetEpisodeUnlockStatus();
        FindObjectOfType<MainMenu>().UnlockEpisode();
        activityIndicator.SetActive(false);
    }
    
    public void OnPurchaseSuccessful (string productIdentifier, string receipt, string signature)
    {
        // A result for any other product identifier unlocks nothing, but the indicator is still
        // hidden below.
        if (productIdentifier == PACKAGE_TO_BUY)
        {
            Constant.LogDesignEvent("MainMenu:Episode2:UnlockSuccess");
            Constant.LogBusinessEvent(199, PACKAGE_TO_BUY, receipt, signature);
            PreferenceManager.SetEpisodeUnlockStatus();
            FindObjectOfType<MainMenu>().UnlockEpisode();
        }
        activityIndicator.SetActive(false);
    }
}
