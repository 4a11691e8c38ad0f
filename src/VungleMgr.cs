/*
 * Connects the Vungle video ad SDK as the scene's singleton: Awake publishes the instance and
 * Start initialises the SDK. While the component is enabled, each finished ad is passed on as
 * ShowResult.Finished to AdCallbackhandler on this object's scripts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class VungleMgr : MonoBehaviour {

    static VungleMgr _instance = null;
    public static VungleMgr Instance { get { return _instance; } }

    void Awake() {
        _instance = this;
    }

    void Start() {
        Vungle.init("YOUR_VUNGLE_APP_ID");
    }

    void OnEnable() {
        Vungle.onAdFinishedEvent += AdFinishedHandler;
    }

    void OnDisable() {
        Vungle.onAdFinishedEvent -= AdFinishedHandler;
    }

    public void ShowVideoVungle() {
        Vungle.playAd();
    }

    //광고가 끝나면 유니티 광고가 끝났을 때와 같이 AdsMgr가 처리
    void AdFinishedHandler() {
        SendMessage("AdCallbackhandler", ShowResult.Finished);
    }
}
