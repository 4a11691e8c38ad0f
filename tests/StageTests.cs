/*
 * Exercises stage play: controls, deaths and their restarts, water, collisions, buttons and moving
 * hazards. Tests read positions, velocities and scales through Tr and Get, and they count scene
 * loads in the full log since the last Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class StageTests
{
    static Transform Tr(string path) { return Obj(path).transform; }

    [Fact]
    public void ArrowsAndTheChosenModesButtonsMakeThePlayerJump()
    {
        Start("scStage1-2", "CONTROLMODE=1", "wait 0.1");
        Assert.NotNull(Obj("Control_Mode1"));
        Assert.Null(Obj("Control_ModeBase"));
        Assert.Null(Obj("Control_Mode2"));
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        // LeftBtn makes the player jump left and up with x scale 1; moving right flips the x scale
        // to -1.
        Run("tap LeftBtn");
        Assert.True(body.velocity.x < 0 && body.velocity.y > 0);
        Assert.Equal(1, Tr("Player").localScale.x);
        Run("key right", "wait 0.5");
        Assert.True(body.velocity.x > 0);
        Assert.Equal(-1, Tr("Player").localScale.x);
        // Half a second in, the stage title is fading; three seconds later it and every OneEffect
        // clone are gone.
        Assert.True(Get<tk2dTextMesh>("SceneName").color.a < 1);
        Assert.Equal(1 + 5, Engine.Objects.Count(go => go.name == "OneEffect(Clone)"));
        Run("wait 3");
        Assert.Null(Obj("SceneName"));
        Assert.Null(Obj("OneEffect(Clone)"));
    }

    [Fact]
    public void DieOnSpikeOrMagmaCountsReportsAndRestarts()
    {
        string log = Start("scStage1-2", "", "hit Player Spike");
        Assert.Contains("IncrementAchievement ACHIEVEMENT_ID_DISPLEASURE 1", log);
        Assert.Contains("LogEvent DIE scStage1-2 Spike 1", log);
        Assert.Contains("Everyplay.StopRecording", log);
        Assert.Equal(1, PlayerPrefs.GetInt("DieCount"));
        Assert.Null(Obj("Player"));
        log = Run("wait 0.6", "hit Player magma/magmacol", "wait 0.6");
        Assert.Contains("LogEvent DIE scStage1-2 Magma 1", log);
        // The initial load plus a restart after each of the two deaths make three loads.
        Assert.Equal(3, log.Split("scene scStage1-2").Length - 1);
        Assert.Equal(2, PlayerPrefs.GetInt("DieCount"));
        Assert.NotNull(Obj("Player"));
    }

    [Fact]
    public void EverySeventhDeathShowsAnAdAndTheStageStillStartsAgain()
    {
        string log = Start("scStage1-2", "");
        // Six deaths, each followed by a restart, show no interstitial; the seventh, on the ball,
        // shows one.
        for (int i = 0; i < 6; i++) log = Run("hit Player Spike", "wait 0.6");
        Assert.DoesNotContain("InterstitialAd.Show", log);
        Assert.Contains("InterstitialAd.Show", Run("hit Player Ball"));
        log = Run("wait 0.6");
        // One initial load and seven restarts give eight loads in the log.
        Assert.Equal(8, log.Split("scene scStage1-2").Length - 1);
        Assert.NotNull(Obj("Player"));
    }

    [Fact]
    public void WaterCountsDownMovesThePlayerAndDrowns()
    {
        // After 1.1 s in the water, the counter above the player shows 4 and the player has moved
        // right of x 0.
        Start("scStage1-2", "", "wait 0.1", "hit Player WATER", "wait 1.1");
        Assert.Equal("4", Get<tk2dTextMesh>("Player/pCount").text);
        Assert.True(Get<tk2dTextMesh>("Player/pCount").color.a > 0);
        Assert.True(Tr("Player").position.x > 0);
        // Leaving the water resets the counter to 5 and hides it.
        Run("part Player WATER", "wait 0.1");
        Assert.Equal("5", Get<tk2dTextMesh>("Player/pCount").text);
        Assert.Equal(0, Get<tk2dTextMesh>("Player/pCount").color.a);
        string log = Run("hit Player WATER", "wait 9.2");
        Assert.Contains("IncrementAchievement ACHIEVEMENT_ID_HYDROPHOBIA 1", log);
        Assert.Contains("LogEvent DIE scStage1-2 Water 1", log);
    }

    /// <summary>
    /// Records the collider from the last OnCollisionExit2D on its object.
    /// </summary>
    class CollisionExit : MonoBehaviour
    {
        public Collider2D from;
        void OnCollisionExit2D(Collision2D coll) { from = coll.collider; }
    }

    [Fact]
    public void PartingTwoBodiesEndsTheirCollision()
    {
        Start("scStage1-2", "", "wait 0.1");
        CollisionExit exit = Obj("Player").AddComponent<CollisionExit>();
        Run("part Player MoveGround");
        Assert.Same(Get<Collider2D>("MoveGround"), exit.from);
    }

    [Fact]
    public void ButtonsOpenTheirBarsAndTimeButtonsCloseThemAgain()
    {
        // Pressing PushButton lowers SlideBar's slide to y -5 within 1.1 s, with the button
        // pressed to x 0.
        Start("scStage1-2", "", "hit Player PushButton", "wait 1.1");
        Assert.Equal(-5, Tr("SlideBar/slide").localPosition.y);
        Assert.Equal(0, Tr("PushButton/Button2").localPosition.x);
        // TimeBtn1 is pressed, then TimeBtn2 half a second later; TimeBtn1's button reads 0.5
        // while TimeBtn2's reads 0.
        Run("hit Player TimeBtn1", "wait 0.5", "hit Player TimeBtn2");
        Assert.Equal(0.5f, Tr("TimeBtn1/Button2").localPosition.x);
        Assert.Equal(0, Tr("TimeBtn2/Button2").localPosition.x);
        Run("wait 1");
        // TimeBtn2's bar is down near -5 after one second, and it is back at 0 with its button
        // released 4.1 s after the press.
        Assert.True(Tr("TimeBar2/Slide").localPosition.y < -4.9f);
        Run("wait 3.1");
        Assert.Equal(0, Tr("TimeBar2/Slide").localPosition.y);
        Assert.Equal(0.5f, Tr("TimeBtn2/Button2").localPosition.x);
    }

    [Fact]
    public void GroundsTurnOrStopAndSpikesFireballsAndBubblesCycle()
    {
        Start("scStage1-2", "", "wait 0.1");
        // MoveGround starts at x velocity 1 and reverses on its wall; StopGround stops on its
        // wall.
        Assert.Equal(1, Get<Rigidbody2D>("MoveGround").velocity.x);
        Run("hit MoveGround MoveSet/Wall", "hit StopGround StopSet/Wall");
        Assert.Equal(-1, Get<Rigidbody2D>("MoveGround").velocity.x);
        Assert.Equal(0, Get<Rigidbody2D>("StopGround").velocity.x);

        // The ball starts flipped; 1.1 s after hitting the block it moves up at 8 with a positive
        // y scale.
        Assert.True(Tr("Ball").localScale.y < 0);
        Run("hit Ball block", "wait 1.1");
        Assert.Equal(8, Get<Rigidbody2D>("Ball").velocity.y);
        Assert.True(Tr("Ball").localScale.y > 0);

        while (Tr("SpikeBar").localPosition.y >= 0) Run("wait 0.05");
        // SpikeBar first drops below 0 only after game time 2; when hit on Block, it returns to 0
        // within 5 s.
        Assert.True(Time.time > 2);
        Run("hit SpikeBar Block", "wait 5");
        Assert.Equal(0, Tr("SpikeBar").localPosition.y);

        Run("wait 4");
        // After 4 more seconds SpikeDrop has gravity, and hitting its wall puts it back at local y
        // 1.
        Assert.True(Get<Rigidbody2D>("DropSet/SpikeDrop").gravityScale > 0);
        Run("hit DropSet/SpikeDrop DropSet/Wall");
        Assert.Equal(1, Tr("DropSet/SpikeDrop").localPosition.y);

        Animator bubble = Get<Animator>("magma/magmabubble");
        // Polls for up to 2 s until the bubble pops, then up to 1 s for it to return to idle.
        for (float end = Time.time + 2; !bubble.GetBool("Is Pop") && Time.time < end; ) Run("wait 0.05");
        Assert.True(bubble.GetBool("Is Pop"));
        for (float end = Time.time + 1; bubble.GetBool("Is Pop") && Time.time < end; ) Run("wait 0.05");
        Assert.True(bubble.GetBool("Is Idle"));
    }
}
