/*
 * Moves the background in parallax with the main camera. It is offset from its starting position
 * by a tenth of the camera's x and half of its y.
 */
using UnityEngine;

public class Main : MonoBehaviour {


    public GUITexture background;
     private Vector3 backgroundOriginalPosition;

	// Use this for initialization
	void Start () {
        backgroundOriginalPosition = background.transform.position;
        
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 backgroundFinalPosition = background.transform.position;
        // For example, a camera at x = 20 shifts the background 2 units right.
        backgroundFinalPosition.x = backgroundOriginalPosition.x + Camera.main.transform.position.x * 0.1f;
        backgroundFinalPosition.y = backgroundOriginalPosition.y + Camera.main.transform.position.y * 0.5f;
        background.transform.position = backgroundFinalPosition;
	}
}
