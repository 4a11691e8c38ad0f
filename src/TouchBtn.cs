/*
 * Turns keyboard, mouse and up to two touches into game actions, chosen by the loaded scene name.
 * In play scenes, Start finds the Player and shows one control-mode panel based on the CONTROLMODE
 * pref. Update then raycasts from this object's camera to trigger left or right jumps, the pause
 * button, or stage selection. In the select scene, a press records firstPos and a drag past 5
 * pixels sets dragChk so the release does not pick a stage. A release more than 100 pixels away
 * changes the chapter.
 */
using UnityEngine;

public class TouchBtn : MonoBehaviour 
{
	/// <summary>
	/// Found only in play scenes, meaning neither scSelect nor scMain.
	/// </summary>
	PlayerCtrl pCtrl;
	GUIMgr guiMgr;

	/// <summary>
	/// firstPos is where the current gesture was pressed; a release compares against it to detect a
	/// swipe.
	/// </summary>
	Vector2 firstPos;
	Vector2 nowPos;

	GameMgr gameMgr;


	/// <summary>
	/// pauseChk is set when the pause button is hit and blocks a second pause; this class only ever
	/// sets it.
	/// </summary>
	public bool pauseChk;
	public bool dragChk;
	/// <summary>
	/// charChk is written by AcSelect; while it is true, select-scene swipes neither set dragChk
	/// nor change the chapter.
	/// </summary>
	public bool charChk;

