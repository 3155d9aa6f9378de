/*
 * Connects the game to Google Play Games through Unity's Social API. It activates the platform and
 * signs in once per app run, posts scores to a single leaderboard and unlocks achievements. The
 * static firstTimeOn flag keeps its value across scene reloads, so later Start calls skip
 * activation. The leaderboard and achievement screens sign in first when needed, then open the UI
 * from the sign-in callback whatever its result. Each achievement method reports progress of 100,
 * which completes the achievement in one call, and no result callback uses its success value.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayServices : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads for as long as the app runs.
    /// </summary>
    static bool firstTimeOn = true;

    void Start()
    {
        if (firstTimeOn == true)
        {
            // Makes PlayGamesPlatform the active Social implementation, so later Social calls go
            // to Google Play Games. This must happen before LogInUser.
            PlayGamesPlatform.Activate();

            // Try to login the user
            LogInUser();
        }

        // Cleared after the first Start, so any later instance does not activate or sign in again.
        firstTimeOn = false;
    }

    void LogInUser ()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void PostScoreToLeaderboard (float _score)
    {
        // The leaderboard takes a long, so the score is scaled by 100 to keep two decimals. For
        // example, 12.345 becomes 1234, because the cast truncates.
        long score = (long)(_score * 100);

        // The leaderboard is addressed by this ID string, which must match the ID used when
        // showing it below.
        Social.ReportScore(score, "LEADERBOARD_TOP_SCORES_ID", (bool success) =>
        {
            // Handle success or failure
        });
    }

    public void ShowTheLeaderboard()
    {
        // Opens the leaderboard straight away when the user is already signed in.
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_TOP_SCORES_ID");
        }
        else
        {
            // Asks for sign-in first, and the callback opens the leaderboard whether or not
            // sign-in succeeded.
            Social.localUser.Authenticate((bool success) =>
            {
                PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_TOP_SCORES_ID");
            });
        }
    }

    public void ShowAllAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            // Same flow as the leaderboard: sign in, then open the achievements UI from the
            // callback.
            Social.localUser.Authenticate((bool success) =>
            {
                Social.ShowAchievementsUI();
            });
        }
    }

    public static void KilledThreeBirdsWithOnePlane ()
    {
        // A progress of 100.0 marks the achievement complete; each ID string names one
        // achievement.
        Social.ReportProgress("ACHIEVEMENT_KILLED_THREE_BIRDS_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void FlashOnThenOff ()
    {
        Social.ReportProgress("ACHIEVEMENT_FLASH_ON_THEN_OFF_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void YoureSoVane ()
    {
        Social.ReportProgress("ACHIEVEMENT_YOURE_SO_VANE_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void OverTheWhaleAndFarAway ()
    {
        Social.ReportProgress("ACHIEVEMENT_OVER_THE_WHALE_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void HarmlessTrees ()
    {
        Social.ReportProgress("ACHIEVEMENT_HARMLESS_TREES_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void InfiniteScreenage ()
    {
        Social.ReportProgress("ACHIEVEMENT_INFINITE_SCREENAGE_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void EscapedDeathFiftyTimes ()
    {
        Social.ReportProgress("ACHIEVEMENT_ESCAPED_DEATH_50_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void EscapedOneHundredDeaths ()
    {
        Social.ReportProgress("ACHIEVEMENT_ESCAPED_DEATH_100_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void OneHundredSecondsAintNothin ()
    {
        Social.ReportProgress("ACHIEVEMENT_100_SECONDS_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void LivingOnTheEdgeForFiveHundredSeconds ()
    {
        Social.ReportProgress("ACHIEVEMENT_500_SECONDS_ON_EDGE_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void OneThousand ()
    {
        Social.ReportProgress("ACHIEVEMENT_1000_SECONDS_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }

    public static void UnlockedAllPlanes ()
    {
        Social.ReportProgress("ACHIEVEMENT_UNLOCKED_ALL_PLANES_ID", 100.0f, (bool success) =>
        {
            // Handle success or failure
        });
    }
    
}
