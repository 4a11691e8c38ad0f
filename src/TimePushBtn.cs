/*
 * A floor button that the player presses by colliding with it, driving a timed slide bar. A press
 * sinks the button graphic and its collider, pops up every linked button in timeButton, and starts
 * the open phase. In that phase, Update slides the bar down at fSpeed to y = -5. The close phase
 * then raises it back to 0 over about fTime seconds, after which this button pops up and can be
 * pressed again.
 */
using UnityEngine;

public class TimePushBtn : MonoBehaviour 
{
	SoundManager soundMgr;

	private bool btnCheck;
	private bool bOpenChk;
	private bool bCloseChk;

	public TimePushBtn[] timeButton;
	public GameObject SlideBar;
	BoxCollider2D boxCollider;
	
	float fSpeed = 5.0f;
	public float fTime = 10.0f; 


	// Use this for initialization
	void Start () 
	{
		soundMgr = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		boxCollider = GetComponent<BoxCollider2D>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bOpenChk)
		{
			SlideBar.transform.FindChild("Slide").transform.localPosition += (Vector3.up * (Time.deltaTime * -fSpeed));
			if(SlideBar.transform.FindChild("Slide").transform.localPosition.y < -5.0f )
			{
				SlideBar.transform.FindChild("Slide").transform.localPosition = Vector3.up * -5.0f;
				bOpenChk = false;
				bCloseChk = true;
			}
			
		}

		if(bCloseChk)
		{
			// The rate 5/fTime covers the 5-unit travel in fTime seconds; with the default of 10,
			// that is 0.5 units per second.
			SlideBar.transform.FindChild("Slide").transform.localPosition += (Vector3.up * (5.0f/fTime * Time.deltaTime));
			if(SlideBar.transform.FindChild("Slide").transform.localPosition.y >= 0.0f)
			{
				SlideBar.transform.FindChild("Slide").transform.localPosition = Vector3.zero;
				bCloseChk = false;

				btnCheck = false;
				transform.FindChild("Button2").transform.localPosition = Vector3.right * 0.5f;
				boxCollider.center = Vector2.right * 0.5f;
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{

		// btnCheck blocks repeat presses while the button is down.
		if(!btnCheck && coll.gameObject.tag == "PLAYER"){

			//소리
			if(SoundManager.OnFX)
			{
				Debug.Log ("버튼 클릭 소리!!");
				soundMgr.FX.PlayOneShot(soundMgr.fxSound[2]);
				SlideBar.transform.FindChild("Slide").audio.Play();
			}


			transform.FindChild("Button2").transform.localPosition = Vector3.zero;
			boxCollider.center = Vector2.zero;
			btnCheck = true;
			
			bOpenChk = true;
			
			if(timeButton.Length > 0)
			{
				for(int i = 0; i < timeButton.Length; i++)
				{
					timeButton[i].btnCheck = false;
					timeButton[i].transform.FindChild("Button2").transform.localPosition = Vector3.right * 0.5f;
					timeButton[i].boxCollider.center = Vector2.right * 0.5f;
				}
			}
		}
	}

}
