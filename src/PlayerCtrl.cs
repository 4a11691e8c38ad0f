/*
 * Controls the player character. Jump calls set velocity and facing, and each frame a linecast
 * between two points decides grounded or moving-ground for the animator. Collision and trigger
 * callbacks handle water, deadly layers and riding moving platforms, while PlayerCount's countdown
 * drives drowning. playerState is the alive flag that MoveGround and SpikeBar also read; PlayerDie
 * destroys the player, updates counters, ads, achievements and analytics, then reloads the level
 * unless the ad panel opened.
 */
using UnityEngine;
using System.Collections;

public class PlayerCtrl : MonoBehaviour {			//플레이어의 조작,물리적인 현상,데미지 조절

	Rigidbody2D rbody;
	Transform tr;
	Vector3 test;
	Animator _ani;

	public Transform gStartLine;
	public Transform gEndLine;

	public bool grounded;
	public bool moveGround;

	public Transform dieEffect;
	public Transform oneEffect;

	/// <summary>
	/// Stays true until the first jump, so the scene-name fade and firstJump are triggered once.
	/// </summary>
	bool sceneChk = true;

	public bool sceneName;
	public bool waterChk;
	/// <summary>
	/// MoveGround reads this to start platforms flagged playerMoveStart.
	/// </summary>
	public bool firstJump;

	public float fTemp;

	PlayerCount pCount;

	RaycastHit2D hit;

	public float moveScale=1;
	public float jumpScale=3;

	enum DIETYPE
	{
		SPIKE = 1,
		WATER = 2,
		MAGMA = 3
	} 

	public bool playerState = true;
	// Use this for initialization
	void Start () {
		pCount = transform.FindChild ("pCount").GetComponent<PlayerCount> ();
		rbody = GetComponent<Rigidbody2D>();
		tr = GetComponent<Transform> ();
		_ani = GetComponent<Animator> ();
		playerState = true;
		if (UtilManager.instance.everyPlayMgr.recodingChk) {
			Everyplay.StartRecording();
		}
	}

	void Update () {
		if (playerState) {
			RayCasting();
		}
		// Alpha is read before being lowered by deltaTime/1.5 per frame, so a label starting at
		// alpha 1 reaches 0.1 after about 1.35 seconds and is destroyed.
		if (sceneName) {
			fTemp = GameObject.Find ("SceneName").GetComponent<tk2dTextMesh> ().color.a;
			GameObject.Find ("SceneName").GetComponent<tk2dTextMesh> ().color = new Color (0, 0, 0, fTemp - Time.deltaTime/1.5f);
			if(fTemp <= 0.1){
				sceneName = false;
				Destroy(GameObject.Find ("SceneName"));
			}
		}

		// At count -1 control stops and the die animation plays; at -4 PlayerDie runs, with
		// RayCasting no longer called.
		if(pCount.count<0){
			playerState = false;
			_ani.SetBool("Is Fly",false);
			_ani.SetBool("Is Idle",false);
			_ani.SetBool("Is Die",true);
			if(pCount.count < -3){
				PlayerDie(DIETYPE.WATER);
			}
		}
	}

	void RayCasting(){
		Debug.DrawLine (gStartLine.position, gEndLine.position, Color.red);
		// Shifting 1 by the layer index builds a mask that hits only that one layer.
		grounded = Physics2D.Linecast (gStartLine.position, gEndLine.position, 1 << LayerMask.NameToLayer("GROUND"));
		moveGround = Physics2D.Linecast (gStartLine.position, gEndLine.position, 1 << LayerMask.NameToLayer("MOVEGROUND"));
		if (grounded || moveGround) {
			_ani.SetBool("Is Fly",false);
			_ani.SetBool("Is Idle",true);
		}
		else {
			_ani.SetBool("Is Fly",true);
			_ani.SetBool("Is Idle",false);
		}
	}
	void OnCollisionEnter2D(Collision2D coll) {
		if(playerState){
			if(coll.collider.gameObject.layer == LayerMask.NameToLayer("DIE")){
				playerState = false;
				Instantiate(dieEffect, this.transform.position,Quaternion.identity);
				// Deaths from objects named Ball or magmacol count as magma, and any other
				// DIE-layer object counts as spike.
				if(coll.collider.gameObject.name.Equals("Ball") || coll.collider.gameObject.name.Equals("magmacol")){
					PlayerDie(DIETYPE.MAGMA);
				} else{
					PlayerDie(DIETYPE.SPIKE);
				}
			}

			if (coll.gameObject.tag == "MOVEGROUND" && moveGround) {
				coll.gameObject.GetComponent<MoveGround>().pGroundChk = true;
				// The player takes the platform's velocity on contact, so it moves with it from
				// the first frame.
				rigidbody2D.velocity = coll.gameObject.rigidbody2D.velocity;
			}
		}
	}

