/*
 * Drives a running stage through its pause panel, chapter cut scenes, the ad-for-a-life, the
 * network popup and replay recording. Each step is checked by the time scale and by which panels
 * are active.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PlayTests
{
    [Fact]
    public void PauseStopsTimeAndItsPanelResumesRestartsSelectsOrQuits()
    {
        Start("scStage1-2", "", "wait 0.1", "tap PauseBtn");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Obj("AC_Pause"));
        Assert.Null(Obj("AC_Btn"));
        Assert.True(Get<BlurEffect>("Main Camera").enabled);
        Run("send Resume OnResumeGame");
        Assert.Equal(1, Time.timeScale);
        Assert.NotNull(Obj("AC_Btn"));
        Assert.Null(Obj("AC_Pause"));
        Assert.False(Get<BlurEffect>("Main Camera").enabled);

        // Quit swaps the pause panel for a confirmation; Sure quits, and NotQuit returns to the
        // pause panel.
        string log = Run("tap PauseBtn", "send Quit OnQuitGame");
        Assert.NotNull(Obj("AC_Pause2"));
        Assert.Null(Obj("AC_Pause"));
        log = Run("send Sure OnSureQuitGame", "send NotQuit OnNotQuitGame");
        Assert.Contains("Application.Quit", log);
        Assert.NotNull(Obj("AC_Pause"));
        log = Run("send Restart OnRestartGame", "wait 0.6");
        // The log is cumulative since Start: the first load plus the restart make two.
        Assert.Equal(2, log.Split("scene scStage1-2").Length - 1);
        Run("tap PauseBtn", "send Select OnSelectGame", "wait 0.6");
        Assert.Equal("scSelect", Scene);
        // Leaving for select from the pause panel puts the time scale back to 1.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FirstStageOfAChapterPlaysItsCutSceneOnceThenTheTutorialOrButtons()
    {
        // The first visit to stage 1-1 plays the chapter's cut scene with the buttons hidden;
        // after it, chapter 1 shows the tutorial.
        Start("scStage1-1", "", "wait 0.1");
        Assert.NotNull(Obj("CutScene1"));
        Assert.Null(Obj("AC_Btn"));
        Run("wait 4.1");
        Assert.Null(Obj("AC_CutScene"));
        Assert.NotNull(Obj("AC_Tutorial"));
        // A restart in the same world shows neither the cut scene nor the tutorial again.
        Run("send TutoBtn OnTutoBtn", "tap PauseBtn", "send Restart OnRestartGame", "wait 0.7");
        Assert.Null(Obj("AC_Tutorial"));
        Assert.Null(Obj("CutScene1"));
        Assert.NotNull(Obj("AC_Btn"));

        Start("scStage3-1", "", "wait 0.1");
        Assert.NotNull(Obj("CutScene3"));
        Run("send AC_CutScene OnClick_Skip", "wait 1.1");
        Assert.Null(Obj("AC_CutScene"));
        Assert.Null(Obj("AC_Tutorial"));
        Assert.NotNull(Obj("AC_Btn"));
    }

    [Fact]
    public void AdForALifeWaitsPausedAndVungleFinishesTheSameWay()
    {
        // The life ad is logged and shown from defaultZone, and it leaves the stage paused with
        // pauseChk set.
        string log = Start("scStage1-2", "", "wait 0.1", "send AdsLifeBtn OnAdsLifeBtn");
        Assert.Contains("LogEvent ShowAds Play scStage1-2 1", log);
        Assert.Contains("Advertisement.Show defaultZone", log);
        Assert.NotNull(Obj("AC_Pause"));
        Assert.Null(Obj("AC_Screen"));
        Assert.True(Get<TouchBtn>("TouchCamera").pauseChk);

        Run("send Resume OnResumeGame", "tap PauseBtn");
        // Vungle.playAd raises its finished event at once, so the game resumes and the time scale
        // returns to 1.
        log = Run("send TestVungleBtn SetTestVungle");
        Assert.Contains("Vungle.playAd", log);
        Assert.Equal(1, Time.timeScale);
        Run("send Resume OnResumeGame", "send LifeExitBtn OnLifeExitBtn", "wait 0.6");
        Assert.Equal("scSelect", Scene);
    }

    [Fact]
    public void NetworkPopupClosesItselfAfterFiveSeconds()
    {
        Start("scStage1-2", "", "wait 0.1");
        // The popup starts inactive, and GameObject.Find skips inactive objects, so it is reached
        // as a child of the TOUCHCAMERA-tagged object and switched on.
        GameObject.FindGameObjectWithTag("TOUCHCAMERA").transform.FindChild("AC_Network").gameObject.SetActive(true);
        // It is still open at 4.9 s and closed by 5.1 s.
        Run("wait 4.9");
        Assert.NotNull(Obj("AC_Network"));
        Run("wait 0.2");
        Assert.Null(Obj("AC_Network"));
    }

    [Fact]
    public void RecordingStartsWithTheStageOrTheReplayButtonAndStopsOnDeath()
    {
        // RecondingCheck=1 starts recording with the stage. Death stops it, the restart 0.6 s
        // later starts it again, and leaving for select stops it.
        Start("scStage1-2", "RecondingCheck=1", "wait 0.1");
        Assert.True(Everyplay.IsRecording());
        Run("hit Player Spike");
        Assert.False(Everyplay.IsRecording());
        Run("wait 0.6");
        Assert.True(Everyplay.IsRecording());
        Run("tap PauseBtn", "send Select OnSelectGame");
        Assert.False(Everyplay.IsRecording());

        Start("scStage1-2", "", "wait 0.1");
        Assert.False(Everyplay.IsRecording());
        // Without the pref, recording waits for the record button.
        Run("send RecordBtn OnReplayBtn");
        Assert.True(Everyplay.IsRecording());
    }
}
