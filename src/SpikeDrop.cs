/*
 * Loops a spike: from local height 1 it falls to 0, rests there with gravity off, then falls at a
 * random gravity scale until touching Wall, which lifts it back to 1.
 */
using UnityEngine;

public class SpikeDrop : MonoBehaviour {

	bool ready = true;
	float waitTime = 2;


	// Use this for initialization
	void Start () {
		// The int overload excludes 6, so waits are whole seconds from 1 to 5.
		waitTime = Random.Range (1, 6);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (ready) {
			if (transform.localPosition.y  <= 0) {
				rigidbody2D.isKinematic = true;
				rigidbody2D.gravityScale = 0;
				transform.localPosition = new Vector2 (transform.localPosition.x, 0);
				rigidbody2D.isKinematic = false;
				Invoke ("DropSpike", waitTime);
				ready = false;
			}
		}
	}
	
	
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.gameObject.name == "Wall") {
			rigidbody2D.isKinematic = true;
			transform.localPosition = new Vector2 (transform.localPosition.x, 1);
			ready = true;
			rigidbody2D.isKinematic = false;
		}
	}
	
	void DropSpike(){
		waitTime = Random.Range (1, 6);
		rigidbody2D.gravityScale = Random.Range (0.4f, 1f);
	}
}
