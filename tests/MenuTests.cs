/*
 * Checks the main menu through the host: its buttons appearing late, the help pages, and the
 * Options and plane settings that must last into a second run on the same data folder. The
 * plane-choice test and SaveRuleTests call the game's save classes directly in this process, which
 * uses HostRun.InProcessData, so they empty that folder first.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuFadesOutThenShowsItsButtonsWithMusic()
    {
        string output = HostRun.Run(HostRun.PastTutorial(), "wait 13.6", "screen", "wait 1", "screen");
        // The cut at the next wait 1 keeps only the screen taken at 13.6 seconds. The buttons must
        // not be out yet, since ToMenu allows them one more second.
        Assert.DoesNotContain("button Start", HostRun.After(output, "> screen").Split("> wait 1")[0]);
        string menu = HostRun.LastScreen(output);
        foreach (string button in new[] { "Start", "Choose plane", "Options", "Help" })
        {
            // The newline makes the name end the line, so a label that only begins with the same
            // words does not count.
            Assert.Contains("button " + button + "\n", menu);
        }
        Assert.Contains("sound: play mainMenuMusic", output);
    }

    [Fact]
    public void MuteIsShownAndKeptForTheNextRun()
    {
        string data = HostRun.PastTutorial();
        string first = HostRun.Run(data, HostRun.ToMenu, "press Options", "press Mute", "screen", "press Back");
        Assert.Contains("text MuteText: Muted!", HostRun.LastScreen(first));
        Assert.Contains("sound: listener volume 0", first);

        // Muted! is expected before the press, which shows it came from the first run; the press
        // then turns it back to Mute.
        string later = HostRun.Run(data, HostRun.ToMenu, "press Options", "screen", "press Mute", "screen");
        Assert.Contains("text MuteText: Muted!", HostRun.After(later, "> screen"));
        // The newline keeps Muted! from matching here.
        Assert.Contains("text MuteText: Mute\n", HostRun.LastScreen(later));
    }

    [Fact]
    public void SensitivityStepsUpWrapsAndIsKept()
    {
        string data = HostRun.PastTutorial();
        // The first screen shows medium. Three presses reach very high, and a fourth wraps round
        // to very low.
        string first = HostRun.Run(data, HostRun.ToMenu, "press Options", "screen",
            "press Sensitivity", "press Sensitivity", "press Sensitivity", "screen", "press Sensitivity", "screen", "press Back");
        string[] screens = first.Split("> screen");
        Assert.Contains("text SensitivityText: medium\n", screens[1]);
        Assert.Contains("text SensitivityText: very high\n", screens[2]);
        Assert.Contains("text SensitivityText: very low\n", screens[3]);
        // The plain-text prefs file must hold the very low value when the first run ends.
        Assert.Contains("planeMovementSpeed=2", File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")));

        string later = HostRun.Run(data, HostRun.ToMenu, "press Options", "screen");
        Assert.Contains("text SensitivityText: very low\n", HostRun.LastScreen(later));
    }

    [Fact]
    public void ControlsSwitchToTiltAndStaySo()
    {
        string data = HostRun.PastTutorial();
        string first = HostRun.Run(data, HostRun.ToMenu, "press Options", "screen", "press Controls", "screen", "press Back");
        Assert.Contains("text ControlsText: Touch", HostRun.After(first, "> screen"));
        Assert.Contains("text ControlsText: Tilt", HostRun.LastScreen(first));

        string later = HostRun.Run(data, HostRun.ToMenu, "press Options", "screen");
        Assert.Contains("text ControlsText: Tilt", HostRun.LastScreen(later));
    }

    [Fact]
    public void HelpShowsEachPageOnATapThenTheMenu()
    {
        // Each tap moves to the next page. The last screen is taken 0.1 seconds after the third
        // tap, once the help has closed.
        string output = HostRun.Run(HostRun.PastTutorial(), HostRun.ToMenu, "press Help", "screen",
            "tap 900 500", "screen", "tap 900 500", "screen", "tap 900 500", "wait 0.1", "screen");
        string[] screens = output.Split("> screen");
        Assert.Contains("text HelpPage1", screens[1]);
        Assert.DoesNotContain("button Start", screens[1]);
        Assert.Contains("text HelpPage2", screens[2]);
        Assert.Contains("text HelpPage3", screens[3]);
        Assert.DoesNotContain("HelpPage", screens[4]);
        Assert.Contains("button Start", screens[4]);
    }

    [Fact]
    public void ChoosingAnUnlockedPlaneReloadsWithItAndSavesItsIndex()
    {
        // The unlock is written by this process into the folder that is then handed to the host,
        // so the host finds OG plane already unlocked.
        string data = HostRun.PastTutorial(HostRun.FreshInProcessData());
        UnlockablesControl unlockables = new UnlockablesControl();
        unlockables.CreateInitialFile();
        unlockables.SetPlaneToUnlocked(GameConstants.OGPLANE);

        // Left of the default plane is the locked car plane, which has a lock label and no button.
        // Two presses of Right from there reach OG plane, and pressing its button reloads scene 2.
        string output = HostRun.Run(data, HostRun.ToMenu, "press Choose plane", "screen",
            "press Left", "screen", "press Right", "press Right", "screen", "press OG plane", "wait 1.5");
        string[] screens = output.Split("> screen");
        Assert.Contains("button Default plane\n", screens[1]);
        Assert.Contains("text Car plane lock: Locked", screens[2]);
        Assert.DoesNotContain("button Car plane", screens[2]);
        Assert.Contains("button OG plane\n", screens[3]);
        Assert.Contains("scene: 2 loaded", screens[3]);
        // The plane spawned after the reload must be a clone of OG plane.
        Assert.Contains("on OG plane(Clone)", HostRun.After(screens[3], "scene: 2 loaded"));
        // This reads back the index the host saved in the shared folder.
        Assert.Equal(1, new GameControl().LoadPlaneIndex());
    }
}

/// <summary>
/// Checks the save rules directly, with no host, on the in-process data folder.
/// </summary>
public class SaveRuleTests
{
    [Fact]
    public void SavingAScoreKeepsTheBestAndThePlane()
    {
        HostRun.FreshInProcessData();
        GameControl gameControl = new GameControl();
        gameControl.CreateInitialFile();
        gameControl.SavePlaneIndex(4);
        // A lower score saved after a higher one leaves 12.5. The plane index saved earlier must
        // survive both score saves.
        gameControl.SaveScore(12.5f);
        gameControl.SaveScore(3f);
        Assert.Equal(12.5f, gameControl.LoadScore());
        Assert.Equal(4, gameControl.LoadPlaneIndex());

        // Two million is stored as one million, the highest score kept.
        gameControl.SaveScore(2000000f);
        Assert.Equal(1000000f, gameControl.LoadScore());
    }

    [Fact]
    public void UnknownPlanesAreLockedAndForeignFilesRefused()
    {
        string data = HostRun.FreshInProcessData();
        UnlockablesControl unlockables = new UnlockablesControl();
        unlockables.CreateInitialFile();
        // Unlocking a name that is not a known plane leaves it locked.
        unlockables.SetPlaneToUnlocked("NOPLANE");
        Assert.True(unlockables.GetIsPlaneLocked("NOPLANE"));

        // u0001.dat is overwritten with a list holding OG plane, written by BinaryFormatter.
        // Reading the unlocks must then throw SerializationException rather than report the plane
        // as open.
        using (FileStream file = File.Create(Path.Combine(data, "u0001.dat")))
        {
#pragma warning disable SYSLIB0011
            new BinaryFormatter().Serialize(file, new System.Collections.Generic.List<string> { GameConstants.OGPLANE });
#pragma warning restore SYSLIB0011
        }
        Assert.Throws<SerializationException>(() => unlockables.GetIsPlaneLocked(GameConstants.OGPLANE));
    }
}
