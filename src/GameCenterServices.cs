/*
 * Wraps Unity's Social API. The first GameCenterServices to start authenticates the local user,
 * and static methods post a score and mark achievements complete. The achievements screen signs in
 * on demand and opens only on success. Every report callback ignores its result.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenterServices : MonoBehaviour {

    /// <summary>
    /// Static, so it survives scene reloads for the life of the process, and login runs only once
    /// even if the component is created again.
    /// </summary>
    static bool firstTimeOn = true;

    void Start() 
    {
        if (firstTimeOn)
        {
            LogInUser();
        }
        firstTimeOn = false;
    }
    #region Login

    void LogInUser() 
    {
        // The callback ignores the success flag, so nothing here reacts to a failed login;
        // ShowAllAchievements checks authentication again before opening the UI.
        Social.localUser.Authenticate((bool success) =>
        { 
        });
    }
    #endregion

    #region Post Player Score To Leaderboard

    public static void PostScoreToLeaderboard(float _score)
    {
        // The score is scaled by 100 and truncated to a whole number, so 7.25 is reported as 725.
        long score = (long)(_score * 100);

        Social.ReportScore(score, "LEADERBOARD_ID", (bool success) => 
        {
        
        });
    }
    #endregion

    #region ACHIEVEMENTS

    public void ShowAllAchievements() 
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI(); 
        }
        else 
        {
            Social.localUser.Authenticate((bool success) => 
            { 
                if (success)
                {
                  Social.ShowAchievementsUI();
                }
            });
        }
    }

    public static void KilledThreeBirdsWithOnePlane()
    {
        // A progress value of 100 marks the achievement fully complete; the same holds for each
        // method below.
        Social.ReportProgress("ACHIEVEMENT_ID_01", 100, (bool success) => { });
    }

    public static void FlashOnThenOff()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_02", 100, (bool success) => { });
    }

    public static void YoureSoVane()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_03", 100, (bool success) => { });
    }

    public static void OverTheWhaleAndFarAway()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_04", 100, (bool success) => { });
    }

    public static void HarmlessTrees()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_05", 100, (bool success) => { });
    }

    public static void InfiniteScreenage()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_06", 100, (bool success) => { });
    }

    public static void EscapedDeathFiftyTimes()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_07", 100, (bool success) => { });
    }

    public static void EscapedOneHundredDeaths()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_08", 100, (bool success) => { });
    }

    public static void OneHundredSecondsAintNothin()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_09", 100, (bool success) => { });
    }

    public static void LivingOnTheEdgeForFiveHundredSeconds()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_10", 100, (bool success) => { });
    }

    public static void OneThousand()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_11", 100, (bool success) => { });
    }

    public static void UnlockedAllPlanes()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_12", 100, (bool success) => { });
    }

    #endregion
}
