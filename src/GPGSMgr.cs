/*
 * Wraps Google Play Games through Unity's Social API. InitializeGPGS must run first so that Social
 * calls go to PlayGamesPlatform. Achievement progress is reported as a percentage, either full or
 * computed from a value and its goal.
 */
using UnityEngine;
using GooglePlayGames;

public class GPGSMgr : MonoBehaviour {

    public void InitializeGPGS() {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
    }

    public void LoginGPGS() {
        Social.localUser.Authenticate((bool success) => {
        });
    }

    public void ShowAchievements() {
        Social.localUser.Authenticate((bool success) => {
            Social.ShowAchievementsUI();
        });
    }

    /// <summary>
    /// Reports 100 percent, which unlocks the achievement outright.
    /// </summary>
    public void SetAchieveUnlock(string ID) {
        Social.ReportProgress(ID, 100.0f, (bool success) => {
        });
    }

    public void SetAchieveUnlock(string ID, float value, float clearValue) {
        // Converts a count into a percentage: value 5 with clearValue 20 gives 5 / 20 * 100 = 25.
        // A clearValue of 0 yields an infinite or NaN float.
        float parValue = value / clearValue * 100.0f;
        Social.ReportProgress(ID, parValue, (bool success) => {
        });
    }

    /// <summary>
    /// The cast needs PlayGamesPlatform to be the active social platform, as set by InitializeGPGS;
    /// otherwise it throws InvalidCastException.
    /// </summary>
    public void SetIncrementAchievementUnlock(string ID, int value, float clearValue) {
        ((PlayGamesPlatform)Social.Active).IncrementAchievement(ID, value, (bool success) => {
        });
    }
}
