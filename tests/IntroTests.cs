/*
 * Drives the host process through the splash and the tutorial with typed commands, and checks what
 * its screen command and log print. Each test starts from a new data folder, so the first run
 * finds no saved progress; the splash test then runs again on the same folder to see what changes.
 */
using Xunit;

public class IntroTests
{
    [Fact]
    public void SplashLoadsTheTutorialOnTheFirstRunAndTheMenuLater()
    {
        string data = HostRun.NewData();
        // The two screens come 1.5 and 7.5 seconds in. The last wait brings the run to 13.6
        // seconds, the same span the second run waits.
        string first = HostRun.Run(data, "wait 1.5", "screen", "wait 6", "screen", "wait 6.1");
        Assert.Contains("text IntroText: Created By", HostRun.After(first, "> screen"));
        // Searching from the first wait 6 skips the first screen, so the warning has to appear in
        // the second one.
        Assert.Contains("text IntroText: Warning: Game contains screen flashes", HostRun.After(first, "wait 6"));
        Assert.Contains("scene: 1 loaded", HostRun.After(first, "wait 6.1"));

        // This run reuses the first run's folder, so whatever that run saved now sends the splash
        // to scene 2.
        string later = HostRun.Run(data, "wait 13.6");
        Assert.Contains("scene: 2 loaded", later);
        Assert.DoesNotContain("scene: 1 loaded", later);
    }

    [Fact]
    public void TutorialConfirmsEachWayToFlyAndSavesTheChoice()
    {
        string data = HostRun.NewData();
        string output = HostRun.Run(data, "wait 16.5",
            "touch 300 500 1", "screen", "wait 1",
            "wait 2.5", "touch 1700 500 1", "wait 1", "screen",
            "wait 2", "tilt -1 0.5", "tilt 1 0.5", "wait 1", "screen",
            "wait 3", "screen", "press Tilt", "wait 8", "screen");
        // Text before the first screen command ends up in screens[0], so screens[1] is the output
        // of the first screen.
        string[] screens = output.Split("> screen");
        Assert.Contains("text InstructionText: Nice!", screens[1]);
        // Steered left past the tower, the plane came in at the right.
        Assert.Matches(@"plane PlayerPlane at x [1-6]\d\.", screens[1]);
        Assert.Contains("text InstructionText: Awesome!", screens[2]);
        Assert.Contains("text InstructionText: Radical!", screens[3]);
        Assert.Contains("button Tilt", screens[4]);
        Assert.Contains("scene: 2 loaded", screens[4]);
        Assert.Contains("controllerSetting=1", System.IO.File.ReadAllText(System.IO.Path.Combine(data, "PlayerPrefs.txt")));
    }
}
