/*
 * Runs the select-scene menu. The option and create buttons hide the time panel and set charChk on
 * the TouchBtn tagged TOUCHCAMERA, so swipes stop, then show their panel. The life button shows
 * the ads panel and sets only charChk. Each close button hides its panel after a short Invoke
 * delay and then restores the time panel and swipes. The settings buttons flip the sound or
 * recording state and redraw the toggle sprites.
 */
using UnityEngine;

public class AcSelect : MonoBehaviour 
{

	//스텟 수치 변경
	public GameObject objTimePanel;

	//광고 패널
	public GameObject objAdsPanel;
	//옵션 패널
	public GameObject objOptionPanel;
	//크리에이트 패널
	public GameObject objCreatePanel;

	//background music
	public UIButton btnBGM;

	//sound effect
	public UIButton btnFX;

	//recoding
	public UIButton btnRECORD;

	//라이프 버튼
	public void On_Click_Life ()
	{
		// The time panel stays visible here. Only charChk is set, so TouchBtn ignores chapter
		// swipes while the ads panel is open.
		objAdsPanel.SetActive(true);
		GameObject uiTouch = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
		uiTouch.GetComponent<TouchBtn>().charChk = true;
	}

	//옵션 버튼
	public void On_Click_Option ()
	{
		SetPanelActive(false);
		objOptionPanel.SetActive(true);
		
		// Redraws the sprites on open so they match the current sound and recording flags.
		SetSettingBtn();
	}

	//크리에이트 버튼
	public void On_Click_Create ()
	{
		SetPanelActive(false);
		objCreatePanel.SetActive(true);
	}
	
	//업적 패널
	public void On_Click_Achieve ()
	{
		UtilManager.instance.gpgsMgr.ShowAchievements();
	}
	
	//광고 취소버튼
	public void On_Click_AdsNo ()
	{
		// Invoke calls SetAdsPanelActiveOff by name after 0.05 s of scaled time, so renaming that
		// method breaks this call silently.
		Invoke("SetAdsPanelActiveOff", 0.05f);
	}
	
	//옵션 취소버튼
	public void On_Click_OptionNo ()
	{
		Invoke("SetOptionActiveOff", 0.05f);
	}
	
	//크리에이트 취소버튼
	public void On_Click_CreateNo ()
	{
		Invoke("SetCreateActiveOff", 0.05f);
	}
	
	public void SetSettingBtn()
	{
		if (SoundManager.OnBGM) {
			btnBGM.normalSprite = "bgm_on";
		} 
		else {
			btnBGM.normalSprite = "bgm_off";
		}
		
		if (SoundManager.OnFX) {
			btnFX.normalSprite = "fx_on";
		} 
		else {
			btnFX.normalSprite = "fx_off";
		}
		
		if(UtilManager.instance.everyPlayMgr.recodingChk)
		{
			btnRECORD.normalSprite = "record_on";
		}
		else
		{
			btnRECORD.normalSprite = "record_off";
		}
	}


	/// <summary>
	/// true shows the time panel and clears charChk, which lets swipes work again; false does the
	/// reverse.
	/// </summary>
	void SetPanelActive(bool chk)
	{
		objTimePanel.SetActive(chk);
		
		GameObject uiTouch = GameObject.FindGameObjectWithTag("TOUCHCAMERA");
		uiTouch.GetComponent<TouchBtn>().charChk = !chk;
	}

	
	void SetAdsPanelActiveOff ()
	{
		objAdsPanel.SetActive (false);
		SetPanelActive(true);
	}
	
	void SetOptionActiveOff ()
	{
		objOptionPanel.SetActive(false);
		SetPanelActive(true);
	}

	void SetCreateActiveOff ()
	{
		objCreatePanel.SetActive(false);
		SetPanelActive(true);
	}

	//설정 버튼들
	public void On_Click_Setting_BGM ()
	{
		// The static flag is flipped first so that SetBGM and SetSettingBtn both see the new
		// value.
		SoundManager.OnBGM = !SoundManager.OnBGM;
		SoundManager.instance.SetBGM(SoundManager.OnBGM);
		
		SetSettingBtn();
	}
	
	public void On_Click_Setting_FX ()
	{
		SoundManager.OnFX = !SoundManager.OnFX;
		SoundManager.instance.SetFX (SoundManager.OnFX);
		
		SetSettingBtn();
	}

	public void On_Click_Setting_RECORD()
	{
		// The manager owns the recording state, and the sprite is read back from recodingChk
		// afterwards.
		UtilManager.instance.everyPlayMgr.SetRecoding();
		SetSettingBtn();
	}



	public void On_Click_FaceBook()
	{
		Application.OpenURL("https://www.facebook.com/Notalonegame/");
	}
	
	public void On_Click_Twitter()
	{
		Application.OpenURL("https://twitter.com/garrotia");
	}
	
	public void On_Click_Mail()
	{
		Application.OpenURL("mailto:YOUR_SUPPORT_MAIL");
	}
}
