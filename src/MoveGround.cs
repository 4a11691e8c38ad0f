/*
 * Moves a platform along one axis by setting its Rigidbody2D velocity. Movement starts at scene
 * start, at the player's first jump when playerMoveStart is set, or 0.3 seconds after the player
 * lands on top, through the trap flag that the next Update consumes. A Wall child of the same
 * parent either reverses moveSpeed (returnChk) or stops the platform. PlayerCtrl sets pGroundChk
 * while the player rides, and Update clears it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MoveGround : MonoBehaviour {

	PlayerCtrl pCtrl;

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
		pCtrl = GameObject.FindGameObjectWithTag ("PLAYER").GetComponent<PlayerCtrl> ();
		// If both axis flags are set, the vertical assignment comes last and wins.
		if (pCtrl.playerState && !trapChk && !playerMoveStart) {
			if (leftRightChk) {
				transform.rigidbody2D.velocity = Vector2.right * moveSpeed;
			} 
			if(upDownChk) {
				transform.rigidbody2D.velocity = Vector2.up * moveSpeed;
			}
		}
	}
	
	void Update () {
		if(pCtrl.playerState){
			if(!pCtrl.moveGround){
				pGroundChk = false;
			}

			if(playerMoveStart){
				if(pCtrl.firstJump){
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
		if (pCtrl != null) {
			if (coll.gameObject.tag == "PLAYER") {
				// Only a landing from above counts, whether or not trapChk is set; on a moving
				// platform it just reassigns the same velocity.
				if(pCtrl.transform.position.y > transform.position.y){
					StartCoroutine("TrapGround");
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (returnChk) {
			if (coll.gameObject.name == "Wall" && coll.transform.IsChildOf(transform.parent)) {
				// The sign stays flipped, so moveSpeed 1 becomes -1 and every later assignment
				// goes the reversed way.
				moveSpeed *= -1;
				if (pCtrl != null) {
					if (leftRightChk) {
						transform.rigidbody2D.velocity = Vector2.right * moveSpeed;
						if (pGroundChk) {
							pCtrl.rigidbody2D.velocity = transform.rigidbody2D.velocity;
						}
					} 
					if (upDownChk) {
						transform.rigidbody2D.velocity = Vector2.up * moveSpeed;
						if (pGroundChk) {
							pCtrl.rigidbody2D.velocity = transform.rigidbody2D.velocity;
						}
					}
				}
			}
		} else {
			if (coll.gameObject.name == "Wall" && coll.transform.IsChildOf(transform.parent)) {
				// With both axis flags cleared, later trap or first-jump assignments in Update set
				// nothing.
				upDownChk = false;
				leftRightChk = false;
				rigidbody2D.velocity = Vector2.zero;
			}		
		}

	}
}
