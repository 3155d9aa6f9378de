/*
 * Boots a fresh data directory into scene 2 and checks that a first boot reads a zero score, plane
 * index 0 and all six planes locked. It then unlocks one plane and requires both save files to
 * survive a second host run byte for byte.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SaveFileTests
{
    private static readonly string[] Planes = { GameConstants.PAPERPLANE, GameConstants.BIRDPLANE, GameConstants.OGPLANE, GameConstants.PLANE_TPlane, GameConstants.HOOGEPLANE, GameConstants.CARPLANE };

    [Fact]
    public void FirstBootCreatesTheSaveFilesAndLaterBootsKeepThem()
    {
        string data = HostRun.FreshInProcessData();
        // Engine output is discarded, since this test checks values and files, not text.
        Engine.Out = TextWriter.Null;
        Engine.RegisterScene(2, MainScene.Build);
        Engine.LoadScene(2);
        Engine.Frame();
        Engine.Frame();

        GameControl gameControl = new GameControl();
        UnlockablesControl unlockables = new UnlockablesControl();
        Assert.Equal(0f, gameControl.LoadScore());
        Assert.Equal(0, gameControl.LoadPlaneIndex());
        Assert.All(Planes, plane => Assert.True(unlockables.GetIsPlaneLocked(plane)));

        unlockables.SetPlaneToUnlocked(GameConstants.OGPLANE);
        Assert.False(unlockables.GetIsPlaneLocked(GameConstants.OGPLANE));
        // Exactly five stay locked, so unlocking OGPLANE changed no other plane.
        Assert.Equal(5, System.Array.FindAll(Planes, plane => unlockables.GetIsPlaneLocked(plane)).Length);

        // The snapshots are taken after the unlock, so a later boot that rewrote or reset either
        // file would show up here.
        byte[] game = File.ReadAllBytes(Path.Combine(data, "game.dat"));
        byte[] unlocked = File.ReadAllBytes(Path.Combine(data, "u0001.dat"));
        HostRun.Run(data, "wait 15");
        Assert.Equal(game, File.ReadAllBytes(Path.Combine(data, "game.dat")));
        Assert.Equal(unlocked, File.ReadAllBytes(Path.Combine(data, "u0001.dat")));
    }
}
