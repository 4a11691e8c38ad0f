/*
 * Keeps a recording on/off flag that persists in PlayerPrefs as 0 or 1, loaded in Start and
 * flipped by SetRecoding.
 */
using UnityEngine;

public class EveryPlayMgr : MonoBehaviour {

    public bool recodingChk = false;

    void Start() {
        // GetInt returns 0 when the key is missing, so the flag starts false on a first run.
        if (PlayerPrefs.GetInt("RecondingCheck", 0).Equals(0)) { recodingChk = false; } else { recodingChk = true; }
    }

    public void SetRecoding() {
        recodingChk = !recodingChk;
        PlayerPrefs.SetInt("RecondingCheck", recodingChk ? 1 : 0);
    }
}
