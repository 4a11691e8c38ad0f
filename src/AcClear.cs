/*
 * Each enable, the replay button becomes clickable and fully opaque if recording is on, else its
 * collider is disabled and it dims to 0.3 alpha.
 */
using UnityEngine;

public class AcClear : MonoBehaviour 
{
	public UISprite spReplay;
	public BoxCollider collReplay;

	// Use this for initialization
	void OnEnable () 
	{
		SetRecodingBtn(UtilManager.instance.everyPlayMgr.recodingChk);
	}
	
	public void SetRecodingBtn(bool chk)
	{
		collReplay.enabled = chk;
		
		if(chk)
		{
			spReplay.alpha = 1.0f;
		}
		else
		{
			spReplay.alpha = 0.3f;
		}
	}
}
