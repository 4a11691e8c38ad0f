/*
 * Counts whole seconds down while the player is in water and shows the number; leaving water hides
 * it and resets it to nCount.
 */
using UnityEngine;

public class PlayerCount : MonoBehaviour {

	tk2dTextMesh text;
	float timer = 0;
	float waitingTime = 1;
	public int nCount = 10;
	[HideInInspector]
	public int count = 10; 

	// Use this for initialization
	void Start () {
		text = GetComponent<tk2dTextMesh> ();
	}

	void Update () {
		if (GameObject.Find ("Player").GetComponent<PlayerCtrl> ().waterChk) {
			if (count > 0 && count <= 5) {
				text.color = new Color (text.color.r, text.color.g, text.color.b, 255);
			}

			timer += Time.deltaTime;
			if (timer > waitingTime) {
				count--;
				// With nCount 10 the text hides after eleven seconds; PlayerCtrl treats count
				// below 0 as drowning and below -3 as death.
				if(count <= -1){
					text.color = new Color (text.color.r, text.color.g, text.color.b, 0);
				}
				text.text = count.ToString ();
				timer = 0;
				
			} 
		} else {
			text.color = new Color (text.color.r, text.color.g, text.color.b, 0);
			count = nCount;
			text.text = count.ToString ();
		}
	}
}
