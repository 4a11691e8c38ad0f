/*
 * Plays a chapter cut scene only the first time the opening stage of chapters 1 to 5 loads, then
 * closes it after three seconds or on skip. Start maps the stage name to a chapter index.
 * SetCutScene checks a PlayerPrefs flag, shows the scene, hides the action buttons and sets
 * bStartChk so that Update counts time. Closing fades out, deactivates this object, then fades
 * back in. Stage 1-1 then shows the tutorial panel, and other stages show the buttons again.
 */
using UnityEngine;
using System.Collections;

public class AcCutScene : MonoBehaviour 
{
	public GameObject[] objChapter;
	public GameObject objFadePanel;
	public BoxCollider objSkipBtn;

	float fTime;
	bool bStartChk;
	float fWaitTime = 3.0f;

	// Use this for initialization
	void Start () 
	{
		if(tilemapTestLoad.nowStage.Equals("scStage1-1"))
		{
			SetCutScene(0);
		}
		else if(tilemapTestLoad.nowStage.Equals("scStage2-1"))
		{
			SetCutScene(1);
		}
		else if(tilemapTestLoad.nowStage.Equals("scStage3-1"))
		{
			SetCutScene(2);
		}
		else if(tilemapTestLoad.nowStage.Equals("scStage4-1"))
		{
			SetCutScene(3);
		}
		else if(tilemapTestLoad.nowStage.Equals("scStage5-1"))
		{
			SetCutScene(4);
		}
		
		fTime = 0;

	}


	// Update is called once per frame
	void Update () 
	{
		if(bStartChk)
		{
			fTime += Time.deltaTime;

			if(fTime >= fWaitTime)
			{
				bStartChk = false;
				fTime = 0;
				// Disabling the skip collider keeps a skip tap from starting a second close.
				objSkipBtn.enabled = false;

				StartCoroutine("CloseCutScene");

			}
		}
	}

	IEnumerator CloseCutScene()
	{
		GameMgr.Fade(1.0f, string.Empty);
		yield return new WaitForSeconds(1.0f);
		
		SetCutSceneOff();
		GameMgr.Fade(0.0f, string.Empty);
	}


	void SetCutScene(int chapterNum)
	{
		// The key is 1-based, so chapter index 2 reads CUTSCENE3. The flag is set before the scene
		// shows, so it never replays.
		if(PlayerPrefs.GetInt (string.Format ( "CUTSCENE{0}", (chapterNum + 1) ), 0) == 0)
		{
			PlayerPrefs.SetInt(string.Format ( "CUTSCENE{0}", (chapterNum + 1) ), 1);

			objChapter[chapterNum].SetActive(true);
			objFadePanel.SetActive(true);
			objSkipBtn.transform.parent.gameObject.SetActive(true);
			objSkipBtn.enabled = true;

			bStartChk = true;

			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(false);

		}
	}

	void SetCutSceneOff()
	{
		//시나리오 패널 비활성화
		gameObject.SetActive(false);

		//튜토리얼이면 튜토리얼 패널 활성화
		if(tilemapTestLoad.nowStage.Equals("scStage1-1"))
		{
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Tutorial").gameObject.SetActive(true);
		}
		//튜토리얼이 아니면 버튼들 활성화
		else
		{
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(true);
		}

	}
	//넘어가기
	public void OnClick_Skip()
	{
		bStartChk = false;
		fTime = 0;
		objSkipBtn.enabled = false;
		
		StartCoroutine("CloseCutScene");
	}
}
