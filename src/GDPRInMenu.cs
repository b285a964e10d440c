/*
 * Shows the consent panel from the menu. Each button logs a design event, then either opens a
 * policy page or rewrites the stored consent flags and hides the panel. GDPRPanelHandler.Start
 * reads these flags, so a change here applies only at the next launch.
 */
using UnityEngine;
using Tapdaq;

public class GDPRInMenu : MonoBehaviour
{
    public GameObject GDPR_Panel;
    public string privacyPolicyURL;

    void OnEnable()
    {
        Constant.LogDesignEvent("Menu:GDPRPanel:Show");
    }
    
    // Use this for initialization
    void Start()
    {
    }

    public void OnPrivacyPolicy()
    {
        Constant.LogDesignEvent("Menu:GDPRPanel:PrivacyPolicy");
        Application.OpenURL(privacyPolicyURL);
    }

    public void OnAccept()
    {
        Constant.LogDesignEvent("Menu:GDPRPanel:Accept");
        
        // Both flags are set to 0. At the next launch GDPRPanelHandler.Start therefore finds the
        // policy unshown and asks for consent again.
        PreferenceManager.SetIsPrivacyPolicyAccepted(0);  
        PreferenceManager.SetIsPrivacyPolicyShown(0); 
        Toast.current.Show("Preference will be enforced in next session.", 3.0f);
        gameObject.SetActive(false);
    }

    public void OnDecline()
    {
        Constant.LogDesignEvent("Menu:GDPRPanel:Decline");
        
        // Only the accepted flag changes here. The shown flag is kept, so the next Start takes its
        // stored-choice branch and switches analytics off.
        PreferenceManager.SetIsPrivacyPolicyAccepted(0);  
        gameObject.SetActive(false);
    }

    public void TapdaqInfo()
    {
        Constant.LogDesignEvent("Menu:GDPRPanel:ShowTapdaqGDPR");
        Application.OpenURL("https://support.tapdaq.com/frequently-asked-questions/gdpr-faq");
    }

    public void GAInfo()
    {
        Constant.LogDesignEvent("Menu:GDPRPanel:ShowGA_GDPR");
        Application.OpenURL("https://gameanalytics.com/privacy");
    }
}
