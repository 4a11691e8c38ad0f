/*
 * Runs the main menu and its opening story. OnGameStart fades a cover sprite in, then Update shows
 * the opening panel and steps through four captions. Each step fades out one OPENING texture,
 * either on a timer or through OnOpeningBtn, and the sequence ends by loading scSelect. opCount is
 * the step index that the timed and tapped paths share. The other handlers open and close the
 * credit, option and exit panels under the TOUCHCAMERA object and store sound and control
 * settings. They recolor option labels so the chosen setting is white and the rest gray.
 */
using UnityEngine;
using Holoville.HOTween;

public class GUIMgr : MonoBehaviour {

    /// <summary>
    /// opening stays true while the timed sequence runs. openingChk is a one-shot request, raised
    /// by the fade-in callback, that Update turns into opening.
    /// </summary>
    private bool            opening     = false;
    private bool            openingChk  = false;
    private float           fTime;
    private float           fLastTime;
    /// <summary>
    /// Index of the caption now shown, 0 to 3. It is static, so Start resets it whenever a new
    /// GUIMgr starts.
    /// </summary>
    public static int       opCount;
    /// <summary>
    /// One caption per step; opCount indexes this array directly, so the last step number must stay
    /// at opText.Length - 1 = 3.
    /// </summary>
    private string[]        opText = { "It Was Just a Common Day", "The World Is Over...", "One Bird Survived..", "And He Wants to Find Someone Still Alive.." };
    /// <summary>
    /// fOpFade is the length in seconds of each texture tween; fSecond is how long a step stays up
    /// before the timer advances it.
    /// </summary>
    public float            fOpFade;
    public float            fSecond;

    public UILabel          lbOpText;
    public Transform        openingPanel;
    // Use this for initialization
    void Start () {
        opCount = 0;
        // Looked up only in scMain; in any other scene openingPanel keeps the value assigned in
        // the Inspector.
        if(Application.loadedLevelName.Equals("scMain")) {
            openingPanel = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Opening").FindChild("OpeningPanel");
        }
    }

	// Update is called once per frame
	void Update () {
        // Runs once after the OnGameStart fade completes. It hides the menu buttons, shows the
        // opening, starts the step timer and shows caption 0.
        if (openingChk) {
            GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
            go.transform.FindChild("Ac_Btn").gameObject.SetActive(false);
            go.transform.FindChild("AC_Opening").gameObject.SetActive(true);
            GameMgr.Fade(0.0f, string.Empty);

            openingChk = false;
            opening = true;

            fLastTime = Time.time;
            lbOpText.text = opText[opCount];
        }

        if(opening) {
            fTime = Time.time;
            // Example with fSecond = 3: caption 0 appears at t = 10. On the first frame after t =
            // 13, opCount becomes 1, OPENING1 tweens to alpha 0 and caption 1 appears. Once the
            // step at opCount 3 has run its time, the sequence stops and scSelect is loaded.
            if((fTime - fLastTime) > fSecond) {
                if (opCount >= 3) {
                    opening = false;
                    GameMgr.Fade(1.0f, "scSelect");
                }
                else {
                    opCount++;
                    // Texture names follow the new step number, OPENING1 to OPENING3. If a child
                    // is missing, FindChild returns null and GetComponent throws.
                    HOTween.To(openingPanel.transform.FindChild(string.Format("OPENING{0}", opCount)).GetComponent<UITexture>(),
                                                             fOpFade,
                                                             new TweenParms().Prop("alpha", 0f));

                    lbOpText.text = opText[opCount];
                    Debug.Log(opCount + "자동 후");
                }
                // Reset on every expiry, including the last one, so each step gets a full fSecond
                // measured from its own start.
                fLastTime = Time.time;
            }
        }
    }
    

    void OnSkipBtn() {
        // Clearing opening stops Update from advancing steps while the fade to scSelect runs.
        opening = false;
        GameMgr.Fade(1.0f, "scSelect");
    }

    /// <summary>
    /// Manual advance of one step per tap, matching the timed branch. Resetting fLastTime gives the
    /// new step a full fSecond before the timer moves on. At opCount 3 the tap only starts the
    /// scene fade.
    /// </summary>
    void OnOpeningBtn() {
        if (opCount == 0) {
            HOTween.To(openingPanel.transform.FindChild("OPENING1").GetComponent<UITexture>(),
                                                     fOpFade,
                                                     new TweenParms().Prop("alpha", 0f));
            opCount++;
            Debug.Log(opCount + "수동");
            fLastTime = Time.time;
            lbOpText.text = opText[opCount];
        }
        else if (opCount == 1) {
            HOTween.To(openingPanel.transform.FindChild("OPENING2").GetComponent<UITexture>(),
                                                     fOpFade,
                                                     new TweenParms().Prop("alpha", 0f));
            opCount++;
            Debug.Log(opCount + "수동");
            fLastTime = Time.time;
            lbOpText.text = opText[opCount];
        }
        else if (opCount == 2) {
            HOTween.To(openingPanel.transform.FindChild("OPENING3").GetComponent<UITexture>(),
                                                     fOpFade,
                                                     new TweenParms().Prop("alpha", 0f));
            opCount++;
            Debug.Log(opCount + "수동");
            fLastTime = Time.time;
            lbOpText.text = opText[opCount];
        }
        else if (opCount == 3) {
            GameMgr.Fade(1.0f, "scSelect");
        }
    }

