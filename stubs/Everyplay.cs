// Stand-in for the Everyplay replay service: recording is a flag; each call prints one line.
using System;

public static class Everyplay
{
    static bool recording;

    public static void StartRecording() { recording = true; Console.WriteLine("Everyplay.StartRecording"); }
    public static void StopRecording() { recording = false; Console.WriteLine("Everyplay.StopRecording"); }
    public static bool IsRecording() { return recording; }
    public static void SetMetadata(string key, object value) { Console.WriteLine("Everyplay.SetMetadata " + key + " " + value); }
    public static void ShowSharingModal() { Console.WriteLine("Everyplay.ShowSharingModal"); }
}
