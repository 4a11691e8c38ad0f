/*
 * Button handlers for the pause, death, clear, tutorial, rate and ad panels on the touch camera.
 * Most of them stop recording and reset time scale to 1, then fade through GameMgr.Fade to the
 * current level, the selection scene or the next stage. Others only switch which child panel of
 * the touch camera is active.
 */
using UnityEngine;

public class StatusUI : MonoBehaviour {		//플레이어가 죽었을때 일어나는 버튼액션 게임재시작, 게임선택창

	delegate void RateScreenQuitAction();
	private static RateScreenQuitAction OnRateScreenQuit;
	private bool tutorialChk;
	private bool tutorial; 
	public static int ttCount;

	public static bool isToRateScreen = false;

	private void OnRestartGame () 
	{
		Everyplay.StopRecording();
		if(Application.loadedLevelName.Equals("scPlay")){
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(false);
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause2").gameObject.SetActive(false);
		}
		// Time scale goes back to 1 before the fade so the reloaded scene does not stay paused.
		Time.timeScale = 1;
		GameMgr.Fade(1,Application.loadedLevelName);
	}

	private void OnSelectGame ()
	{
		Everyplay.StopRecording();
		if(Application.loadedLevelName.Equals("scPlay")){
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(false);
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause2").gameObject.SetActive(false);
		}
		Time.timeScale = 1;
		GameMgr.Fade(1,"scSelect");
	}	
	
	private void OnResumeGame () 
	{		//pause창 상태에서 resume 했을때 작동
		TouchBtn tb = GameObject.FindGameObjectWithTag("TOUCHCAMERA").GetComponent<TouchBtn>();
		if(tb.pauseChk){
			tb.pauseChk= false;
			GameMgr.isBackKeyPressed = false;
			Time.timeScale = 1;
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(false);
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Screen").gameObject.SetActive(true);
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurEffect>().enabled = false;
			
			// If the player was destroyed while paused, the level is reloaded rather than resumed.
			if(GameObject.FindGameObjectWithTag("PLAYER") == null){
				GameMgr.Fade(1,Application.loadedLevelName);
			}
		}
	}

	void OnQuitGame(){
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(false);
		// Swaps the pause panel for the quit-confirm panel; OnNotQuitGame swaps them back.
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause2").gameObject.SetActive(true);
	}

	void OnNotQuitGame(){	
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause2").gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(true);
	}

	void OnSureQuitGame(){
		Application.Quit();
	}
	
	
	private void OnNextGame(){				//stage클리어창에서 next버튼 클릭시
		// The last stage returns to selection instead of advancing.
		if (tilemapTestLoad.nowStage == "scStage5-24") {
			GameMgr.Fade(1,"scSelect");
		} else {
			Time.timeScale = 1;
			// Saves the next index and reads it back. For example, finishing index 23 saves 24,
			// which is a multiple listed below, so the selected chapter goes up by one.
			FileSaveLoad.NowSaveStage(FileSaveLoad.NowLoadStage()+1);
			if(FileSaveLoad.NowLoadStage() == 24 || FileSaveLoad.NowLoadStage() == 48
			   || FileSaveLoad.NowLoadStage() == 72 || FileSaveLoad.NowLoadStage() == 96 ){
				PlayerPrefs.SetInt("SELECTCHAPTER",PlayerPrefs.GetInt("SELECTCHAPTER")+1);
			}
			// GameMgr.stage is indexed by the saved number, so both the current stage name and the
			// fade target use it.
			tilemapTestLoad.nowStage = GameMgr.stage[FileSaveLoad.NowLoadStage()];
			GameMgr.Fade(1,GameMgr.stage[FileSaveLoad.NowLoadStage()]);
			transform.parent.GetComponent<StageClear>().SetCloseColl();
		}
	}

	private void OnShowReplay () {		//show 버튼 눌렀을때 동작
		Everyplay.SetMetadata("gamename", "NOT ALONE_"+tilemapTestLoad.nowStage);
		Everyplay.ShowSharingModal();

		//gpgs 공유 횟수 업적
		UtilManager.instance.gpgsMgr.SetIncrementAchievementUnlock("ACHIEVEMENT_ID_SHARE",1,10);
		
	}
	private void OnSharePost () {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https://www.facebook.com/Notalonegame/");
	}
	
	void OnTutoBtn(){
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Tutorial").gameObject.SetActive(false);
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Screen").gameObject.SetActive(true);
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(true);
		Time.timeScale = 1;
	}

	void OnReplayBtn () {
		// Recording starts only when none is running, so pressing the button again does not
		// restart it.
		if (!Everyplay.IsRecording()) {
			Everyplay.StartRecording();
		}
	}

	void OnAdsLifeBtn(){
		GameObject touchCam = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
		touchCam.transform.FindChild("AC_Screen").gameObject.SetActive(false);
		touchCam.transform.FindChild("AC_Pause").gameObject.SetActive(true);
		// Setting pauseChk lets OnResumeGame restore the play panels once the ad is done.
		touchCam.GetComponent<TouchBtn>().pauseChk = true;

		UtilManager.instance.gaMgr.gav4.LogEvent("ShowAds","Play",tilemapTestLoad.nowStage,1);
		AdsMgr.Instance.ShowUnityAdsStart();
	}

	void OnLifeExitBtn(){
		GameMgr.Fade(1,"scSelect");
	}

	void OnRateYes(){
		//평점 남기러 가기
		Application.OpenURL("market://details?id=com.example.notalone");
	}

	void OnRateNo(){
		// Only hides the rate panel; nothing is saved.
		GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Rate").gameObject.SetActive(false);
	}

	public void SetTestVungle(){
		VungleMgr.Instance.ShowVideoVungle ();
	}
}
