/*
 * Plays the title scene: the blinking start prompt, the opening captions, the options, credits and
 * exit dialogs, and the title's looping animations. Panels are opened by sending commands to
 * GUIManager and checked by which objects are active and by the saved PlayerPrefs.
 */
using UnityEngine;
using Xunit;
using static Play;

public class TitleTests
{
    [Fact]
    public void TapStartsTheOpeningWhoseCaptionsChangeThenFadesToSelect()
    {
        Start("scMain", "", "wait 0.5");
        // The start prompt's alpha keeps changing, so two samples 0.2 s apart differ.
        float alpha = Get<UILabel>("TaptoStart").alpha;
        Run("wait 0.2");
        Assert.NotEqual(alpha, Get<UILabel>("TaptoStart").alpha);

        // A tap starts the opening: Ac_Btn hides and the captions change over time.
        Run("tap 5 5", "wait 1");
        Assert.Null(Obj("Ac_Btn"));
        Assert.Equal("It Was Just a Common Day", Get<UILabel>("OpeningText").text);
        Run("wait 3");
        Assert.Equal("The World Is Over...", Get<UILabel>("OpeningText").text);
        Assert.True(Get<UITexture>("OPENING1").alpha < 1);
        // OnOpeningBtn moves on to the next caption at once.
        Run("send GUIManager OnOpeningBtn");
        Assert.Equal("One Bird Survived..", Get<UILabel>("OpeningText").text);
        Run("wait 3.1");
        Assert.Equal("And He Wants to Find Someone Still Alive..", Get<UILabel>("OpeningText").text);
        // After the last caption, the opening fades into scSelect.
        Run("wait 3.6");
        Assert.Equal("scSelect", Scene);
    }

    [Fact]
    public void SkipFadesToSelectAtOnce()
    {
        Start("scMain", "", "tap 5 5", "wait 1", "send GUIManager OnSkipBtn", "wait 0.6");
        Assert.Equal("scSelect", Scene);
    }

    [Fact]
    public void OptionsShowTheChoicesAndSwitchSoundAndControls()
    {
        // Colours mark the saved choice: white for the chosen option and gray for the other; FX=0
        // starts with effects muted.
        Start("scMain", "CONTROLMODE=1 FX=0", "send GUIManager OnOption");
        Assert.Equal(Color.white, Get<UILabel>("MUSIC_ON").color);
        Assert.Equal(Color.gray, Get<UILabel>("MUSIC_OFF").color);
        Assert.Equal(Color.white, Get<UILabel>("FX_OFF").color);
        Assert.Equal(Color.gray, Get<UILabel>("FX_ON").color);
        Assert.Equal(Color.white, Get<UILabel>("CONTROL_1").color);
        Assert.Equal(Color.gray, Get<UILabel>("CONTROL_BASE").color);
        Assert.True(SoundManager.instance.FX.mute);

        // Each choice is saved as it is made: BGM 0, FX 1 and CONTROLMODE 2.
        Run("send GUIManager OnMusicOff", "send GUIManager OnFXON", "send GUIManager OnControlModeSet2");
        Assert.Equal(Color.white, Get<UILabel>("MUSIC_OFF").color);
        Assert.Equal(Color.white, Get<UILabel>("FX_ON").color);
        Assert.Equal(Color.white, Get<UILabel>("CONTROL_2").color);
        Assert.Equal(Color.gray, Get<UILabel>("CONTROL_1").color);
        Assert.True(SoundManager.instance.BGM.mute);
        Assert.False(SoundManager.instance.FX.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("BGM"));
        Assert.Equal(1, PlayerPrefs.GetInt("FX"));
        Assert.Equal(2, PlayerPrefs.GetInt("CONTROLMODE"));

        Run("send GUIManager OnMusicOn", "send GUIManager OnFXOff", "send GUIManager onExitOption");
        Assert.False(SoundManager.instance.BGM.mute);
        Assert.True(SoundManager.instance.FX.mute);
        Assert.Null(Obj("AC_Option"));
    }

    [Fact]
    public void OptionAndCreditsNeverOpenOverEachOther()
    {
        // While credits are open, Option is ignored, and the reverse holds once credits close.
        Start("scMain", "", "send GUIManager OnCredit", "send GUIManager OnOption");
        Assert.NotNull(Obj("AC_Credit"));
        Assert.Null(Obj("AC_Option"));
        Run("send GUIManager onExitCredit", "send GUIManager OnOption", "send GUIManager OnCredit");
        Assert.NotNull(Obj("AC_Option"));
        Assert.Null(Obj("AC_Credit"));
    }

    [Fact]
    public void ExitDialogBlocksTheStartTapAndQuits()
    {
        // With the exit dialog open the start tap is ignored: Ac_Btn stays and the fade sprite
        // keeps alpha 0.
        string log = Start("scMain", "", "send GUIManager OnExitGame", "tap 5 5", "wait 1");
        Assert.NotNull(Obj("AC_Pause"));
        Assert.NotNull(Obj("Ac_Btn"));
        Assert.Equal(0, Get<UISprite>("FadeInOut").alpha);
        // Quit logs Application.Quit, NotExit closes the dialog, and RateApp opens the store page.
        log = Run("send GUIManager OnGameQuit", "send GUIManager OnNotExitGame", "send GUIManager OnRateApp");
        Assert.Null(Obj("AC_Pause"));
        Assert.Contains("Application.Quit", log);
        Assert.Contains("Application.OpenURL market://details?id=com.example.notalone", log);
    }

    [Fact]
    public void TitleAnimationsRun()
    {
        Start("scMain", "", "wait 0.1");
        Transform bird = Obj("Main_BirdSoul").transform, bubble = Obj("Main_MagmaBubble/Bubble").transform;
        float birdY = bird.localPosition.y, bubbleY = bubble.localPosition.y;
        // Moving the camera to x 100 puts the background at x 10.
        Camera.main.transform.position = new Vector3(100, 0, 0);
        Run("wait 0.2");
        Assert.NotEqual(birdY, bird.localPosition.y);
        Assert.True(bubble.localPosition.y > bubbleY);
        Assert.Equal(10, Obj("Background").transform.position.x, 3);
        Assert.Equal(1, Get<ParticleRenderer>("Main_ParticleSort").sortingOrder);
        // The render queue 3100 and the sorting orders are set, and the LV0_RQChanger component is
        // gone afterwards.
        Assert.Equal(3100, Get<MeshRenderer>("LV0_RQChanger").materials[0].renderQueue);
        Assert.Equal(2, Get<Renderer>("LV0_RQChanger/Particle").sortingOrder);
        Assert.Null(Get<LV0_RQChanger>("LV0_RQChanger"));
        Assert.Equal(30, Obj("UIpanel").transform.localPosition.y, 3);

        Run("wait 2");
        // The title's spike drop is at -3 after 2 s and back at 0 seven seconds later.
        Assert.Equal(-3, Obj("Main_SpikeDrop").transform.localPosition.y, 3);
        Run("wait 7");
        Assert.Equal(0, Obj("Main_SpikeDrop").transform.localPosition.y, 3);
        // the bubble rises, pops and starts again from below
        bool again = false;
        // Samples every 0.1 s until the bubble's height drops below the previous sample, bounded
        // by game time 30.
        for (float y = bubble.localPosition.y; !again && Time.time < 30; y = bubble.localPosition.y)
        {
            Run("wait 0.1");
            again = bubble.localPosition.y < y;
        }
        Assert.True(again);
    }
}
