// Plays the game as the example does: a fresh world and empty PlayerPrefs, the example's scenes,
// the example's commands; what the stand-ins and Debug.Log print is returned.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static StringWriter output;

    static Play()
    {
        // Each test process gets its own PlayerPrefs file, so concurrent runs cannot read each
        // other's saves.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "notalone-tests-" + Environment.ProcessId));
    }

    // PlayerPrefs set before the scene loads, as a player's earlier games left them
    public static string Start(string scene, string prefs, params string[] commands)
    {
        Engine.Reset();
        foreach (string pref in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
        // The writer is renewed only here, so Run returns everything logged since the last Start.
        output = new StringWriter();
        Console.SetOut(output);
        Program.Start(scene);
        return Run(commands);
    }

    public static string Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
        string log = output.ToString();
        // Any exception text in the log fails the test.
        Assert.DoesNotContain("Exception", log);
        return log;
    }

    public static GameObject Obj(string path) { return GameObject.Find(path); }
    public static T Get<T>(string path) where T : Component { return GameObject.Find(path).GetComponent<T>(); }
    public static string Scene { get { return Application.loadedLevelName; } }
}
