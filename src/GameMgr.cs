/*
 * Keeps game-wide state in statics, drives scene changes and runs the stage select screen. The
 * static constructor names all 120 stage scenes. Awake takes the FadeInOut sprite from black to
 * clear. Fade tweens that sprite's alpha and loads a level once the tween completes. On scSelect,
 * Start restores the saved chapter, and SetChapter shows that chapter's object and saves the
 * choice.
 */
using UnityEngine;
using Holoville.HOTween;

public class GameMgr : MonoBehaviour {

    public static string[]  stage = new string[120];
    public static int       nSoul;
    public static bool      isBackKeyPressed;
    public static UISprite  uiSprite;

    //스테이지 선택 화면
    public int              chapter = 1;
    public GameObject[]     objChapter;

    static GameMgr() {
        for (int i = 0; i < stage.Length; i++) {
            // Index i maps to chapter i/24+1 and stage i%24+1, so i=25 gives scStage2-2.
            stage[i] = string.Format("scStage{0}-{1}", i / 24 + 1, i % 24 + 1);
        }
    }

    void Awake() {
        nSoul = 0;
        // Fade reads this static, so this Awake must run before any Fade call in the scene.
        uiSprite = GameObject.Find("FadeInOut").GetComponent<UISprite>();
        //검은 화면에서 시작
        uiSprite.alpha = 1.0f;
        Fade(0.0f, string.Empty);
    }

    void Start() {
        if (Application.loadedLevelName.Equals("scSelect")) {
            chapter = PlayerPrefs.GetInt("SELECTCHAPTER", 1);
            SetChapter();
        }
    }

    public static void Fade(float alpha, string levelName) {
        HOTween.To(uiSprite, 0.5f, new TweenParms().Prop("alpha", alpha).OnComplete(() => {
            // An empty name only fades, with no level load.
            if (!levelName.Equals(string.Empty)) {
                Application.LoadLevel(levelName);
            }
        }));
    }

    public void OnNextChapter() {
        chapter++;
        SetChapter();
    }

    public void OnLastChapter() {
        chapter--;
        SetChapter();
    }

    //현재 챕터의 스테이지만 보여준다
    void SetChapter() {
        PlayerPrefs.SetInt("SELECTCHAPTER", chapter);
        for (int i = 0; i < objChapter.Length; i++) {
            // A chapter outside 1..objChapter.Length leaves every chapter object hidden.
            objChapter[i].SetActive(i == chapter - 1);
        }
    }
}
