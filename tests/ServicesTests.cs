/*
 * Checks the ending sequence and the services started on the title scene, by polling frames and
 * reading the log.
 */
using Xunit;
using static Play;

public class ServicesTests
{
    [Fact]
    public void EndingPlaysItsFramesRingsThePhoneAndFadesToTheTitle()
    {
        Start("scEnding", "", "wait 2.1");
        Assert.NotNull(Obj("Ending2"));
        // the phone rings in flickers: Ending3 and Ending4 in turn, then on to the last frame
        int flickers = 0;
        bool ringing = false, last = false;
        // Polls every 0.1 s until the scene changes, bounded by game time 40; a flicker is counted
        // each time Ending3 appears after being absent.
        while (Scene == "scEnding" && UnityEngine.Time.time < 40)
        {
            Run("wait 0.1");
            if (Obj("Ending3") != null && !ringing) flickers++;
            ringing = Obj("Ending3") != null;
            last |= Obj("Ending11") != null;
        }
        Assert.True(flickers >= 3);
        Assert.True(last);
        Assert.Equal("scMain", Scene);
    }

    [Fact]
    public void AnalyticsSessionAndGooglePlayGamesSignInStartWithTheGame()
    {
        string log = Start("scMain", "", "wait 0.1");
        // The analytics session must be logged before the first screen.
        Assert.True(log.IndexOf("GoogleAnalytics.StartSession") < log.IndexOf("GoogleAnalytics.LogScreen Play Game"));
        Assert.Contains("PlayGamesPlatform.Activate", log);
        Assert.Contains("PlayGamesPlatform.Authenticate", log);
        Assert.IsType<GooglePlayGames.PlayGamesPlatform>(UnityEngine.Social.Active);
    }
}
