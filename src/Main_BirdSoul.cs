/*
 * Bobs the object up and down forever. It moves 25 local units up and back over 0.5 s each way
 * with quadratic easing.
 */
using UnityEngine;
using Holoville.HOTween;

public class Main_BirdSoul : MonoBehaviour {

    private float birdSpeed = 0.5f;

	// Use this for initialization
	void Start () {
        // Passing -1 loops with Yoyo repeats without end, reversing on each loop.
        HOTween.To(transform, birdSpeed, new TweenParms().Prop("localPosition", new Vector3(transform.localPosition.x, transform.localPosition.y + 25, transform.localPosition.z))
                                                         .Ease(EaseType.EaseInOutQuad)
                                                         .Loops(-1,LoopType.Yoyo));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
