/*
 * A one-shot floor button. The first player collision plays sounds, sinks the button graphic and
 * sets bOpenChk. Update then lowers each slide child of slideBar at speed units per second until
 * the first one reaches -5, and snaps them all there.
 */
using UnityEngine;

public class PushButton : MonoBehaviour {

	SoundManager soundMgr;
	bool BtnCheck;
	bool bOpenChk;
	public GameObject[] slideBar;
	BoxCollider2D boxCollider;
	float speed = 5;

	// Use this for initialization
	void Start () {
		soundMgr = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
		boxCollider = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
		if (bOpenChk) {
			for(int i=0; i<slideBar.Length;i++){
				slideBar[i].transform.FindChild("slide").localPosition += Vector3.up*(Time.deltaTime*-speed);
			}
			if(slideBar.Length != 0){
				// Only the first bar is checked, so bars that start at different heights are all
				// snapped to the same -5.
				if(slideBar[0].transform.FindChild("slide").localPosition.y <= -5){
					for(int i=0; i<slideBar.Length;i++){
						slideBar[i].transform.FindChild("slide").localPosition = Vector3.up*-5;
					}
					bOpenChk = false;
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (!BtnCheck) {
			if(coll.gameObject.tag == "PLAYER"){
				if(SoundManager.OnFX){
					Debug.Log("버튼 클릭 소리!!");
					soundMgr.FX.PlayOneShot (soundMgr.fxSound [2]);
					for(int i=0; i<slideBar.Length;i++){
						slideBar[i].transform.FindChild("slide").audio.Play();
					}
				}
				transform.FindChild("Button2").transform.localPosition = Vector3.zero;
				// Moves the collider with the pressed graphic at the local origin.
				boxCollider.center = Vector2.zero;
				// BtnCheck is never cleared, so the button works once per scene.
				BtnCheck = true;
				bOpenChk = true;
			}
		}
	}
}
