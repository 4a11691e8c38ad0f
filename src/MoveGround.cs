using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MoveGround : MonoBehaviour {

	PlayerCtrl playerTr;

	[HideInInspector]
	public bool pGroundChk;
	public float moveSpeed = 1;

	public bool upDownChk;
	public bool leftRightChk;
	public bool returnChk;
	public bool trapChk;
	public bool playerMoveStart;
	bool trap;

	void Start () {
		playerTr = GameObject.FindGameObjectWithTag ("PLAYER").GetComponent<PlayerCtrl> ();
		if (playerTr.playerState && !trapChk && !playerMoveStart) {
			if (leftRightChk) {
				transform.rigidbody2D.velocity = Vector2.right * moveSpeed;
			} 
			if(upDownChk) {
				transform.rigidbody2D.velocity = Vector2.up * moveSpeed;
			}
		}
	}
	
	void Update () {
		if(playerTr.playerState){
			if(!playerTr.moveGround){
				pGroundChk = false;
			}

			if(playerMoveStart){
				if(playerTr.firstJump){
					if(leftRightChk){
						transform.rigidbody2D.velocity = Vector2.right * moveSpeed;
					}
					if(upDownChk){
						transform.rigidbody2D.velocity = Vector2.up * moveSpeed;
					}
					playerMoveStart = false;
				}
			}

			if(trap){
				if(leftRightChk){
					transform.rigidbody2D.velocity = Vector2.right * moveSpeed;
				}
				if(upDownChk){
					transform.rigidbody2D.velocity = Vector2.up * moveSpeed;
				}
				trap = false;
			}
		}
	}

	IEnumerator TrapGround(){
		yield return new WaitForSeconds (0.3f);
		trap = true;
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (playerTr != null) {
			if (coll.gameObject.tag == "PLAYER") {
				if(playerTr.transform.position.y > transform.position.y){
					StartCoroutine("TrapGround");
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (returnChk) {
			if (coll.gameObject.name == "Wall" && coll.transform.IsChildOf(transform.parent)) {
				moveSpeed *= -1;
				if (playerTr != null) {
					if (leftRightChk) {
						transform.rigidbody2D.velocity = Vector2.right * moveSpeed;
						if (pGroundChk) {
							playerTr.rigidbody2D.velocity = transform.rigidbody2D.velocity;
						}
					} 
					if (upDownChk) {
						transform.rigidbody2D.velocity = Vector2.up * moveSpeed;
						if (pGroundChk) {
							playerTr.rigidbody2D.velocity = transform.rigidbody2D.velocity;
						}
					}
				}
			}
		} else {
			if (coll.gameObject.name == "Wall" && coll.transform.IsChildOf(transform.parent)) {
				upDownChk = false;
				leftRightChk = false;
				rigidbody2D.velocity = Vector2.zero;
			}		
		}

	}
}
