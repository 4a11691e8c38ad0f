// Stand-in for the Vungle video ads plug-in: playing an ad prints a line and raises the ad-finished event.
using System;

public static class Vungle
{
    public static event Action onAdFinishedEvent;

    public static void init(string appId) { Console.WriteLine("Vungle.init " + appId); }

    public static void playAd()
    {
        Console.WriteLine("Vungle.playAd");
        if (onAdFinishedEvent != null) onAdFinishedEvent();
    }
}
