// Stand-in for Google Play Games: Activate makes it Social.Active; there is no sign-in here, so
// Authenticate answers false; achievements print their id and amount.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static bool DebugLogEnabled;

        public static void Activate() { Social.Active = new PlayGamesPlatform(); Console.WriteLine("PlayGamesPlatform.Activate"); }

        public ILocalUser localUser { get { return this; } }
        public void Authenticate(Action<bool> callback) { Console.WriteLine("PlayGamesPlatform.Authenticate: no sign-in here"); callback(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Console.WriteLine("PlayGamesPlatform.ReportProgress " + achievementID + " " + progress); callback(true); }
        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { Console.WriteLine("PlayGamesPlatform.IncrementAchievement " + achievementID + " " + steps); callback(true); }
        public void ShowAchievementsUI() { Console.WriteLine("PlayGamesPlatform.ShowAchievementsUI"); }
    }
}
