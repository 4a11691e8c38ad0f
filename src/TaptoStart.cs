using UnityEngine;

public class TaptoStart : MonoBehaviour {

	UILabel taptoStart;
	public float ftapSpeed;
	float fSpeed;

	// Use this for initialization
	void Start () {
		taptoStart = gameObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		if (taptoStart.alpha >= 1) {
			fSpeed = -ftapSpeed;
		} else if (taptoStart.alpha <= 0) {
			fSpeed = ftapSpeed;
		}
		taptoStart.alpha += fSpeed;
	}
}
