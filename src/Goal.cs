//출구에 플레이어가 진입하면 도착하는 코드를 작성합니다.
using UnityEngine;
using System.Collections;
using DG.Tweening;
using Holoville.HOTween;


public class Goal : MonoBehaviour {
	
	SoundManager soundMgr;
    /// <summary>
    /// Static, so it keeps its value across scene loads; Start resets it so a new stage never
    /// begins mid-clear.
    /// </summary>
    public static bool clearChk = false;
    UILabel missed;

    GameObject player;
    Transform sprite;
    /// <summary>
    /// Rate at which the player shrinks during a clear, in scale units per second. At 2, a player
    /// at scale 1 reaches the 0.1 cutoff after (1 - 0.1) / 2 = 0.45 seconds.
    /// </summary>
    public float gSpeed = 2f;
    public float rotSpeed = 3f;
    public float scaleSpeed = 3f;
    public float rotSpeed2 = 1.5f;
    private float pSpeed = 1f;
	// Use this for initialization
    void Start()
    {
        soundMgr = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        player = GameObject.FindGameObjectWithTag("PLAYER");
        clearChk = false;
        sprite = transform.FindChild("exit_effect");
        missed = GameObject.Find("Missed").GetComponent<UILabel>();
    }

    void Update()
    {
        // The factor of 60 makes rotSpeed degrees per frame at 60 fps while staying frame-rate
        // independent; at 3 the exit turns 180 degrees per second.
        transform.Rotate(Vector3.forward * rotSpeed * Time.deltaTime * 60f);
        sprite.localScale = new Vector2(sprite.localScale.x + Time.deltaTime * scaleSpeed, sprite.localScale.y + Time.deltaTime * scaleSpeed);
        sprite.Rotate(Vector3.forward * Time.deltaTime * 60f * rotSpeed2);

        // With a positive scaleSpeed the effect only grows. With a negative one it shrinks each
        // frame and snaps back to 1 once x drops below 0.6, which gives a repeating pulse.
        if (sprite.localScale.x < 0.6f)
        {
            sprite.localScale = Vector2.one;
        }

        if (clearChk && GameObject.FindGameObjectWithTag("PLAYER"))
        {
            // The sign of scale x is the facing, so each branch moves x toward 0 from its own side
            // while y shrinks. The clear fires when |x| falls under 0.1.
            if (player.transform.localScale.x < 0)
            {
                player.transform.localScale = new Vector2(player.transform.localScale.x + Time.deltaTime * gSpeed, player.transform.localScale.y - Time.deltaTime * gSpeed);
                if (player.transform.localScale.x > -0.1f)
                {
                    stageClear();
                }
            }

            else if (player.transform.localScale.x > 0)
            {
                player.transform.localScale = new Vector2(player.transform.localScale.x - Time.deltaTime * gSpeed, player.transform.localScale.y - Time.deltaTime * gSpeed);
                if (player.transform.localScale.x < 0.1f)
                {
                    stageClear();
                }
            }
        }

    }

