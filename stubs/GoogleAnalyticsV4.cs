// Stand-in for Google Analytics (GoogleAnalyticsV4): each call prints one line.
using System;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    /// <summary>
    /// Nothing reaches Google Analytics here, unlike the real plugin.
    /// </summary>
    public void StartSession() { Console.WriteLine("GoogleAnalytics.StartSession"); }
    public void LogScreen(string title) { Console.WriteLine("GoogleAnalytics.LogScreen " + title); }
    public void LogEvent(string category, string action, string label, long value) { Console.WriteLine("GoogleAnalytics.LogEvent " + category + " " + action + " " + label + " " + value); }
    public void DispatchHits() { Console.WriteLine("GoogleAnalytics.DispatchHits"); }
}
