/*
 * Keeps one holder of the service managers across scene loads. The first instance caches the
 * sibling components on its own object for global use, and in Start initializes and signs in to
 * Google Play Games. Later copies destroy themselves.
 */
using UnityEngine;

public class UtilManager : MonoBehaviour {

    public static UtilManager   instance;

    public EveryPlayMgr         everyPlayMgr;
    public GPGSMgr              gpgsMgr;
    public AdmobManager         admobMgr;
    public GAMgr                gaMgr;

    void Awake() {
        if (instance != null) {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        everyPlayMgr = GetComponent<EveryPlayMgr>();
        gpgsMgr = GetComponent<GPGSMgr>();
        admobMgr = GetComponent<AdmobManager>();
        gaMgr = GetComponent<GAMgr>();
    }

    void Start() {
        gpgsMgr.InitializeGPGS();
        gpgsMgr.LoginGPGS();
    }
}
