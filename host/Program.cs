// The start. It plays Unity's part: registers the game's three scenes by build index, loads scene
// 0, runs the frame loop, and takes a player's typed commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private const string Usage = "commands: wait SECONDS | touch X Y SECONDS | tap X Y | tilt X SECONDS | press NAME | screen | quit";

    public static int Main(string[] args)
    {
        Start(args);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Run(line))
            {
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// Sets the data folder, the seed and the screen, registers the scenes and loads scene 0.
    /// </summary>
    public static void Start(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("GAME_DATA");
        string seed = Environment.GetEnvironmentVariable("GAME_SEED");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data")
            {
                data = args[i + 1];
            }
            else if (args[i] == "--seed")
            {
                seed = args[i + 1];
            }
        }
        if (string.IsNullOrEmpty(data))
        {
            data = Path.Combine(Path.GetTempPath(), "plane-game-data");
        }
        // What an earlier start left ends first, saving to its own folder.
        Engine.Reset();
        Directory.CreateDirectory(data);
        Application.persistentDataPath = Path.GetFullPath(data);
        UnityEngine.Random.InitState(string.IsNullOrEmpty(seed) ? 1 : int.Parse(seed, CultureInfo.InvariantCulture));
        Screen.width = 1920;
        Screen.height = 1080;

        Engine.RegisterScene(0, IntroScenes.BuildIntro);
        Engine.RegisterScene(1, IntroScenes.BuildTutorial);
        Engine.RegisterScene(2, MainScene.Build);
        Engine.Print("data: " + Application.persistentDataPath);
        Engine.LoadScene(0);
    }

    /// <summary>
    /// Runs one typed line; false once the line is quit.
    /// </summary>
    public static bool Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return true;
        }
        Engine.Print("> " + line);
        if (line == "quit")
        {
            return false;
        }
        Run(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        return true;
    }

    private static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    private static int Frames(string seconds) { return Math.Max(1, (int)Math.Round(Number(seconds) / Engine.FrameLength)); }

    /// <summary>
    /// Runs one command; an unknown or malformed one says so and changes nothing.
    /// </summary>
    private static void Run(string[] words)
    {
        try
        {
            switch (words[0] + "/" + words.Length)
            {
                case "wait/2":
                    Play(Frames(words[1]), null, 0f);
                    return;
                case "touch/4":
                    Play(Math.Max(2, Frames(words[3])), new Vector2(Number(words[1]), Number(words[2])), 0f);
                    return;
                case "tap/3":
                    Play(2, new Vector2(Number(words[1]), Number(words[2])), 0f);
                    return;
                case "tilt/3":
                    Play(Frames(words[2]), null, Number(words[1]));
                    return;
                case "screen/1":
                    Show();
                    return;
            }
            if (words[0] == "press" && words.Length >= 2)
            {
                Press(string.Join(" ", words, 1, words.Length - 1));
                return;
            }
        }
        catch (FormatException)
        {
        }
        Engine.Print("unknown command; " + Usage);
    }

    /// <summary>
    /// Steps frames. A touch is held still: Began on the first frame, Ended on the last,
    /// Stationary between. A tilt holds the device's x acceleration, then levels it.
    /// </summary>
    public static void Play(int frames, Vector2? touch, float tilt)
    {
        Input.acceleration = new Vector3(tilt, 0f, 0f);
        for (int i = 0; i < frames; i++)
        {
            Input.touches.Clear();
            if (touch.HasValue)
            {
                TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
                Input.touches.Add(new Touch { position = touch.Value, phase = phase });
            }
            Engine.Frame();
        }
        Input.touches.Clear();
        Input.acceleration = Vector3.zero;
    }

    /// <summary>
    /// Shown: active in the hierarchy, its component enabled, and under no switched-off canvas.
    /// </summary>
    private static bool Shown(Behaviour element)
    {
        if (element == null || !element.enabled || !element.gameObject.activeInHierarchy)
        {
            return false;
        }
        for (Transform t = element.transform; t != null; t = t.parent)
        {
            Canvas canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled)
            {
                return false;
            }
        }
        return true;
    }

    private static List<Button> ShownButtons()
    {
        List<Button> buttons = new List<Button>();
        foreach (GameObject go in Engine.SceneObjects())
        {
            Button button = go.GetComponent<Button>();
            if (Shown(button))
            {
                buttons.Add(button);
            }
        }
        return buttons;
    }

    private static void Press(string name)
    {
        foreach (Button button in ShownButtons())
        {
            if (button.name == name)
            {
                button.onClick.Invoke();
                return;
            }
        }
        Engine.Print("no button \"" + name + "\" is shown");
    }

    private static void Show()
    {
        Engine.Print("screen: scene " + Engine.ActiveScene + ", " + Time.timeSinceLevelLoad.ToString("F2", CultureInfo.InvariantCulture) + " s");
        foreach (GameObject go in Engine.SceneObjects())
        {
            Text text = go.GetComponent<Text>();
            if (Shown(text) && text.text.Length > 0 && text.color.a > 0f)
            {
                // A text that slides in and out shows where it is.
                float x = go.transform.localPosition.x;
                string at = x == 0f ? "" : " (at x " + x.ToString("F0", CultureInfo.InvariantCulture) + ")";
                Engine.Print("  text " + go.name + at + ": " + text.text.Replace("\n", "\\n"));
            }
        }
        foreach (Button button in ShownButtons())
        {
            Engine.Print("  button " + button.name);
        }
        if (PlayerHealth.playerHealth != null && PlayerHealth.playerHealth.gameObject.activeInHierarchy)
        {
            Transform plane = PlayerHealth.playerHealth.transform;
            float bank = plane.eulerAngles.z > 180f ? plane.eulerAngles.z - 360f : plane.eulerAngles.z;
            Engine.Print("  plane " + plane.name + " at x " + plane.position.x.ToString("F1", CultureInfo.InvariantCulture)
                + ", y " + plane.position.y.ToString("F1", CultureInfo.InvariantCulture)
                + ", banked " + (int)Math.Round(bank) + (PlayerHealth.playerHealth.IsPlayerAlive ? "" : ", crashed"));
        }
    }
}
