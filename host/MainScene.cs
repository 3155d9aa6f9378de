// Scene 2 (main): menu, play, pause and game over, built as its scene file would hold it. The
// world the plane flies over is in World.cs.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class MainScene
{
    /// <summary>
    /// The planes in the order of Unlockables.Planes; the sections of the plane carousel follow it.
    /// </summary>
    private static readonly string[] PlaneNames = { "Default plane", "OG plane", "Paper plane", "Bird plane", "Plane T", "Hooge plane", "Car plane" };

    public static void Build()
    {
        // First, so that the chosen plane exists when the rest of the scene looks for it.
        GameObject[] planes = new GameObject[PlaneNames.Length];
        for (int i = 0; i < planes.Length; i++)
        {
            planes[i] = PlanePrefab(PlaneNames[i], i == 6);
        }
        ChoosePlayerPlane choosePlayerPlane = Obj("PlayerPlane", null).AddComponent<ChoosePlayerPlane>();
        Set(choosePlayerPlane, "planeObjects", planes);

        GameObject menu = Canvas("MainMenu");
        GameObject optionsPanel = Obj("OptionsPanel", menu, typeof(RectTransform));
        MuteButtonText muteText = Label("MuteText", optionsPanel, "Mute").gameObject.AddComponent<MuteButtonText>();
        SoundManager soundManager = IntroScenes.Sounds(muteText);
        Sound<PlaneHitSoundManager>("PlaneHitSoundManager", null);
        Obj("GameManager", null).AddComponent<GameManager>();
        GameObject camera = Obj("Main Camera", null);
        camera.AddComponent<MainCamera>();
        Obj("CameraShake", camera).AddComponent<CameraShake>();
        Obj("SlowMotion", null).AddComponent<SlowMotion>();
        GooglePlayServices googlePlay = Obj("GooglePlayServices", null).AddComponent<GooglePlayServices>();
        GameCenterServices gameCenter = Obj("GameCenterServices", null).AddComponent<GameCenterServices>();
        Obj("TeleportCounter", null).AddComponent<TeleportCounter>();

        ControllerManager controllerManager = Obj("ControllerManager", null).AddComponent<ControllerManager>();
        ControllerSetupText controlsText = Label("ControlsText", optionsPanel, "").gameObject.AddComponent<ControllerSetupText>();
        Set(controllerManager, "controllerSetupText", controlsText);
        PlayerPreferences preferences = Obj("PlayerPreferences", null).AddComponent<PlayerPreferences>();
        SensitivityButtonText sensitivityText = Label("SensitivityText", optionsPanel, "").gameObject.AddComponent<SensitivityButtonText>();
        Set(sensitivityText, "playerPreferences", preferences);
        Set(preferences, "sensitivityButtonText", sensitivityText);

        // The game UI; StartGame switches it off until a run starts.
        GameObject gameUI = Canvas("GameUI");
        gameUI.tag = "GameUI";
        GameObject timer = Label("TimerText", gameUI, "0.00").gameObject;
        timer.AddComponent<TimerScript>();
        timer.SetActive(false);
        GameObject closeCalls = Label("CloseCallText", gameUI, "0000").gameObject;
        closeCalls.AddComponent<CloseCallPoints>().bonusPointsText = Label("BonusPointsText", gameUI, "+25").gameObject.AddComponent<ShowBonusPointsText>();
        closeCalls.SetActive(false);
        Button pause = Button("Pause", gameUI);
        PauseGame pauseGame = pause.gameObject.AddComponent<PauseGame>();
        pause.onClick.AddListener(() => pauseGame.Pause(true));
        GameObject countdown = Label("PauseCountdownText", gameUI, "").gameObject;
        countdown.AddComponent<PauseCountdown>();
        countdown.SetActive(false);
        Set(pauseGame, "pauseCountdownObject", countdown);
        GameOn gameOn = gameUI.AddComponent<GameOn>();
        Set(gameOn, "timerTextObject", timer);
        Set(gameOn, "closeCallPointsTextObject", closeCalls);
        Set(gameOn, "pauseButton", pause.gameObject);

        GameObject overlay = Canvas("OverlayCanvas");
        Panel("FlashScreen", overlay).gameObject.AddComponent<FlashTheScreen>();
        Label("InGameStats", overlay, "").gameObject.AddComponent<InGameStats>();

        // The main menu.
        GameObject title = Label("GameTitle", menu, "(game title)").gameObject;
        title.AddComponent<Animator>().enabled = false;
        FadeTheScreen fade = IntroScenes.Fade("FadeScreen", menu, true, false);
        StartGame startGame = menu.AddComponent<StartGame>();
        Button start = Button("Start", menu, startGame.StartTheGame);
        start.gameObject.AddComponent<ButtonFlash>();
        Button choosePlane = Button("Choose plane", menu, startGame.EnterChoosePlanePanel);
        Button options = Button("Options", menu, startGame.EnterOptionsPanel);
        HelpPlayerInstructions help = Obj("HelpPanel", menu, typeof(RectTransform)).AddComponent<HelpPlayerInstructions>();
        Button helpButton = Button("Help", menu, startGame.EnterHelpPanel, help.ShowInstructions);
        foreach (Button b in new[] { start, choosePlane, options, helpButton })
        {
            b.gameObject.SetActive(false);
        }
        help.menuUI = startGame;
        help.tapToContinueTextObj = Label("TapToContinueText", help.gameObject, "Tap to continue").gameObject;
        help.instructionsArray = new GameObject[]
        {
            Label("HelpPage1", help.gameObject, "Touch the left or right of the screen, or tilt, to fly that way.").gameObject,
            Label("HelpPage2", help.gameObject, "Dodge what comes at you; the longer you fly, the better your time.").gameObject,
            Label("HelpPage3", help.gameObject, "Fly close past hazards for close calls, and unlock new planes.").gameObject,
        };
        help.tapToContinueTextObj.SetActive(false);
        foreach (GameObject page in help.instructionsArray)
        {
            page.SetActive(false);
        }

        Button("Mute", optionsPanel, soundManager.MuteButton);
        Button("Sensitivity", optionsPanel, preferences.SensitivityButton);
        Button("Controls", optionsPanel, controllerManager.ControllerSetting);
        Button("Back", optionsPanel, startGame.ExitOptionsPanel);
        optionsPanel.SetActive(false);

        Set(startGame, "gameUI", gameUI.GetComponent<Canvas>());
        Set(startGame, "mainMenuUI", menu.GetComponent<Canvas>());
        Set(startGame, "choosePlanePanel", ChoosePlanePanel(startGame, choosePlayerPlane).GetComponent<Canvas>());
        Set(startGame, "fadeScreen", fade.gameObject);
        Set(startGame, "choosePlaneButton", choosePlane.gameObject);
        Set(startGame, "startButton", start.gameObject);
        Set(startGame, "optionsButton", options.gameObject);
        Set(startGame, "helpButton", helpButton.gameObject);
        Set(startGame, "optionsPanel", optionsPanel);
        Set(startGame, "gameTitle", title);

        Set(gameOn, "gameOverCanvas", GameOverCanvas(timer, closeCalls, googlePlay, gameCenter).GetComponent<Canvas>());
        World.Build();
    }

    /// <summary>
    /// The plane carousel: one section a plane, each with its button, lock screen, models and title.
    /// </summary>
    private static GameObject ChoosePlanePanel(StartGame startGame, ChoosePlayerPlane choosePlayerPlane)
    {
        GameObject panel = Canvas("ChoosePlanePanel");
        Unlockables unlockables = panel.AddComponent<Unlockables>();
        Set(unlockables, "choosePlaneToStartWith", choosePlayerPlane);
        ChoosePlaneSection section = panel.AddComponent<ChoosePlaneSection>();
        section.planeSectionUI = panel.GetComponent<Canvas>();
        Action[] choose =
        {
            unlockables.ChooseDefaultPlane, unlockables.ChooseOGPlane, unlockables.ChoosePaperAirplane, unlockables.ChooseBirdPlane,
            unlockables.ChoosePlaneTPlane, unlockables.ChooseHoogePlane, unlockables.ChooseCarPlane,
        };
        GameObject[] sections = new GameObject[PlaneNames.Length];
        PlaneSectionLockingUI[] locking = new PlaneSectionLockingUI[PlaneNames.Length];
        for (int i = 0; i < sections.Length; i++)
        {
            sections[i] = Obj(PlaneNames[i] + " section", panel, typeof(RectTransform));
            locking[i] = new PlaneSectionLockingUI();
            locking[i].planeButton = Button(PlaneNames[i], sections[i], choose[i], startGame.ExitChoosePlanePanelAndRestartGame).gameObject;
            locking[i].planeLockScreen = Label(PlaneNames[i] + " lock", sections[i], "Locked").gameObject;
            locking[i].planeModelUnlocked = Obj(PlaneNames[i] + " model", sections[i]);
            locking[i].planeModelLocked = Obj(PlaneNames[i] + " locked model", sections[i]);
            locking[i].planeTitleAndDescription = Label(PlaneNames[i] + " title", sections[i], PlaneNames[i]).gameObject;
            locking[i].planeLockScreen.SetActive(false);
            locking[i].planeModelLocked.SetActive(false);
        }
        ChoosePlaneOptionPanel carousel = Obj("Carousel", panel, typeof(RectTransform)).AddComponent<ChoosePlaneOptionPanel>();
        carousel.planeSections = sections;
        PlaneUnlocking unlocking = panel.AddComponent<PlaneUnlocking>();
        unlocking.ogPlane = locking[1];
        unlocking.paperPlane = locking[2];
        unlocking.birdPlane = locking[3];
        unlocking.plane_tPlane = locking[4];
        unlocking.hoogePlane = locking[5];
        unlocking.carPlane = locking[6];
        Button("Left", panel, carousel.LeftButtonHit);
        Button("Right", panel, carousel.RightButtonHit);
        Button("Back", panel, startGame.ExitChoosePlanePanel, section.ExitPlaneSectionUI);
        panel.SetActive(false);
        return panel;
    }

    private static GameObject GameOverCanvas(GameObject timer, GameObject closeCalls, GooglePlayServices googlePlay, GameCenterServices gameCenter)
    {
        GameObject canvas = Canvas("GameOverCanvas");
        GameOver gameOver = canvas.AddComponent<GameOver>();
        Text gameOverText = Label("GameOverText", canvas, "Game Over");
        gameOverText.gameObject.AddComponent<Animator>();
        GameObject best = Label("HighScoreText", canvas, "").gameObject;
        DisplayUnlockedPlanesText unlockedText = Label("UnlockedPlaneText", canvas, "").gameObject.AddComponent<DisplayUnlockedPlanesText>();
        Obj("PlayerUnlockedPlanes", null).AddComponent<PlayerUnlockedPlanes>().displayUnlockedPlanes = unlockedText;
        Button retry = Button("Retry", canvas, gameOver.RestartGame);
        Button credits = Button("Credits", canvas, gameOver.ShowCredits);
        Button leaderboards = Button("Leaderboards", canvas, googlePlay.ShowTheLeaderboard);
        Button achievements = Button("Achievements", canvas, googlePlay.ShowAllAchievements);
        // The iOS build wires its own achievements button; it comes and goes with Android's.
        Button("GameCenterAchievements", achievements.gameObject, gameCenter.ShowAllAchievements);
        GameObject creditsPanel = Obj("CreditsPanel", canvas, typeof(RectTransform));
        // Its own title and fade panel, since the menu's are switched off for the run.
        GameObject title = Label("GameTitle", canvas, "(game title)").gameObject;
        title.SetActive(false);
        FadeTheScreen fade = IntroScenes.Fade("FadeScreen", canvas, false, false);
        Label("CreditsText", creditsPanel, "(credits)");
        Button("Close", creditsPanel, gameOver.CloseCredits);
        foreach (GameObject shownLater in new[] { best, retry.gameObject, credits.gameObject, leaderboards.gameObject, achievements.gameObject })
        {
            shownLater.SetActive(false);
        }
        Set(gameOver, "displayUnlockedPlaneText", unlockedText);
        Set(gameOver, "highScoreText", best.GetComponent<Text>());
        Set(gameOver, "gameOverText", gameOverText);
        Set(gameOver, "retryButton", retry);
        Set(gameOver, "fadeScreen", fade);
        Set(gameOver, "gameTitle", title);
        Set(gameOver, "creditsButton", credits);
        Set(gameOver, "creditsPanel", creditsPanel);
        Set(gameOver, "timerCounterText", timer.GetComponent<Text>());
        Set(gameOver, "closeCallPointsText", closeCalls.GetComponent<Text>());
        Set(gameOver, "leadboardsButton", leaderboards);
        Set(gameOver, "achievementsButton", achievements);
        canvas.SetActive(false);
        return canvas;
    }

    /// <summary>
    /// A plane as its prefab holds it: the controls, propeller sound and health on the root; the
    /// body and propeller as parts that fall on a crash, each with its poof; the close-call
    /// triggers; and, for the car plane, two wheels.
    /// </summary>
    private static GameObject PlanePrefab(string name, bool wheels)
    {
        GameObject plane = IntroScenes.TutorialPlane();
        plane.name = name;
        Rigidbody holder = plane.AddComponent<Rigidbody>();
        holder.isKinematic = true;
        holder.useGravity = false;

        GameObject body = Part("Body", plane, GameConstants.player, new Vector3(6f, 3f, 8f));
        body.GetComponent<Rigidbody>().isKinematic = false;
        body.AddComponent<AudioSource>().clip = new AudioClip("planeHitSound");
        body.AddComponent<PlaneCollision>().poofParticlesObj = Poof("BodyPoof", body);
        GameObject propeller = Part("Propeller", plane, GameConstants.planePropeller, new Vector3(3f, 3f, 1f));
        propeller.transform.localPosition = new Vector3(0f, 0f, 5.5f);
        propeller.AddComponent<PlanePropellerSpin>().poofParticlesObj = Poof("PropellerPoof", propeller);
        List<Rigidbody> parts = new List<Rigidbody> { body.GetComponent<Rigidbody>(), propeller.GetComponent<Rigidbody>() };
        if (wheels)
        {
            foreach (float x in new[] { -3f, 3f })
            {
                GameObject wheel = Part("Wheel", plane, GameConstants.player, new Vector3(1f, 2f, 2f));
                wheel.transform.localPosition = new Vector3(x, -3f, 1f);
                wheel.GetComponent<Rigidbody>().isKinematic = false;
                wheel.AddComponent<CarWheelRotating>();
                wheel.AddComponent<CarWheelCollision>().poofParticlesObj = Poof("WheelPoof", wheel);
                parts.Add(wheel.GetComponent<Rigidbody>());
            }
        }
        plane.GetComponent<PlayerHealth>().planeRigidbodyParts = parts.ToArray();

        Box(Obj("CloseCallTrigger", plane, typeof(PlaneCloseCallTrigger)), new Vector3(24f, 10f, 10f), true);
        GameObject bonus = Obj("BonusCloseCallTrigger", plane, typeof(PlaneCloseCallTrigger));
        bonus.GetComponent<PlaneCloseCallTrigger>().bonusCloseCall = true;
        Box(bonus, new Vector3(13f, 5f, 9f), true);
        return Prefab(plane);
    }

    private static GameObject Part(string name, GameObject plane, string tag, Vector3 size)
    {
        GameObject part = Obj(name, plane);
        part.tag = tag;
        Rigidbody body = part.AddComponent<Rigidbody>();
        body.useGravity = false;
        body.isKinematic = true;
        Box(part, size);
        return part;
    }

    private static GameObject Poof(string name, GameObject part)
    {
        GameObject poof = Obj(name, part, typeof(ParticleSystem), typeof(AudioSource));
        poof.GetComponent<AudioSource>().clip = new AudioClip("poofSound");
        poof.AddComponent<PlanePoofParticleSystem>();
        poof.SetActive(false);
        return poof;
    }
}