    void stageClear()
    {
        Instantiate(player.GetComponent<PlayerCtrl>().dieEffect, player.transform.position, Quaternion.identity);
		Destroy(player);

        // The counter rises on every clear. Counting from 0, on the seventh clear it passes 6, the
        // network panel and popup are shown, and it returns to 0.
        UtilManager.instance.admobMgr.SetAdmobPopupCnt(UtilManager.instance.admobMgr.GetAdmobPopupCnt() + 1);

        if (UtilManager.instance.admobMgr.GetAdmobPopupCnt() > 6)
        {
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Network").gameObject.SetActive(true);
            UtilManager.instance.admobMgr.ShowAdmobPopUp(false);

            UtilManager.instance.admobMgr.SetAdmobPopupCnt(0);
        }

        UtilManager.instance.gaMgr.gav4.LogEvent("CLEAR", tilemapTestLoad.nowStage, string.Empty, 1);

        //클리어 했을때 정해진 영혼수가 true라면 저장
        if (FileSaveLoad.NowLoadStage() <= FileSaveLoad.LoadStage())
        {
            // Souls are saved only when the stage played is not beyond the furthest one reached.
            FileSaveLoad.SaveItem(GameMgr.nSoul);
        }
        //전체 스테이지 - 1 이 현재 스테이지 번호보다 크다면 
        if ((GameMgr.stage.Length - 1) > FileSaveLoad.NowLoadStage() 
            //현재 최종 스테이지 번호가 지금 하고있는 스테이지 번호와 같을때 PlayerPrefs의 Stage에는 Int값(+1)을 한다.
            && FileSaveLoad.NowLoadStage() == FileSaveLoad.LoadStage())
        {
            // Unlocks the next stage only when the stage just played is the furthest one and is
            // not the last index. With 120 stages, clearing index 118 unlocks 119, but clearing
            // 119 changes nothing.
            FileSaveLoad.SaveStage(FileSaveLoad.LoadStage() + 1);
        }

        GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(false);
        GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Screen").gameObject.SetActive(false);
        GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Clear").gameObject.SetActive(true);
        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurEffect>().enabled = true;
        // Dividing by 3f keeps the fraction: 2 souls give a fill of about 0.67.
        GameObject.Find("GetStar").GetComponent<UISprite>().fillAmount = GameMgr.nSoul / 3f;
        Invoke("StopReplayRecording", 0.8f);

        // Sums the stored soul value of each stage key from index 0 through the furthest stage,
        // inclusive.
        int allSoulCnt = 0;
        for (int i = 0; i <= FileSaveLoad.LoadStage(); i++)
        {
            allSoulCnt += PlayerPrefs.GetInt(GameMgr.stage[i]);
        }
        //모든 스테이지에서 획득한 영혼의 수 보고.
        UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_SOULS_120", allSoulCnt, 120f);
        UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_SOULS_240", allSoulCnt, 240f);
        UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_SOULS_360", allSoulCnt, 360f);

        //최대 스테이지에 도달했을 때
        if (FileSaveLoad.LoadStage() >= 120)
            UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_STAGE_120");
        else if (FileSaveLoad.LoadStage() >= 96)
            UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_STAGE_96");
        else if (FileSaveLoad.LoadStage() >= 72)
            UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_STAGE_72");
        else if (FileSaveLoad.LoadStage() >= 48)
            UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_STAGE_48");
        else if (FileSaveLoad.LoadStage() >= 24)
            UtilManager.instance.gpgsMgr.SetAchieveUnlock("ACHIEVEMENT_ID_STAGE_24");

        //--------Rate Pop-Up

        if (tilemapTestLoad.nowStage == "scStage1-10" && PlayerPrefs.GetInt("RatePopUp",0) == 0 )
        {
            // RatePopUp is set to a nonzero value, so this panel shows only on the first clear of
            // scStage1-10.
            GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Rate").gameObject.SetActive(true);
            PlayerPrefs.SetInt("RatePopUp", 99);
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (GameMgr.nSoul > 0)
        {
            if (coll.gameObject.tag == "PLAYER")
            {
                if (SoundManager.OnFX == true)
                {
                    soundMgr.FX.PlayOneShot(soundMgr.fxSound[4]);
                }
                // Turning off playerState and making the body kinematic hands the player to the
                // tween, so physics no longer moves it during the 1 second slide to the exit.
                coll.gameObject.GetComponent<PlayerCtrl>().playerState = false;
                clearChk = true;
                HOTween.To(player.transform, 1f, new TweenParms().Prop("position", transform.position).Ease(EaseType.Linear));
                player.GetComponent<Rigidbody2D>().isKinematic = true;
            }
        }
        else if (GameMgr.nSoul == 0 && coll.gameObject.tag == "PLAYER")
        {
            // With no souls the exit does not clear; it only flashes the Missed label.
            StartCoroutine(MissedFade());
        }


    }
    void StopReplayRecording()
    {
        Everyplay.StopRecording();
    }

    /// <summary>
    /// The 1 second wait lets the fade-in finish before the fade-out starts.
    /// </summary>
    IEnumerator MissedFade()
    {
        HOTween.To(missed, 1f, new TweenParms().Prop("alpha", 1f));
        yield return new WaitForSeconds(1f);
        HOTween.To(missed, 1f, new TweenParms().Prop("alpha", 0f));
    }
}