    public void OnGameStart() {
        // GetInt returns 0 when the key is missing, so a first run plays the opening; any other
        // stored value goes straight to scSelect.
        if(PlayerPrefs.GetInt("OPENING").Equals(0)) {
            // openingChk is raised only when the 0.5 second tween of GameMgr.uiSprite to alpha 1
            // has completed, so Update swaps panels after the fade-in ends.
            HOTween.To(GameMgr.uiSprite, 0.5f, new TweenParms().Prop("alpha", 1f).OnComplete(() => { openingChk = true; }));
        }
        else {
            GameMgr.Fade(1.0f, "scSelect");
        }
        // Both keys are written after the branch is chosen, so the check above reads the value
        // stored before this call.
        PlayerPrefs.SetInt("OPENING", 0);
        PlayerPrefs.SetInt("DieCount", 0);
    }

    /// <summary>
    /// OnExitGame and OnNotExitGame show and hide the same AC_Pause panel; only OnGameQuit actually
    /// quits.
    /// </summary>
    void OnExitGame() {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Pause").gameObject.SetActive(true);
    }

    void OnNotExitGame() {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Pause").gameObject.SetActive(false);
    }

    void OnGameQuit() {
        Debug.Log("quit");
        Application.Quit();
    }

    void OnCredit() {
        // The credit and option panels exclude each other: each opener returns early while the
        // other panel is active.
        if(GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject.activeSelf) { return; }
        Debug.Log("show credit");
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Credit").gameObject.SetActive(true);
    }

    void onExitCredit() {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Credit").gameObject.SetActive(false);
    }

    void OnOption() {
        if(GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Credit").gameObject.activeSelf) { return; }
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.SetActive(true);
        // Labels are colored from the current stored state, not from which button was pressed:
        // white marks the active choice and gray the other.
        go.transform.FindChild("Panel").FindChild("MUSIC_ON").GetComponentInChildren<UILabel>().color = SoundManager.OnBGM ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("MUSIC_OFF").GetComponentInChildren<UILabel>().color = !SoundManager.OnBGM ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("FX_ON").GetComponentInChildren<UILabel>().color = SoundManager.OnFX ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("FX_OFF").GetComponentInChildren<UILabel>().color = !SoundManager.OnFX ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_BASE").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(0) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_1").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(1) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_2").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(2) ? Color.white : Color.gray;
    }

    /// <summary>
    /// Each sound handler stores the setting through SoundManager, then redraws both labels of its
    /// pair from SoundManager's flags.
    /// </summary>
    void OnMusicOn() {
        SoundManager.instance.SetBGM(true);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("MUSIC_ON").GetComponentInChildren<UILabel>().color = SoundManager.OnBGM ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("MUSIC_OFF").GetComponentInChildren<UILabel>().color = !SoundManager.OnBGM ? Color.white : Color.gray;
    }

    void OnMusicOff() {
        SoundManager.instance.SetBGM(false);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("MUSIC_ON").GetComponentInChildren<UILabel>().color = SoundManager.OnBGM ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("MUSIC_OFF").GetComponentInChildren<UILabel>().color = !SoundManager.OnBGM ? Color.white : Color.gray;
    }

    /// <summary>
    /// Same pattern as the music pair, driven by SoundManager.OnFX.
    /// </summary>
    void OnFXON() {
        SoundManager.instance.SetFX(true);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("FX_ON").GetComponentInChildren<UILabel>().color = SoundManager.OnFX ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("FX_OFF").GetComponentInChildren<UILabel>().color = !SoundManager.OnFX ? Color.white : Color.gray;
    }

    void OnFXOff() {
        SoundManager.instance.SetFX(false);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("FX_ON").GetComponentInChildren<UILabel>().color = SoundManager.OnFX ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("FX_OFF").GetComponentInChildren<UILabel>().color = !SoundManager.OnFX ? Color.white : Color.gray;
    }

    /// <summary>
    /// CONTROLMODE holds 0, 1 or 2. The handler writes it, then reads it back for all three labels
    /// so exactly one is white; after OnControlModeSet1, for example, only CONTROL_1 is white.
    /// </summary>
    void OnControlModeSetBase() {
        PlayerPrefs.SetInt("CONTROLMODE", 0);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("CONTROL_BASE").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(0) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_1").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(1) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_2").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(2) ? Color.white : Color.gray;
    }

    void OnControlModeSet1() {
        PlayerPrefs.SetInt("CONTROLMODE", 1);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("CONTROL_BASE").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(0) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_1").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(1) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_2").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(2) ? Color.white : Color.gray;
    }

    void OnControlModeSet2() {
        PlayerPrefs.SetInt("CONTROLMODE", 2);
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Option").gameObject;
        go.transform.FindChild("Panel").FindChild("CONTROL_BASE").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(0) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_1").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(1) ? Color.white : Color.gray;
        go.transform.FindChild("Panel").FindChild("CONTROL_2").GetComponentInChildren<UILabel>().color = PlayerPrefs.GetInt("CONTROLMODE").Equals(2) ? Color.white : Color.gray;
    }

    /// <summary>
    /// Opens the app's store page through Application.OpenURL.
    /// </summary>
    void OnRateApp() {
        Application.OpenURL("market://details?id=com.example.notalone");
    }

    /// <summary>
    /// Hides AC_Option; reopening it through OnOption recolors every label from the stored
    /// settings.
    /// </summary>
    void onExitOption() {
        GameObject go = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
        go.transform.FindChild("AC_Option").gameObject.SetActive(false);
    }
}
