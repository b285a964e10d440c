/*
 * Decides at startup whether analytics runs and whether to ask for consent, based on the two
 * stored flags. On first run it starts analytics, shows the panel and freezes game time. OnAccept
 * or OnDecline then restores time, stores the choice, passes it to AdManager and hides the panel.
 * On later runs analytics is enabled only if consent was stored.
 */
using GameAnalyticsSDK;
using UnityEngine;
using Tapdaq;

public class GDPRPanelHandler : MonoBehaviour
{
    public GameObject mGameAnalytics;
    public GameObject tapdaqHandler;
    public GameObject GDPR_Panel;
    public string privacyPolicyURL;

    
    // Use this for initialization
    void Start()
    {
        Constant.ShouldInitializeGA = PreferenceManager.GetIsPrivacyPolicyAccepted();
        if (!PreferenceManager.GetIsPrivacyPolicyShown())
        {//show privacy-policy to user
	        GameAnalytics.Initialize();
	        mGameAnalytics.SetActive(true);
            Constant.ShouldInitializeGA = true;
            Constant.LogDesignEvent("GDPRPanel:Show");
            GDPR_Panel.SetActive(true);
            // Time stays frozen until OnAccept or OnDecline sets timeScale back to 1.
            Time.timeScale = 0.0f;
        }
        else
        {
	        if (!PreferenceManager.GetIsPrivacyPolicyAccepted())
	        {
		        mGameAnalytics.SetActive(false);
	        }
	        else
	        {
		        mGameAnalytics.SetActive(true);
		        GameAnalytics.Initialize();
	        }
        }
    }

    public void OnPrivacyPolicy()
    {
        Constant.LogDesignEvent("GDPRPanel:PrivacyPolicy");
        Application.OpenURL(privacyPolicyURL);
    }

    public void OnAccept()
    {
        Constant.LogDesignEvent("GDPRPanel:Accept");
        
        Time.timeScale = 1.0f;
        
        PreferenceManager.SetIsPrivacyPolicyAccepted(1);  
        PreferenceManager.SetIsPrivacyPolicyShown(1);   
        Constant.ShouldInitializeGA = true;
        // Consent is read back from preferences rather than passed in directly, so AdManager
        // receives the stored value.
        AdManager.SetConsentGiven(PreferenceManager.GetIsPrivacyPolicyAccepted());
        gameObject.SetActive(false);
    }

    public void OnDecline()
    {
        Constant.LogDesignEvent("GDPRPanel:Decline");
        
        Time.timeScale = 1.0f;
        
        mGameAnalytics.SetActive(false);
        // Of the two choices, only the decline path enables the ad handler object.
        tapdaqHandler.SetActive(true);
        
        PreferenceManager.SetIsPrivacyPolicyShown(1);   
        PreferenceManager.SetIsPrivacyPolicyAccepted(0);  
        Constant.ShouldInitializeGA = false;
        AdManager.SetConsentGiven(PreferenceManager.GetIsPrivacyPolicyAccepted());
        gameObject.SetActive(false);
    }
}
