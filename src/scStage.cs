using UnityEngine;

public class scStage : MonoBehaviour 
{
	public UISprite myBg;
	public UILabel myLabel;
	public UISprite myStar;
	public UISprite myBgStar;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
