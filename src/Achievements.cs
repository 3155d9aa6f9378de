/*
 * Gives game code one static place to report achievements. Each public method takes no arguments
 * and passes straight through to a single GooglePlayServices method, so callers never call that
 * service directly. Nothing here counts or stores progress; callers decide when a goal has been
 * met.
 */
using UnityEngine;

public static class Achievements
{

    /// <summary>
    /// BirdMove calls this on each player strike once its shared fallen-bird count reaches three,
    /// so it can run several times in one round.
    /// </summary>
    public static void KillThreeBirdsWithOnePlane()
    {
        GooglePlayServices.KilledThreeBirdsWithOnePlane();
    }

    public static void LivedThroughTheStrongestFlash()
    {
        GooglePlayServices.FlashOnThenOff();
    }

    public static void FlewThroughTheWindmillVane()
    {
        GooglePlayServices.YoureSoVane();
    }

    public static void FlewOverTheWhale()
    {
        GooglePlayServices.OverTheWhaleAndFarAway();
    }

    public static void FlewThroughHarmlessTrees()
    {
        GooglePlayServices.HarmlessTrees();
    }

    public static void TeleportingLover()
    {
        GooglePlayServices.InfiniteScreenage();
    }

    public static void FiftyCloseCalls()
    {
        GooglePlayServices.EscapedDeathFiftyTimes();
    }

    public static void OneHundredCloseCalls()
    {
        GooglePlayServices.EscapedOneHundredDeaths();
    }

    public static void OneHundredScoreTime()
    {
        GooglePlayServices.OneHundredSecondsAintNothin();
    }

    public static void FiveHundredScoreTime()
    {
        GooglePlayServices.LivingOnTheEdgeForFiveHundredSeconds();
    }

    public static void OneThousandScoreTime()
    {
        GooglePlayServices.OneThousand();
    }

    public static void UnlockedAllPlanes()
    {
        GooglePlayServices.UnlockedAllPlanes();
    }
}
