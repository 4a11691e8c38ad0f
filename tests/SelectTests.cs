/*
 * Tests the stage-select screen: chapter swipes, the stage buttons and their lock state, and the
 * option, create and ads panels. Chapter reads the chapter currently held by the GameMgr object.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SelectTests
{
    static int Chapter { get { return Get<GameMgr>("GameMgr").chapter; } }

    [Fact]
    public void SwipesMoveBetweenChaptersOneToFiveAndShortDragsDoNot()
    {
        // A 150-unit swipe left moves from chapter 1 to 2, activating chapter 2's stage buttons
        // and deactivating chapter 1's.
        Start("scSelect", "", "swipe -150");
        Assert.Equal(2, Chapter);
        Assert.NotNull(Obj("Chapter2/scStage2-1"));
        Assert.Null(Obj("Chapter1"));
        // Moves of 60 units are too short to change chapter.
        Run("swipe -60", "drag -60");
        Assert.Equal(2, Chapter);
        Run("drag 150", "swipe 150");
        Assert.Equal(1, Chapter);
        // Four long left swipes from chapter 1 end on chapter 5, which is saved as SELECTCHAPTER.
        Run("swipe -150", "swipe -150", "swipe -150", "drag -150", "swipe -150");
        Assert.Equal(5, Chapter);
        Assert.Equal(5, PlayerPrefs.GetInt("SELECTCHAPTER"));
    }

    [Fact]
    public void OpenStageLoadsAndLockedStageDoesNothing()
    {
        // STAGE=1 leaves 1-3 locked and 1-2 open: tapping 1-3 stays on select, and tapping 1-2
        // loads it.
        Start("scSelect", "STAGE=1", "tap scStage1-3", "wait 1");
        Assert.Equal("scSelect", Scene);
        Run("tap scStage1-2", "wait 1");
        Assert.Equal("scStage1-2", Scene);
        Assert.Equal("scStage1-2", tilemapTestLoad.nowStage);
    }

    [Fact]
    public void StageButtonsShowNumberBestSoulsAndLock()
    {
        Start("scSelect", "STAGE=1 scStage1-1=2", "wait 0.1");
        Assert.Equal("1", Get<UILabel>("scStage1-1/Number").text);
        // A saved best of 2 fills the star to 2/3.
        Assert.Equal(2f / 3f, Get<UISprite>("scStage1-1/Star").fillAmount, 3);
        Assert.Equal(1, Get<UISprite>("scStage1-2/Bg").alpha);
        // Locked buttons are dimmed to alpha 0.3, while open ones stay at 1.
        Assert.Equal(0.3f, Get<UISprite>("scStage1-3/Bg").alpha);
        Assert.Equal(0.3f, Get<UISprite>("scStage1-3/BgStar").alpha);
        Run("swipe -150", "wait 0.1");
        // Numbers restart within each chapter, so scStage2-3 shows 3.
        Assert.Equal("3", Get<UILabel>("scStage2-3/Number").text);
    }

    [Fact]
    public void PanelsOpenBlockSwipesAndCancelGivesThemBack()
    {
        // While the option panel is open, a swipe does not change chapter and TimePanel is hidden.
        string log = Start("scSelect", "", "send AC_Select On_Click_Option", "swipe -150");
        Assert.Equal(1, Chapter);
        Assert.Null(Obj("TimePanel"));
        Assert.Equal("bgm_on", Get<UIButton>("BGM").normalSprite);
        Assert.Equal("record_off", Get<UIButton>("RECORD").normalSprite);
        // Each toggle flips its button sprite and the matching sound or recording setting.
        Run("send AC_Select On_Click_Setting_BGM", "send AC_Select On_Click_Setting_FX", "send AC_Select On_Click_Setting_RECORD");
        Assert.Equal("bgm_off", Get<UIButton>("BGM").normalSprite);
        Assert.Equal("fx_off", Get<UIButton>("FX").normalSprite);
        Assert.Equal("record_on", Get<UIButton>("RECORD").normalSprite);
        Assert.True(SoundManager.instance.BGM.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("RecondingCheck"));
        // Closing the panel brings TimePanel back, and swipes work again.
        Run("send AC_Select On_Click_OptionNo", "wait 0.1", "swipe -150");
        Assert.Null(Obj("OptionPanel"));
        Assert.NotNull(Obj("TimePanel"));
        Assert.Equal(2, Chapter);

        // The create panel blocks swipes the same way.
        Run("send AC_Select On_Click_Create", "swipe 150");
        Assert.NotNull(Obj("CreatePanel"));
        Assert.Equal(2, Chapter);
        Run("send AC_Select On_Click_CreateNo", "wait 0.1", "send AC_Select On_Click_Life");
        Assert.Null(Obj("CreatePanel"));
        Assert.NotNull(Obj("AdsPanel"));
        // Starting the ad closes AdsPanel; the other buttons open achievements, social pages and
        // mail.
        log = Run("send UtilManager ShowUnityAdsStart", "send AC_Select On_Click_Achieve", "send AC_Select On_Click_FaceBook",
                  "send AC_Select On_Click_Twitter", "send AC_Select On_Click_Mail");
        Assert.Null(Obj("AdsPanel"));
        Assert.Contains("PlayGamesPlatform.ShowAchievementsUI", log);
        Assert.Contains("OpenURL https://www.facebook.com/Notalonegame/", log);
        Assert.Contains("OpenURL https://twitter.com/garrotia", log);
        Assert.Contains("OpenURL mailto:", log);
    }
}
