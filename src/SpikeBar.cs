/*
 * Drives a spike bar through a cycle. While gChk is false, FixedUpdate counts startWaitTime down
 * in whole seconds and then drops the bar at 50 units per second until it enters a Block trigger.
 * Update then waits upWaitTime seconds and raises it at upSpeed until local y reaches 0, then
 * resets the waits. The two methods share timer but never run their branches at the same time.
 */
using UnityEngine;

public class SpikeBar : MonoBehaviour {
	
	PlayerCtrl pCtrl;
	
	public float startWaitTime = 5;
	public float waitTime = 5;
	public float upSpeed = 2f;
	float timer = 0;
	float waitingTime = 1;
	float upWaitTime = 2;
	bool gChk;
	
	public bool pGroundChk;
	
	void Start () {
		pCtrl = GameObject.FindGameObjectWithTag ("PLAYER").GetComponent<PlayerCtrl>();
	}
	
	void Update () {
		if (pCtrl.playerState) {
			if (gChk) {
				if (!pCtrl.moveGround) {
					pGroundChk = false;
				}
				
				timer += Time.deltaTime;
				
				
				if (timer > waitingTime) {
					upWaitTime--;
					timer = 0;
				}
				
				if (upWaitTime <= 0) {
					if (pGroundChk) {
						// A player standing on the bar is raised by the same offset so it rides
						// along.
						pCtrl.transform.position += Vector3.up * Time.deltaTime * upSpeed;
					}
					
					transform.localPosition += Vector3.up * Time.deltaTime * upSpeed;
				}
				
				if (transform.localPosition.y >= 0) {
					// Snapping to zero and restoring startWaitTime from waitTime starts the next
					// drop cycle.
					transform.localPosition = Vector3.zero;
					startWaitTime = waitTime;
					upWaitTime = 2;
					gChk = false;
				}
			}
		}
	}

	void FixedUpdate(){
		if (pCtrl.playerState) {
			if (!gChk) {
				timer += Time.deltaTime;
				
				
				if (timer > waitingTime) {
					startWaitTime--;
					
					timer = 0;
				}
				
				if (startWaitTime <= 0) {
					transform.localPosition += Vector3.up * Time.deltaTime * -50;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.name == "Block") {
			gChk = true;
		}
	}
}
