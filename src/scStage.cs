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
		//스테이지 번호, 획득한 영혼, 잠김 표시
		int stageNum = System.Array.IndexOf(GameMgr.stage, gameObject.name);
		// Numbering restarts every 24 stages, e.g. index 25 shows 2; fill is saved souls out of 3.
		myLabel.text = (stageNum % 24 + 1).ToString();
		myStar.fillAmount = PlayerPrefs.GetInt(gameObject.name) / 3f;
		// A name missing from GameMgr.stage gives -1 and is never dimmed.
		if(stageNum > FileSaveLoad.LoadStage())
		{
			myBg.alpha = 0.3f;
			myBgStar.alpha = 0.3f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