	// Use this for initialization
	void Start () 
	{
		if(Application.loadedLevelName.Equals("scMain"))
		{
			guiMgr = GameObject.Find("GUIManager").GetComponent<GUIMgr>();
		}

		if(Application.loadedLevelName.Equals("scSelect"))
		{
			gameMgr = GameObject.Find("GameMgr").GetComponent<GameMgr>();
		}

		//씬 구분해야함
		if(!Application.loadedLevelName.Equals("scSelect") && !Application.loadedLevelName.Equals("scMain"))
		{
			pCtrl = GameObject.Find("Player").GetComponent<PlayerCtrl>();
		
			GameObject moveMode = GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").FindChild("Panel").gameObject;
			
			// GetInt returns 0 when the pref is absent; a value outside 0–2 leaves all three
			// panels as they are.
			switch(PlayerPrefs.GetInt("CONTROLMODE")) {
				
			case 0:
				moveMode.transform.FindChild("Control_ModeBase").gameObject.SetActive(true);
				moveMode.transform.FindChild("Control_Mode1").gameObject.SetActive(false);
				moveMode.transform.FindChild("Control_Mode2").gameObject.SetActive(false);
				break;
				
			case 1:
				moveMode.transform.FindChild("Control_ModeBase").gameObject.SetActive(false);
				moveMode.transform.FindChild("Control_Mode1").gameObject.SetActive(true);
				moveMode.transform.FindChild("Control_Mode2").gameObject.SetActive(false);
				break;
				
			case 2:
				moveMode.transform.FindChild("Control_ModeBase").gameObject.SetActive(false);
				moveMode.transform.FindChild("Control_Mode1").gameObject.SetActive(false);
				moveMode.transform.FindChild("Control_Mode2").gameObject.SetActive(true);
				break;
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		SelectStage();
	
	}

	/// <summary>
	/// Handles all input each frame: arrow keys first, then the mouse only when no touch is down,
	/// then the first two touches.
	/// </summary>
	void SelectStage()
	{

		//키보드 조작
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			pCtrl.PlayerJump(-1);
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			pCtrl.PlayerJump(1);
		}
		
		
		if(Input.touchCount < 1)
		{
			if(Input.GetMouseButtonDown(0))
			{
				Vector2 pos = Input.mousePosition;
				Vector3 pos3 = new Vector3(pos.x, pos.y, 0.0f);
				// camera is this object's Camera component, so the script has to sit on the camera
				// that sees the buttons.
				Ray ray = camera.ScreenPointToRay(pos3);
				
				firstPos = pos;
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					
					if(hit.collider.gameObject.name == "LeftBtn")
					{
						pCtrl.PlayerJump(-1);
					}
					
					if(hit.collider.gameObject.name == "RightBtn")
					{
						pCtrl.PlayerJump(1);
					}
					
				}
				
				//gui
				else if(Application.loadedLevelName.Equals("scMain")&&
				        GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("Ac_Btn").gameObject.activeSelf &&
				        !GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.activeSelf)
				{
					// Runs only when the ray hit nothing, the scene is scMain, the Ac_Btn child is
					// active and AC_Pause is inactive.
					guiMgr.OnGameStart();
				}
			}
			
			
			else if(Input.GetMouseButton(0))
			{
				
				// While the button is held, this only marks dragChk once the pointer has moved
				// more than 5 pixels horizontally.
				MouseDragState();
			}
			else if(Input.GetMouseButtonUp(0))
			{
				Vector2 pos = Input.mousePosition;
				Vector3 pos3 = new Vector3(pos.x, pos.y, 0.0f);
				Ray ray = camera.ScreenPointToRay(pos3);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					
					// A drag during this gesture cancels stage selection; dragChk is cleared only
					// further down, after this check.
					if(!dragChk && hit.collider.gameObject.tag == "SELECTLEVEL")
					{
						Debug.Log ("여기 들어오냥(마우스)");
						bool chk = false;
						int stageNum = 0;
						
						string goName = hit.collider.gameObject.name;
						
						// Linear search by name. With no match, stageNum ends at the last index
						// and chk stays false. Example: names A, B, C and goName B give stageNum 1
						// with chk true.
						for(int i = 0; i < GameMgr.stage.Length; i++ )
						{
							stageNum = i;
							if(GameMgr.stage[i].Equals(goName))
							{
								chk = true;
								break;
							}
						}
						
						// The index is saved before the unlock test, even when chk is false.
						FileSaveLoad.NowSaveStage(stageNum);
						
						
						
						Debug.Log("나우 = " + FileSaveLoad.NowLoadStage() + "  세이브 = "+ FileSaveLoad.LoadStage());
						
						// Loads only when the chosen index does not exceed the progress returned
						// by LoadStage and the name matched a stage.
						if( FileSaveLoad.NowLoadStage() <= FileSaveLoad.LoadStage() && chk)
						{
							tilemapTestLoad.nowStage = goName;
							GameMgr.Fade(1.0f, goName);
						}
						// Time scale is reset to 1 on every stage tap, whether or not the stage
						// loads.
						Time.timeScale = 1;
						
					}
					
					if(hit.collider.gameObject.name == "PauseBtn" && !pauseChk)
					{
						
						// Pausing freezes time, swaps the screen and button overlays for the pause
						// overlay, and turns on blur for the main camera.
						pauseChk = true;
						GameMgr.isBackKeyPressed = true;
						Time.timeScale = 0.0f;
						GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Screen").gameObject.SetActive(false);
						GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(false);
						GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(true);
						
						GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurEffect>().enabled = true;
					}
				}
				
				
				// A release more than 100 pixels left of the press advances the chapter, and one
				// more than 100 pixels right goes back, kept within chapters 1–5. Example: press
				// at x=400 and release at x=250 gives 150, so OnNextChapter runs if chapter is
				// below 5.
				if(Application.loadedLevelName.Equals("scSelect"))
				{
					
					if(!charChk)
					{
						//오른쪽으로
						if(firstPos.x - pos.x > 100)
						{
							Debug.Log ("몇번 마우스");
							if(gameMgr.chapter < 5)
							{
								gameMgr.OnNextChapter();
							}
						}
						else if(firstPos.x - pos.x < -100)
						{
							Debug.Log ("몇번 마우스");
							if(gameMgr.chapter > 1)
							{
								gameMgr.OnLastChapter();
							}
						}
					}
					
					//드래그 해제
					dragChk = false;
				}
			}
		}
		
		
		// Touches 0 and 1 go through the same handler and share firstPos and dragChk.
		if(Input.touchCount > 0)
		{
			TouchCtrl(0);
		}
		
