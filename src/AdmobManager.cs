using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Wraps one interstitial ad that is created and requested on Start and re-requested whenever a
/// show or count update finds it not loaded.
/// </summary>
public class AdmobManager : MonoBehaviour {

    private InterstitialAd interstitial;
    /// <summary>
    /// Only stored and returned here, by SetAdmobPopupCnt and GetAdmobPopupCnt.
    /// </summary>
    private int          popupCnt;
    /// <summary>
    /// Set on every ShowAdmobPopUp call and read later by the ad event handlers, so it reflects the
    /// most recent call.
    /// </summary>
    private bool         reStage;

    void Start() {
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        interstitial.AdOpened += AdmobHandle_Opened;
        interstitial.AdClosed += AdmobHandle_Closed;
        interstitial.AdClosing += AdmobHandle_Closing;
    }

    /// <summary>
    /// Shows the ad if one is loaded; otherwise, in scene scPlay, hides the AC_Network child and
    /// requests a new ad.
    /// </summary>
    public void ShowAdmobPopUp(bool dieChk) {
        reStage = dieChk;
        if (interstitial.IsLoaded()) {
            interstitial.Show();
        }
        else {
            if (Application.loadedLevelName.Equals("scPlay")) {
                GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
                go.transform.FindChild("AC_Network").gameObject.SetActive(false);
            }
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }

    public void SetAdmobPopupCnt(int cnt) {
        popupCnt = cnt;
        // A request is made only when no ad is loaded, so a ready ad is kept.
        if (!interstitial.IsLoaded()) {
            AdRequest request = new AdRequest.Builder().Build();
            interstitial.LoadAd(request);
        }
    }

    public int GetAdmobPopupCnt() {
        return popupCnt;
    }

    /// <summary>
    /// All three handlers do the same thing: hide AC_Network and, when reStage is set, fade into a
    /// reload of the current scene.
    /// </summary>
    public void AdmobHandle_Opened(object sender, System.EventArgs args) {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Network").gameObject.SetActive(false);
        if (reStage) GameMgr.Fade(1.0f, Application.loadedLevelName);
    }

    public void AdmobHandle_Closed(object sender, System.EventArgs args) {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Network").gameObject.SetActive(false);
        if (reStage) GameMgr.Fade(1.0f, Application.loadedLevelName);
    }

    public void AdmobHandle_Closing(object sender, System.EventArgs args) {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Network").gameObject.SetActive(false);
        if (reStage) GameMgr.Fade(1.0f, Application.loadedLevelName);
    }
}