	void OnCollisionStay2D(Collision2D coll) {
		if(playerState){
			if (coll.gameObject.tag == "MOVEGROUND" && moveGround) {
				// Refreshed every physics step while touching, because MoveGround clears the flag
				// whenever the linecast misses.
				coll.gameObject.GetComponent<MoveGround>().pGroundChk = true;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if(playerState){
			if(coll.gameObject.name == "WATER"){
				waterChk = true;

				coll.gameObject.GetComponent<WaterCtrl>().waterCheck = true;
				// Exit restores the fixed values 4 and 0, not whatever was set before entering.
				rigidbody2D.gravityScale = 6;
				rigidbody2D.drag = 5;

			}

			if(coll.gameObject.layer == LayerMask.NameToLayer("DIE")){
				Debug.Log(coll.name);
				playerState = false;
				
				Instantiate(dieEffect, this.transform.position,Quaternion.identity);
				if(coll.gameObject.name.Equals("Ball") || coll.gameObject.name.Equals("magmacol")){
					PlayerDie(DIETYPE.MAGMA);
				} else{
					PlayerDie(DIETYPE.SPIKE);
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D coll) {
		if(playerState){
			if(coll.gameObject.name == "WATER"){
				waterChk = false;
				coll.gameObject.GetComponent<WaterCtrl>().waterCheck = false;
				rigidbody2D.gravityScale = 4;
				rigidbody2D.drag = 0;
				
			} 
		}
	}

	/// <summary>
	/// State 1 moves right and sets x scale to -1; state -1 moves left with scale one. Other values
	/// only do the first-jump bookkeeping. In water the horizontal speed doubles, for example
	/// moveScale 1 gives 2.
	/// </summary>
	public void PlayerJump(int state){			//왼쪽오른쪽으로 jump
		if(playerState){
			// Stopping the running burst first keeps two effect bursts from overlapping.
			StopCoroutine("OneEffect");
			if(sceneChk){
				sceneName = true;
				firstJump = true;
				sceneChk = false;
			}

			if(state == 1){
				if(waterChk){
					rbody.velocity = new Vector2(state*moveScale*2, jumpScale);
				} else{
					rbody.velocity = new Vector2(state*moveScale,jumpScale);
				}
				tr.localScale = new Vector3(-1f, 1f, 1f);
				// The child is flipped along with the parent, so the counter text is not shown
				// mirrored.
				transform.FindChild ("pCount").transform.localScale = new Vector3(-1f, 1f, 1f);
				_ani.SetBool("Is Fly",true);
				_ani.SetBool("Is Idle",false);
				// Restarts the current animation state from its beginning on every jump.
				_ani.ForceStateNormalizedTime(0f);
				if(!waterChk){
					StartCoroutine("OneEffect");
				}
			}
			
			if(state == -1 ){
				if(waterChk){
					rbody.velocity = new Vector2(state*moveScale*2, jumpScale);
				} else{
					rbody.velocity = new Vector2(state*moveScale, jumpScale);
				}
				tr.localScale = Vector3.one;
				transform.FindChild ("pCount").transform.localScale = Vector3.one;
				_ani.SetBool("Is Fly",true);
				_ani.SetBool("Is Idle",false);
				_ani.ForceStateNormalizedTime(0f);
				if(!waterChk){
					StartCoroutine("OneEffect");
				}
			}
		}
	}

	void PlayerDie(DIETYPE dieType){				//플레이어가 죽었을때 실행함수

		playerState = false;
		// Destroy takes effect at the end of the frame, so the rest of this method still runs.
		Destroy(this.gameObject);
		
		// GetInt gives 0 for a missing key, so the first death stores 1.
		PlayerPrefs.SetInt("DieCount",PlayerPrefs.GetInt("DieCount")+1);

		Everyplay.StopRecording();

		UtilManager.instance.admobMgr.SetAdmobPopupCnt(UtilManager.instance.admobMgr.GetAdmobPopupCnt() + 1);
		
		// The counter resets after passing 6, so every seventh death opens the ad panel.
		if(UtilManager.instance.admobMgr.GetAdmobPopupCnt() > 6){
			GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Network").gameObject.SetActive(true);
			UtilManager.instance.admobMgr.ShowAdmobPopUp(true);
			UtilManager.instance.admobMgr.SetAdmobPopupCnt(0);
		}

		//gpgs 죽은 횟수별 업적
		if(dieType.Equals(DIETYPE.SPIKE)){
			UtilManager.instance.gpgsMgr.SetIncrementAchievementUnlock("ACHIEVEMENT_ID_DISPLEASURE",1,1000);
			//스파이크에 닿아서 죽었을때
			//게임어낼리틱스
			UtilManager.instance.gaMgr.gav4.LogEvent("DIE",tilemapTestLoad.nowStage,"Spike",1);
		}
		else if(dieType.Equals(DIETYPE.WATER)){
			UtilManager.instance.gpgsMgr.SetIncrementAchievementUnlock("ACHIEVEMENT_ID_HYDROPHOBIA",1,100);
			//물에 빠져서 죽었을때
			//게임어낼리틱스
			UtilManager.instance.gaMgr.gav4.LogEvent("DIE",tilemapTestLoad.nowStage,"Water",1);
		}
		else if(dieType.Equals(DIETYPE.MAGMA)){
			UtilManager.instance.gpgsMgr.SetIncrementAchievementUnlock("ACHIEVEMENT_ID_PYROPHOBIA",1,100);
			//게임어낼리틱스
			//불꽃에 닿아서 죽었을때
			UtilManager.instance.gaMgr.gav4.LogEvent("DIE",tilemapTestLoad.nowStage,"Magma",1);
		}

		//gpgs soul을 3개이상 획득한 상태에서 죽을시 업적달성
		if(GameMgr.nSoul > 2){
			UtilManager.instance.gpgsMgr.SetIncrementAchievementUnlock("ACHIEVEMENT_ID_FAITHFULNESS",1,100);
		}

		// When the ad panel is active, the level is not reloaded here.
		if(!GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Network").gameObject.activeSelf){
			GameMgr.Fade(1, Application.loadedLevelName);
		}
	}

	/// <summary>
	/// Spawns five effects 0.1 seconds apart, each 0.5 above the player's position at that moment.
	/// </summary>
	IEnumerator OneEffect(){
		Instantiate(oneEffect, new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		Instantiate(oneEffect, new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		Instantiate(oneEffect, new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		Instantiate(oneEffect, new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
		Instantiate(oneEffect, new Vector3(this.transform.position.x, this.transform.position.y+0.5f, this.transform.position.z), Quaternion.identity);
		yield return new WaitForSeconds(0.1f);
	}
}