		if(Input.touchCount > 1)
		{
			TouchCtrl(1);
		}

	}

	/// <summary>
	/// Acts only in scSelect while charChk is false.
	/// </summary>
	void MouseDragState()
	{

		if(Application.loadedLevelName.Equals("scSelect"))
		{
			if(!charChk)
			{
				//드래그
				Vector2 pos = Input.mousePosition;
				if(firstPos.x - pos.x < -5)
				{
					Debug.Log("왼쪽으로 드래그");
					dragChk = true;
				}
				else if(firstPos.x - pos.x > 5)
				{
					Debug.Log("오른쪽으로 드래그");
					dragChk = true;
				}
			}
		}
	}


	/// <summary>
	/// On a raycast hit, jumps fire on Began and stage or pause actions on Ended. A miss in scMain
	/// may start the game. After that, and regardless of the hit, scSelect tracks the swipe from
	/// Began to Ended.
	/// </summary>
	void TouchCtrl(int touchNum)
	{
		//플레이어 이동
		Vector2 pos = Input.GetTouch(touchNum).position;
		
		Vector3 pos3 = new Vector3(pos.x, pos.y, 0);
		
		Ray ray = camera.ScreenPointToRay(pos3);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			if(Input.GetTouch(touchNum).phase == TouchPhase.Began)
			{
				if(hit.collider.gameObject.name == "LeftBtn")
				{
					pCtrl.PlayerJump(-1);
				}
				
				if(hit.collider.gameObject.name == "RightBtn")
				{
					pCtrl.PlayerJump(1);
				}
			}
			//땟을때
			else if(Input.GetTouch(touchNum).phase == TouchPhase.Ended)
			{
				// This runs before the swipe block below clears dragChk, so a dragged release
				// never selects a stage.
				if(!dragChk)
				{
					Debug.Log ("여기 들어오냥");
					if(hit.collider.gameObject.tag == "SELECTLEVEL")
					{
						bool chk = false;
						int stageNum = 0;
						
						string goName = hit.collider.gameObject.name;
						
						for(int i = 0; i < GameMgr.stage.Length; i++ )
						{
							stageNum = i;
							if(GameMgr.stage[i].Equals(goName))
							{
								chk = true;
								break;
							}
						}
						
						FileSaveLoad.NowSaveStage(stageNum);
						
						
						
						Debug.Log("나우 = " + FileSaveLoad.NowLoadStage() + "  세이브 = "+ FileSaveLoad.LoadStage());
						
						if( FileSaveLoad.NowLoadStage() <= FileSaveLoad.LoadStage() && chk)
						{
							tilemapTestLoad.nowStage = goName;

							GameMgr.Fade(1.0f, goName);
						}
						Time.timeScale = 1;
						
					}
				}
			
				if(hit.collider.gameObject.name == "PauseBtn" && !pauseChk)
				{
					pauseChk = true;
					GameMgr.isBackKeyPressed = true;
					Time.timeScale = 0.0f;
					GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Screen").gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Btn").gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.SetActive(true);
					
					GameObject.FindGameObjectWithTag("MainCamera").GetComponent<BlurEffect>().enabled = true;
				}
			}
		}
		else if(Application.loadedLevelName.Equals("scMain"))
		{
				// Starts the game only on a Began touch that hit nothing, matching the mouse-down
				// rule.
				if(Input.GetTouch(touchNum).phase == TouchPhase.Began&&
				   GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("Ac_Btn").gameObject.activeSelf &&
				   !GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Pause").gameObject.activeSelf)
				{
					guiMgr.OnGameStart();
				}
		}
		
		//스테이지 넘어가기
		if(Application.loadedLevelName.Equals("scSelect"))
		{

			//맨처음만
			if(Input.GetTouch(touchNum).phase == TouchPhase.Began)
			{
				// Every Began overwrites firstPos, so if both touches begin in one frame, touch
				// 1's start is the one kept.
				firstPos = Input.GetTouch(touchNum).position;
				Debug.Log(firstPos);
			}
			
			else if(Input.GetTouch(touchNum).phase == TouchPhase.Moved ||
			        Input.GetTouch(touchNum).phase == TouchPhase.Stationary)
			{
				if(!charChk)
				{
					//드래그
					if(firstPos.x - pos.x < -5)
					{
						Debug.Log("왼쪽으로 드래그");
						dragChk = true;
					}
					else if(firstPos.x - pos.x > 5)
					{
						Debug.Log("오른쪽으로 드래그");
						dragChk = true;
					}
				}
				
			}
			
			
			else if(Input.GetTouch(touchNum).phase == TouchPhase.Ended)
			{
				//우측으로 넘어가기
				if(!charChk)
				{
					// Uses the same 100-pixel chapter swipe rule as the mouse release path.
					if(firstPos.x - pos.x > 100)
					{
						if(gameMgr.chapter < 5)
						{
							gameMgr.OnNextChapter();
						}
					}
					
					else if(firstPos.x - pos.x < -100)
					{
						if(gameMgr.chapter > 1)
						{
							gameMgr.OnLastChapter();
						}
					}
				}
				
				//드래그 해제
				dragChk = false;
				Debug.Log("터치 뗌!!");
			}
		}
	}
}
