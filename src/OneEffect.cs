/*
 * Shrinks its object each frame by speed times the frame time on both axes, then destroys it.
 */
using UnityEngine;

public class OneEffect : MonoBehaviour {

	float speed = 0.4f;
	void Update () {
		if (transform.localScale.x > 0) {
			// At a speed of 0.4, a scale of 1 reaches zero in about 2.5 seconds.
			transform.localScale = new Vector2(transform.localScale.x - Time.deltaTime*speed, transform.localScale.y - Time.deltaTime*speed); 
		}
		else{
			transform.localScale = Vector2.zero;
			Destroy(gameObject);		
		}
	}
}
