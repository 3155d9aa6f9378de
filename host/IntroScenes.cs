// Scenes 0 (intro) and 1 (tutorial), built as their scene files would hold them.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class IntroScenes
{
    /// <summary>
    /// The sound singletons; SoundManager first, since the others read it.
    /// </summary>
    public static SoundManager Sounds(MuteButtonText muteButtonText)
    {
        SoundManager soundManager = Obj("SoundManager", null).AddComponent<SoundManager>();
        Set(soundManager, "muteButtonText", muteButtonText);
        Sound<GameMusic>("GameMusic", null);
        Sound<EnviornmentSounds>("EnvironmentSounds", null);
        Sound<LevelTransitionSounds>("LevelTransitionSounds", null);
        Sound<ButtonSounds>("ButtonSounds", null);
        Sound<GameObjectSounds>("GameObjectSounds", null);
        return soundManager;
    }

    public static FadeTheScreen Fade(string name, GameObject canvas, bool startWithPanelOn, bool turnOffWhenDone)
    {
        FadeTheScreen fade = Panel(name, canvas).gameObject.AddComponent<FadeTheScreen>();
        fade.startWithPanelOn = startWithPanelOn;
        fade.turnOffWhenDone = turnOffWhenDone;
        return fade;
    }

    public static void BuildIntro()
    {
        GameObject canvas = Canvas("IntroCanvas");
        GameObject titleInMenu = Label("GameTitle", canvas, "(game title)").gameObject;
        GameObject titleInTransition = Label("GameTitleInTransition", canvas, "(game title, in transition)").gameObject;
        titleInTransition.SetActive(false);
        IntroSceneText introText = Label("IntroText", canvas, "").gameObject.AddComponent<IntroSceneText>();
        GameObject fade = Fade("FadeScreen", canvas, true, false).gameObject;
        GameObject plane = Obj("IntroPlane", null);
        plane.SetActive(false);
        GameObject birds = Obj("IntroBirds", null);
        birds.SetActive(false);

        IntroScene intro = Obj("IntroScene", null).AddComponent<IntroScene>();
        Set(intro, "fadeScreen", fade);
        Set(intro, "gameTitleInMenu", titleInMenu);
        Set(intro, "gameTitleIntransition", titleInTransition);
        Set(intro, "introSceneText", introText);
        intro.thePlane = plane;
        intro.theBirds = birds;
    }

    /// <summary>
    /// The steered plane as the tutorial holds it: controls, propeller sound and health.
    /// </summary>
    public static GameObject TutorialPlane()
    {
        GameObject plane = Obj("PlayerPlane", null, typeof(AudioSource));
        plane.tag = GameConstants.player;
        plane.GetComponent<AudioSource>().clip = new AudioClip("propellerSound");
        plane.GetComponent<AudioSource>().loop = true;
        plane.AddComponent<TouchController>();
        plane.AddComponent<AccelerometerLeftRight>();
        plane.AddComponent<AccelerometerRotation>();
        plane.AddComponent<PlanePropellerSound>();
        plane.AddComponent<PlayerHealth>().planeRigidbodyParts = new Rigidbody[0];
        return plane;
    }

    public static GameObject SmallBoatPrefab()
    {
        GameObject boat = Obj("SmallBoat", null, typeof(SmallBoatMove));
        boat.tag = GameConstants.smallBoat;
        Rigidbody body = boat.AddComponent<Rigidbody>();
        body.useGravity = false;
        Box(boat, new Vector3(4f, 3f, 8f));
        return Prefab(boat);
    }

    public static GameObject SeagullPrefab()
    {
        GameObject group = Obj("Seagull", null);
        GameObject bird = Obj("SeagullBird", group, typeof(BirdMove));
        bird.AddComponent<Rigidbody>().useGravity = false;
        Box(bird, new Vector3(3f, 1f, 2f));
        Set(group.AddComponent<BirdTurnOnChildrenObjects>(), "mainBirdObject", bird);
        return Prefab(group);
    }

    public static void BuildTutorial()
    {
        Sounds(null);
        Obj("GameManager", null).AddComponent<GameManager>();
        GameObject plane = TutorialPlane();
        // The box that the towers' walls see.
        World.Solid(plane, GameConstants.player, new Vector3(6f, 3f, 8f), 0f, false, true);
        Obj("TeleportCounter", null).AddComponent<TeleportCounter>();
        World.Towers(plane.transform);

        ControllerManager controllerManager = Obj("ControllerManager", null).AddComponent<ControllerManager>();
        Set(controllerManager, "tiltMove", plane.GetComponent<AccelerometerLeftRight>());
        Set(controllerManager, "tiltRotate", plane.GetComponent<AccelerometerRotation>());
        Set(controllerManager, "touchController", plane.GetComponent<TouchController>());
        Set(controllerManager, "propellerSound", plane.GetComponent<PlanePropellerSound>());

        GameObject canvas = Canvas("TutorialCanvas");
        IntroOfGameTextInstructions text = Label("InstructionText", canvas, "").gameObject.AddComponent<IntroOfGameTextInstructions>();
        IntroOfGameIllustrationInstruction illustration = Obj("Illustrations", canvas, typeof(RectTransform)).AddComponent<IntroOfGameIllustrationInstruction>();
        Set(illustration, "howToMoveTouchIllustration", Panel("TouchIllustration", canvas).gameObject);
        GameObject rotation = Panel("TiltIllustration", canvas).gameObject;
        rotation.SetActive(false);
        Set(illustration, "howToMoveRotationIllustration", rotation);
        GameObject left = Obj("LeftTouchParticles", null, typeof(ParticleSystem));
        Set(left.AddComponent<TouchParticles>(), "leftParticles", true);
        GameObject right = Obj("RightTouchParticles", null, typeof(ParticleSystem));
        Set(right.AddComponent<TouchParticles>(), "rightParticles", true);
        Set(illustration, "leftParticles", left.GetComponent<ParticleSystem>());
        Set(illustration, "rightParticles", right.GetComponent<ParticleSystem>());

        GameObject choiceButtons = Obj("ChoiceButtons", canvas, typeof(RectTransform));
        ButtonPressedTurnOffButton turnOff = choiceButtons.AddComponent<ButtonPressedTurnOffButton>();
        Button("Touch", choiceButtons, controllerManager.TurnTheTouchOn, turnOff.TurnOffButtons);
        Button("Tilt", choiceButtons, controllerManager.TurnTheTiltOn, turnOff.TurnOffButtons);
        choiceButtons.SetActive(false);

        GameObject title = Label("GameTitle", canvas, "(game title)").gameObject;
        GameObject fadeOut = Fade("FadeOutScreen", canvas, true, true).gameObject;
        GameObject fadeIn = Fade("FadeInScreen", canvas, false, false).gameObject;
        fadeIn.SetActive(false);
        IntroOfGame introOfGame = Obj("IntroOfGame", null).AddComponent<IntroOfGame>();
        Set(introOfGame, "fadeOutScreen", fadeOut);
        Set(introOfGame, "fadeInScreen", fadeIn);
        Set(introOfGame, "gameTitle", title);

        IntroOfGameController controller = Obj("IntroOfGameController", null).AddComponent<IntroOfGameController>();
        Set(controller, "introOfGame", introOfGame);
        Set(controller, "gameIllustration", illustration);
        Set(controller, "gameText", text);
        Set(controller, "controllerManager", controllerManager);
        Set(controller, "choiceButtons", choiceButtons);

        Set(Obj("SmallBoatPool", null).AddComponent<SmallBoatPool>(), "pooledObject", SmallBoatPrefab());
        Set(Obj("SmallBoatSpawner", null).AddComponent<SmallBoatSpawner>(), "tutorialScene", true);
        Obj("SmallBoatLoadAtStartOfScene", null).AddComponent<SmallBoatLoadAtStartOfScene>();
        Set(Obj("SeagullPool", null).AddComponent<BirdSeagullPool>(), "pooledObject", SeagullPrefab());
        Obj("SeagullSpawner", null).AddComponent<BirdSeagullSpawner>();
        Obj("SpawnManagerForTutorial", null).AddComponent<SpawnManagerForTutorial>();
    }
}
