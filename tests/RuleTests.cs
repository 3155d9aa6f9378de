/*
 * Checks single game rules in small scenes built in this process with the Build helpers. Load
 * registers each scene under build index 9 and steps it twice, and each test then drives frames
 * itself and reads the components' fields rather than any host output. All of them share
 * HostRun.InProcessData, so those that depend on saved values empty it first.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Build;

/// <summary>
/// The rules the play jobs rest on, each in a small scene that holds only what it needs.
/// </summary>
public class RuleTests
{
    internal static void Load(Action build)
    {
        // The game fixes its save paths when first used, so the scenes here use this process's one
        // data folder.
        Application.persistentDataPath = HostRun.InProcessData;
        // Output is discarded unless a test swaps in its own writer afterwards.
        Engine.Out = TextWriter.Null;
        Time.fixedDeltaTime = 0.02f;
        Engine.RegisterScene(9, () =>
        {
            // The sounds and a GameManager are added before the test's own objects in every scene.
            IntroScenes.Sounds(null);
            Obj("GameManager", null).AddComponent<GameManager>();
            build();
        });
        // The scene is built and stepped two frames before Load returns, so the lambdas have
        // filled the test's locals by then.
        Engine.LoadScene(9);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// The tutorial plane, with a kinematic body and a box of the given size so trigger boxes can
    /// meet it.
    /// </summary>
    private static GameObject Plane(Vector3 size)
    {
        GameObject plane = IntroScenes.TutorialPlane();
        Rigidbody body = plane.AddComponent<Rigidbody>();
        body.isKinematic = true;
        Box(plane, size);
        return plane;
    }

    [Fact]
    public void CloseCallsCountOneOrTwentyFiveStopAt9999AndEarnTheAchievementsTheyPassed()
    {
        CloseCallPoints points = null;
        GameObject enemy = null;
        GameObject near = null;
        GameObject bonus = null;
        Load(() =>
        {
            Plane(Vector3.one);
            Obj("PlayerUnlockedPlanes", null).AddComponent<PlayerUnlockedPlanes>();
            // One plain and one bonus close-call trigger, at x -20 and x 20. The bird waits at z
            // 100, away from both.
            near = Obj("CloseCallTrigger", null, new Vector3(-20f, 0f, 0f), typeof(PlaneCloseCallTrigger));
            bonus = Obj("BonusCloseCallTrigger", null, new Vector3(20f, 0f, 0f), typeof(PlaneCloseCallTrigger));
            bonus.GetComponent<PlaneCloseCallTrigger>().bonusCloseCall = true;
            foreach (GameObject trigger in new[] { near, bonus })
            {
                Box(trigger, new Vector3(4f, 4f, 4f), true);
                trigger.AddComponent<Rigidbody>().isKinematic = true;
            }
            points = Label("CloseCallText", null, "").gameObject.AddComponent<CloseCallPoints>();
            points.bonusPointsText = Label("BonusPointsText", null, "+25").gameObject.AddComponent<ShowBonusPointsText>();
            enemy = Obj("Bird", null, new Vector3(0f, 0f, 100f));
            enemy.tag = GameConstants.enemy;
            Box(enemy, Vector3.one);
        });
        Text text = points.GetComponent<Text>();

        // A plain pass adds 1, giving 0001. A bonus pass adds 25, giving 0026.
        Pass(enemy, near);
        Assert.Equal("0001", text.text);
        Pass(enemy, bonus);
        Assert.Equal("0026", text.text);
        // 400 more bonus passes would add 10000, but the count stops at 9999.
        for (int i = 0; i < 400; i++)
        {
            Pass(enemy, bonus);
        }
        Assert.Equal("9999", text.text);

        StringWriter output = new StringWriter();
        Engine.Out = output;
        // The hit reports the achievements for 50 and 100 close calls, both of which the count has
        // passed.
        PlayerHealth.playerHealth.GotHit();
        Assert.Contains("social: achievement ACHIEVEMENT_ESCAPED_DEATH_50_ID 100%", output.ToString());
        Assert.Contains("social: achievement ACHIEVEMENT_ESCAPED_DEATH_100_ID 100%", output.ToString());
    }

    private static void Pass(GameObject enemy, GameObject trigger)
    {
        // The bird stays in the trigger for two frames, then leaves for two, so each call makes
        // one full pass.
        enemy.transform.position = trigger.transform.position;
        Engine.Frame();
        Engine.Frame();
        enemy.transform.position = new Vector3(0f, 0f, 100f);
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void PlanesUnlockAtTheirThresholds()
    {
        // Resetting every private static flag of PlayerUnlockedPlanes makes this look like a new
        // app run.
        HostRun.FreshInProcessData();
        // The game keeps what was unlocked in static flags for the rest of the app's run, and
        // other tests in this process have had runs of their own: this run starts as a new one.
        foreach (System.Reflection.FieldInfo flag in typeof(PlayerUnlockedPlanes).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
        {
            flag.SetValue(null, false);
        }
        PlayerUnlockedPlanes unlocked = null;
        Load(() =>
        {
            unlocked = Obj("PlayerUnlockedPlanes", null).AddComponent<PlayerUnlockedPlanes>();
            unlocked.displayUnlockedPlanes = Label("UnlockedPlaneText", null, "").gameObject.AddComponent<DisplayUnlockedPlanesText>();
        });
        UnlockablesControl file = new UnlockablesControl();
        string[] planes = { GameConstants.OGPLANE, GameConstants.BIRDPLANE, GameConstants.PAPERPLANE, GameConstants.HOOGEPLANE, GameConstants.CARPLANE, GameConstants.PLANE_TPlane };
        // Each score, and the planes unlocked by then in the order above.
        (float time, ushort closeCalls, int unlockedSoFar)[] runs = { (9.99f, 2, 0), (10f, 2, 1), (3f, 3, 2), (60f, 10, 3), (400f, 24, 5), (0f, 25, 6) };
        foreach (var run in runs)
        {
            unlocked.Score_Time = run.time;
            unlocked.Score_CloseCallsPoints = run.closeCalls;
            unlocked.CheckScoresToSeeWhatPlanePlayerUnlocked();
            for (int i = 0; i < planes.Length; i++)
            {
                // Plane i must be locked exactly when i is at or past that run's count, so earlier
                // unlocks stay after a lower score.
                Assert.Equal(i >= run.unlockedSoFar, file.GetIsPlaneLocked(planes[i]));
            }
        }
    }

    [Fact]
    public void TheTimerReadsSecondsAndHundredthsAndTheBestTimeToo()
    {
        HostRun.FreshInProcessData();
        // The best time is saved before the scene loads, so GameOver shows it as soon as it
        // starts.
        new GameControl().SaveScore(7.05f);
        Text timer = null;
        Text best = null;
        Load(() =>
        {
            Plane(Vector3.one);
            timer = Label("TimerText", null, "").gameObject.AddComponent<TimerScript>().GetComponent<Text>();
            GameObject gameOver = Canvas("GameOverCanvas");
            best = Label("HighScoreText", gameOver, "");
            Set(gameOver.AddComponent<GameOver>(), "highScoreText", best);
            Set(gameOver.GetComponent<GameOver>(), "creditsPanel", Obj("CreditsPanel", gameOver));
        });
        // After the two frames of Load, the timer reads a small value such as 0.03.
        Assert.Matches(@"^0\.0[1-9]$", timer.text);
        Assert.Equal("Best : 7.05", best.text);
    }

    [Fact]
    public void TheTeleportOffsetFollowsTheChosenPlane()
    {
        HostRun.FreshInProcessData();
        // Plane index 5 is saved, so ChoosePlayerPlane spawns the sixth of the seven prefabs.
        new GameControl().SavePlaneIndex(5);
        GameObject right = null;
        Load(() =>
        {
            GameObject[] planes = new GameObject[7];
            for (int i = 0; i < planes.Length; i++)
            {
                planes[i] = Prefab(Plane(new Vector3(2f, 2f, 2f)));
            }
            Set(Obj("PlayerPlane", null).AddComponent<ChoosePlayerPlane>(), "planeObjects", planes);
            Obj("TeleportCounter", null).AddComponent<TeleportCounter>();
            GameObject left = Obj("LeftTower", null, new Vector3(-73f, 0f, 0f));
            right = Obj("RightTower", null, new Vector3(73f, 0f, 0f));
            Box(right, new Vector3(2f, 60f, 60f), true);
            TeleportPlayer wall = right.AddComponent<TeleportPlayer>();
            wall.rightSide = true;
            Set(wall, "oppositePositionForTeleport", left.transform);
        });
        Transform plane = ChoosePlayerPlane.GetTransformOfPlane();
        plane.position = right.transform.position;
        Engine.Frame();
        Engine.Frame();
        // The plane starts at the right tower. For this plane, teleporting puts it 38 in from the
        // left tower, at x -35.
        Assert.Equal(-73f + 38f, plane.position.x, 3);
    }

    [Fact]
    public void TouchesInTheMiddleDoNothingAndSpeedStopsAt2Point5AFrame()
    {
        Transform plane = null;
        Load(() => plane = Plane(Vector3.one).transform);
        // 60 frames touching the middle, at x 960, leave the plane at x 0.
        Program.Play(60, new Vector2(960f, 500f), 0f);
        Assert.Equal(0f, plane.position.x);
        // 240 frames held on the right reach the top speed, so one more frame moves the plane
        // exactly 2.5.
        Program.Play(240, new Vector2(1700f, 500f), 0f);
        Vector3 before = plane.position;
        Input.touches.Add(new Touch { position = new Vector2(1700f, 500f), phase = TouchPhase.Stationary });
        Engine.Frame();
        Input.touches.Clear();
        Assert.Equal(2.5f, Vector3.Distance(before, plane.position), 3);
    }
}
