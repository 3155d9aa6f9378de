/*
 * Plays whole runs. Most tests drive the host process with typed touches, waits and presses, and
 * split its output at each screen command. Two tests instead run the game inside this process
 * through Program and Engine, so the Autopilot can read the scene each frame; they capture the
 * output through Engine.Out. StartAndPark gives several tests a plane parked off the middle, so
 * they survive long enough to check timers and close calls.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// A short touch to the right and one as short to the left leave the plane still at x 30, clear
    /// of the birds in the middle until the stages bring bigger things.
    /// </summary>
    private static readonly string[] StartAndPark = { HostRun.ToMenu, "press Start", "touch 1700 500 0.25", "wait 0.6", "touch 200 500 0.25" };

    /// <summary>
    /// Builds a new array, so StartAndPark itself is never changed.
    /// </summary>
    private static string[] Then(string[] first, params string[] more) { return first.Concat(more).ToArray(); }

    private static float PlaneX(string screen)
    {
        // Takes the x of the first plane line. InvariantCulture makes the dot parse as the decimal
        // point on any machine.
        return float.Parse(Regex.Match(screen, @"plane .* at x (-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void StartingARunShowsTheGameUIThenTheTimer()
    {
        // 1.1 seconds after Start the game's buttons are out but the timer is not yet shown. Four
        // seconds later it shows hundredths, and the close calls read 0000.
        string output = HostRun.Run(HostRun.PastTutorial(), HostRun.ToMenu, "press Start", "wait 1.1", "screen", "wait 4", "screen");
        string[] screens = output.Split("> screen");
        Assert.DoesNotContain("button Start", screens[1]);
        Assert.Contains("button Pause", screens[1]);
        Assert.DoesNotContain("TimerText", screens[1]);
        Assert.Matches(@"text TimerText: \d+\.\d\d", screens[2]);
        Assert.Contains("text CloseCallText: 0000", screens[2]);
        Assert.Contains("sound: play beginningSectionMusic", output);
    }

    [Fact]
    public void TouchAndTiltSteerAndTheTowersTeleport()
    {
        // A long press at high sensitivity banks the plane so far that it sinks; the tower still
        // brings it in at the other side, level.
        string data = HostRun.PastTutorial();
        // The line is added to the prefs before the host starts, so the run begins at this
        // sensitivity.
        File.AppendAllText(Path.Combine(data, "PlayerPrefs.txt"), "planeMovementSpeed=22\n");
        // Touching right banks the plane to a negative angle. The long touch carries it into a
        // tower, and it comes in level at y 0 with bank 0. Touching left then banks it positive,
        // and the 60-second wait ends in game over.
        string output = HostRun.Run(data, HostRun.ToMenu, "press Start", "wait 1.1",
            "touch 1700 500 0.5", "screen", "wait 0.6", "touch 1700 500 1", "wait 1", "screen", "touch 200 500 0.4", "screen", "wait 60", "screen");
        string[] screens = output.Split("> screen");
        Assert.True(PlaneX(screens[1]) > 0f);
        Assert.Matches(@"banked -\d+", screens[1]);
        Assert.Matches(@"plane .* y -?0\.0, banked 0\n", screens[2]);
        Assert.Matches(@"banked [1-9]\d*", screens[3]);
        Assert.Matches(@"log: Teleport count: [1-9]", output);
        Assert.Contains("text GameOverText: Game Over", screens[4]);

        // Switches the controls to Tilt in the same folder, so the next run starts in tilt mode
        // and a tilt of 1 moves the plane right.
        HostRun.Run(data, HostRun.ToMenu, "press Options", "press Controls", "press Back");
        string tilted = HostRun.Run(data, HostRun.ToMenu, "press Start", "wait 1.1", "tilt 1 0.5", "screen");
        Assert.True(PlaneX(HostRun.LastScreen(tilted)) > 0f);
    }

    /// <summary>
    /// Starts the host in this process, with the sensitivity at its highest for the autopilot, and
    /// presses Start.
    /// </summary>
    private static StringWriter FlyInProcess()
    {
        // An earlier run in this process ends first, so that what it saves on the way out is cleared.
        Engine.Reset();
        // Without the data from earlier in-process runs, the menu starts from its default
        // sensitivity.
        string data = HostRun.PastTutorial(HostRun.FreshInProcessData());
        StringWriter output = new StringWriter();
        Engine.Out = output;
        Program.Start(new[] { "--data", data, "--seed", "1" });
        // From medium, three presses give very high, the setting Autopilot.Fly needs.
        foreach (string line in new[] { HostRun.ToMenu, "press Options", "press Sensitivity", "press Sensitivity", "press Sensitivity", "press Back", "press Start" })
        {
            Program.Run(line);
        }
        return output;
    }

    [Fact]
    public void StagesFollowEachOtherAndStartAgain()
    {
        StringWriter output = FlyInProcess();
        Autopilot autopilot = new Autopilot();
        // A second play of the snow music shows the stages have wrapped round. The 230-second cap
        // ends the loop if that never happens.
        for (int i = 0; i < 230 && Regex.Matches(output.ToString(), "play snowSectionMusic").Count < 2; i++)
        {
            autopilot.Fly(1f);
        }
        string[] stages = Regex.Matches(output.ToString(), @"sound: play (\w+)SectionMusic").Select(m => m.Groups[1].Value).ToArray();
        // After mallard the cycle starts again at snow, not at beginning.
        Assert.Equal(new[] { "beginning", "snow", "cardinal", "pirateShip", "whale", "mallard", "snow" }, stages);
        Assert.Contains("sound: play rainSectionSounds", output.ToString());
        Assert.Contains("sound: one shot pirateShipFiringCannon", output.ToString());
        Assert.Contains("sound: one shot whalePopOutOfWater", output.ToString());
    }

    [Fact]
    public void ACrashKillsOnceAndBringsTheGameOverScreen()
    {
        // With no input the plane meets something within 40 seconds.
        string output = HostRun.Run(HostRun.PastTutorial(), HostRun.ToMenu, "press Start", "wait 40", "screen");
        string screen = HostRun.LastScreen(output);
        Assert.Contains(", crashed", screen);
        Assert.Contains("text GameOverText: Game Over", screen);
        Assert.Contains("button Retry", screen);
        // A single Teleport count log line shows the death was handled once.
        Assert.Single(Regex.Matches(output, "log: Teleport count:"));
        Assert.Contains("sound: play planeHitSound on Body", output);
        Assert.Contains("sound: stop beginningSectionMusic", output);
    }

    [Fact]
    public void TheTimerAndCloseCallsCountAndTheBestTimeIsSaved()
    {
        // 20 seconds after parking, the timer reads between 10 and 19.99 and at least one close
        // call is counted. By 30 seconds later the run is over, and in a new folder the best time
        // equals that run's time.
        string output = HostRun.Run(HostRun.PastTutorial(), Then(StartAndPark, "wait 20", "screen", "wait 30", "screen"));
        string[] screens = output.Split("> screen");
        Assert.Matches(@"text TimerText: 1\d\.\d\d\n", screens[1]);
        Assert.Matches(@"text CloseCallText: 00(0[1-9]|[1-9]\d)\n", screens[1]);
        string time = Regex.Match(screens[2], @"text TimerText: ([\d.]+)").Groups[1].Value;
        Assert.Contains("text HighScoreText: Best : " + time, screens[2]);
    }

    [Fact]
    public void GameOverAnnouncesUnlockedPlanesAndItsButtonsWork()
    {
        string data = HostRun.PastTutorial();
        // Screens every half second for 35 seconds, so the unlock message is printed whenever it
        // appears.
        string[] watch = Enumerable.Repeat(new[] { "wait 0.5", "screen" }, 70).SelectMany(pair => pair).ToArray();
        string output = HostRun.Run(data, Then(Then(StartAndPark, watch), "wait 5", "press Credits", "screen", "press Close", "screen", "press Retry", "wait 1.5"));
        Assert.Contains("text UnlockedPlaneText: Unlocked OG Buster!", output);
        string[] screens = output.Split("> screen");
        // The credits panel hides Retry. After Close and Retry, the last screen shows Retry again
        // and scene 2 reloaded.
        Assert.Contains("text CreditsText", screens[screens.Length - 2]);
        Assert.DoesNotContain("button Retry", screens[screens.Length - 2]);
        Assert.Contains("button Retry", screens[screens.Length - 1]);
        Assert.Contains("scene: 2 loaded", screens[screens.Length - 1]);
        Assert.DoesNotContain("error:", HostRun.After(output, "> press Retry"));

        // In the next run the newly unlocked OG plane has a button one step right of the default.
        string later = HostRun.Run(data, HostRun.ToMenu, "press Choose plane", "press Right", "screen");
        Assert.Contains("button OG plane\n", HostRun.LastScreen(later));
    }

    [Fact]
    public void PauseStopsTimeAndResumingCountsDown()
    {
        string output = HostRun.Run(HostRun.PastTutorial(), Then(StartAndPark, "wait 5", "press Pause", "screen", "wait 2", "screen",
            "press Pause", "wait 0.1", "screen", "wait 1", "screen", "wait 1", "screen", "wait 1", "screen", "wait 1.5", "screen"));
        string[] screens = output.Split("> screen");
        // The label keeps the match to the timer's value, and the added newline keeps a shorter
        // value from matching a longer one.
        string timer = Regex.Match(screens[1], @"TimerText: [\d.]+").Value;
        Assert.Contains(timer + "\n", screens[2]);
        Assert.Contains("sound: listener paused", HostRun.After(output, "> press Pause"));
        // After unpausing, the countdown goes 3, 2, 1 a second apart, then Go!, and only then does
        // the timer move on.
        Assert.Contains("text PauseCountdownText: 3", screens[3]);
        Assert.Contains("text PauseCountdownText: 2", screens[4]);
        Assert.Contains("text PauseCountdownText: 1", screens[5]);
        Assert.Contains("text PauseCountdownText: Go!", screens[6]);
        Assert.DoesNotContain(timer + "\n", screens[7]);
        Assert.Contains("sound: listener resumed", screens[6]);
    }

    [Fact]
    public void AchievementsAndTheBestTimeAreReportedAndTheButtonsShowThem()
    {
        StringWriter output = FlyInProcess();
        // 105 seconds is past the 100 seconds the achievement needs.
        new Autopilot().Fly(105f);
        // Then it flies straight on until something hits it and the game-over buttons are out.
        for (int i = 0; i < 200; i++)
        {
            Program.Run("wait 1");
            Program.Run("screen");
            // LastScreen returns the screen just printed, so the loop stops as soon as Retry
            // shows.
            if (HostRun.LastScreen(output.ToString()).Contains("button Retry"))
            {
                break;
            }
        }
        foreach (string line in new[] { "press Leaderboards", "press Achievements", "press GameCenterAchievements" })
        {
            Program.Run(line);
        }
        string text = output.ToString().Replace("\r", "");
        string score = Regex.Match(text, @"social: score (\d+) to LEADERBOARD_TOP_SCORES_ID").Groups[1].Value;
        // The leaderboard score is the best time with its dot removed: Best : 104.37 must match a
        // score of 10437.
        Assert.Equal(Regex.Match(text, @"HighScoreText: Best : (\d+)\.(\d\d)").Result("$1$2"), score);
        Assert.Contains("social: achievement ACHIEVEMENT_100_SECONDS_ID 100%", text);
        Assert.Contains("social: leaderboard LEADERBOARD_TOP_SCORES_ID\nsocial:   1. " + score, text);
        Assert.Contains("social:   ACHIEVEMENT_100_SECONDS_ID 100%", HostRun.After(text, "> press Achievements"));
        // Achievements and GameCenterAchievements each print an achievements list, so there must
        // be two.
        Assert.Equal(2, Regex.Matches(HostRun.After(text, "> press Achievements"), @"social: achievements \(\d+\)").Count);
    }

    [Fact]
    public void TheStatsOverlayShowsTimesAndFrameRate()
    {
        // 15 seconds from start, the overlay text holds literal backslash-n pairs, which the regex
        // escapes. The time must start 14 or 15, and FPS must read 60.
        string output = HostRun.Run(HostRun.PastTutorial(), "wait 15", "screen");
        Assert.Matches(@"text InGameStats: \\nTime played since start: 1[45][\d.]*\\nTime played on level : [\d.]+\\nFPS: 60", HostRun.LastScreen(output));
    }
}
