/*
 * Shows a Unity Ads video and, when it ends, puts the game back into a running state for the
 * current scene. In scPlay it restores the time scale and swaps the life panel for the pause
 * panel; in scSelect it hides the ads panel. A failed show hands off to VungleMgr instead.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;

public class AdsMgr : MonoBehaviour {

    /// <summary>
    /// Set in Awake with no duplicate check, so Instance returns the last AdsMgr to wake and stays
    /// null until one has woken.
    /// </summary>
    static AdsMgr _instance = null;
    public static AdsMgr Instance { get { return _instance; } }

    void Awake() {
        _instance = this;
    }

    void Start() {

        // Initialization happens once here; ShowUnityAdsStart checks IsReady, so any call made
        // before the service is ready does nothing.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    public void ShowUnityAdsStart() {
        if (Advertisement.IsReady()) {
            ShowOptions options = new ShowOptions();
            options.resultCallback = AdCallbackhandler;
            Advertisement.Show("defaultZone", options);
        }
    }

    void AdCallbackhandler(ShowResult result) {
        // Finished and Skipped run identical steps: timeScale goes back to 1, then the panels
        // change for scPlay or scSelect. Any other scene gets only the timeScale reset.
        if (result.Equals(ShowResult.Finished)) {
            Time.timeScale = 1.0f;
            if (Application.loadedLevelName.Equals("scPlay")) {
                GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
                go.transform.FindChild("AC_PlayerLife").gameObject.SetActive(false);
                go.transform.FindChild("AC_Pause").gameObject.SetActive(true);
                go.GetComponent<TouchBtn>().pauseChk = true;
            }
            else if (Application.loadedLevelName.Equals("scSelect")) {
                GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
                go.transform.FindChild("AC_Select").transform.FindChild("AdsPanel").gameObject.SetActive(false);
            }
        }
        else if (result.Equals(ShowResult.Skipped)) {
            Time.timeScale = 1.0f;
            if (Application.loadedLevelName.Equals("scPlay")) {
                GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
                go.transform.FindChild("AC_PlayerLife").gameObject.SetActive(false);
                go.transform.FindChild("AC_Pause").gameObject.SetActive(true);
                go.GetComponent<TouchBtn>().pauseChk = true;
            }
            else if (Application.loadedLevelName.Equals("scSelect")) {
                GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
                go.transform.FindChild("AC_Select").transform.FindChild("AdsPanel").gameObject.SetActive(false);
            }
        }
        else if (result.Equals(ShowResult.Failed)) {
            // On failure timeScale is left unchanged and the Vungle video is shown in its place.
            VungleMgr.Instance.ShowVideoVungle();
        }
    }
}
