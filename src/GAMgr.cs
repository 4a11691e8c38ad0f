/*
 * Opens a Google Analytics session in Awake, then logs one screen view and dispatches it in Start.
 */
using UnityEngine;

public class GAMgr : MonoBehaviour {

    public GoogleAnalyticsV4 gav4;
    // Use this for initialization
    void Awake() {
        gav4.StartSession();
    }

    void Start () {
        gav4.LogScreen("Play Game");
        gav4.DispatchHits();
    }
}
