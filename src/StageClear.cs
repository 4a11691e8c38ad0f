/*
 * Ties three button colliders to this object's active state: enabling it makes the stage, try and
 * next buttons clickable, and disabling it turns their colliders off.
 */
using UnityEngine;

public class StageClear : MonoBehaviour {

	public GameObject stageBtn;
	public GameObject tryBtn;
	public GameObject nextBtn;

	void OnEnable(){
		SetOpenColl ();
	}

	void OnDisable(){
		SetCloseColl ();
	}

	public void SetOpenColl(){
		stageBtn.collider.enabled = true;
		tryBtn.collider.enabled = true;
		nextBtn.collider.enabled = true;
	}
	
	public void SetCloseColl(){
		stageBtn.collider.enabled = false;
		tryBtn.collider.enabled = false;
		nextBtn.collider.enabled = false;
	}
}
