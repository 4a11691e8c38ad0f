/*
 * Plays stages to their goal and checks the clear panel, the saved souls and STAGE progress, the
 * rating panel and the clear panel's buttons. Start resets the world and seeds PlayerPrefs. Run
 * returns everything logged since that Start, so log checks and scene-load counts cover the whole
 * test so far.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ClearTests
{
    [Fact]
    public void SoulsThenGoalClearTheStageAndSaveProgress()
    {
        string log = Start("scStage1-2", "STAGE=1", "hit Player Soul1", "hit Player Soul2");
        Assert.Equal(2, GameMgr.nSoul);
        Assert.Null(Obj("Soul1"));
        log = Run("hit Player Goal", "wait 0.7");
        Assert.Null(Obj("Player"));
        Assert.NotNull(Obj("AC_Clear"));
        Assert.Null(Obj("AC_Btn"));
        Assert.Null(Obj("AC_Screen"));
        Assert.True(Get<BlurEffect>("Main Camera").enabled);
        // The fill is souls over three: 2 souls give 0.667, compared to three decimals.
        Assert.Equal(2f / 3f, Get<UISprite>("GetStar").fillAmount, 3);
        // The best soul count is saved under the scene name, and STAGE moves from 1 to 2 because
        // stage 2 was the newest.
        Assert.Equal(2, PlayerPrefs.GetInt("scStage1-2"));
        Assert.Equal(2, PlayerPrefs.GetInt("STAGE"));
        Assert.Contains("LogEvent CLEAR scStage1-2  1", log);
        Assert.Contains("ReportProgress ACHIEVEMENT_ID_SOULS_120", log);
        Assert.Null(Obj("AC_Rate"));
        Assert.Contains("Everyplay.StopRecording", Run("wait 0.7"));
    }

    [Fact]
    public void GoalWithoutSoulOnlyShowsMissed()
    {
        // With no soul the goal does not clear: the Missed label fades in and out again, and the
        // player stays.
        Start("scStage1-2", "STAGE=1", "hit Player Goal", "wait 0.9");
        Assert.True(Get<UILabel>("Missed").alpha > 0.8f);
        Run("wait 1.2");
        Assert.True(Get<UILabel>("Missed").alpha < 0.1f);
        Assert.NotNull(Obj("Player"));
        Assert.Null(Obj("AC_Clear"));
        Assert.Equal(1, PlayerPrefs.GetInt("STAGE"));
    }

    [Fact]
    public void SoulsSavedOnlyWhenBetterAndNextStageOpensOnlyFromTheNewest()
    {
        // A stored best of 3 beats this run's one soul, so 3 is kept; with STAGE=5, clearing stage
        // 2 leaves STAGE at 5.
        Start("scStage1-2", "STAGE=5 scStage1-2=3", "hit Player Soul1", "hit Player Goal", "wait 0.7");
        Assert.Equal(3, PlayerPrefs.GetInt("scStage1-2"));
        Assert.Equal(5, PlayerPrefs.GetInt("STAGE"));
        // The star shows this run's single soul, not the saved best.
        Assert.Equal(1f / 3f, Get<UISprite>("GetStar").fillAmount, 3);
    }

    [Fact]
    public void FirstClearOfStageTenAsksForARating()
    {
        // STAGE=9 makes stage 10 the newest, so its first clear brings up the rating panel.
        string log = Start("scStage1-10", "STAGE=9", "hit Player Soul1", "hit Player Goal", "wait 0.7");
        Assert.NotNull(Obj("AC_Rate"));
        log = Run("send RateYes OnRateYes", "send RateNo OnRateNo");
        Assert.Contains("OpenURL market://details?id=com.example.notalone", log);
        Assert.Null(Obj("AC_Rate"));
        Assert.Equal(99, PlayerPrefs.GetInt("RatePopUp"));
    }

    [Fact]
    public void ClearPanelNextRetrySelectAndShares()
    {
        // Without the recording pref, the replay button refuses the tap and is dimmed to 0.3.
        string log = Start("scStage1-2", "STAGE=1", "hit Player Soul1", "hit Player Goal", "wait 0.7", "send ReplayBtn OnShowReplay");
        Assert.Contains("ReplayBtn takes no taps", log);
        Assert.Equal(0.3f, Get<UISprite>("ReplayBtn").alpha);
        log = Run("send PostBtn OnSharePost", "send TryBtn OnRestartGame", "wait 0.6");
        Assert.Contains("OpenURL https://www.facebook.com/sharer/sharer.php?u=https://www.facebook.com/Notalonegame/", log);
        // The log holds the first load plus the retry's, so two loads.
        Assert.Equal(2, log.Split("scene scStage1-2").Length - 1);

        // With RecondingCheck=1, replay opens the sharing modal and counts the share achievement;
        // the second Next tap is refused.
        log = Start("scStage1-2", "STAGE=1 RecondingCheck=1", "hit Player Soul1", "hit Player Goal", "wait 0.7",
                    "send ReplayBtn OnShowReplay", "send NextBtn OnNextGame", "send NextBtn OnNextGame");
        Assert.Contains("Everyplay.ShowSharingModal", log);
        Assert.Contains("IncrementAchievement ACHIEVEMENT_ID_SHARE 1", log);
        Assert.Contains("NextBtn takes no taps", log);
        Run("wait 0.6");
        Assert.Equal("scStage1-3", Scene);
        Assert.Equal(2, FileSaveLoad.NowLoadStage());
        Run("hit Player Soul1", "hit Player Goal", "wait 0.7", "send StageBtn OnSelectGame", "wait 0.6");
        Assert.Equal("scSelect", Scene);
    }

    [Fact]
    public void NextFromAChaptersLastStageMovesTheSelectChapterAndAfterTheLastGoesToSelect()
    {
        // Stage 24 ends a chapter. Next goes to the next chapter's first stage and saves
        // SELECTCHAPTER=2, so select later opens on chapter 2.
        Start("scStage1-24", "STAGE=23 SELECTCHAPTER=1", "hit Player Soul1", "hit Player Goal", "wait 0.7", "send NextBtn OnNextGame", "wait 0.6");
        Assert.Equal("scStage2-1", Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("SELECTCHAPTER"));
        Run("send AC_CutScene OnClick_Skip", "wait 1.1", "tap PauseBtn", "send Select OnSelectGame", "wait 0.6");
        Assert.Equal(2, Get<GameMgr>("GameMgr").chapter);

        // Next from chapter 5's last stage returns to scSelect.
        Start("scStage5-24", "STAGE=119", "hit Player Soul1", "hit Player Goal", "wait 0.7", "send NextBtn OnNextGame", "wait 0.6");
        Assert.Equal("scSelect", Scene);
    }
}
