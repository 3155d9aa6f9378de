// Stand-in for Unity: time, input, screen, application, logging and saved preferences. The host
// sets input, screen size, the data folder and the random seed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static float time;
        internal static float frameDelta;
        internal static float realtime;
        internal static float levelLoadTime;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// Inside a fixed step this is the fixed step's length, as in Unity.
        /// </summary>
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        public static float realtimeSinceStartup { get { return realtime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>
        /// The touches of this frame, set by the host.
        /// </summary>
        public static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 acceleration;

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        private static string dataPath = ".";

        /// <summary>
        /// Set by the host; choosing it reads the saved preferences from there anew.
        /// </summary>
        public static string persistentDataPath
        {
            get { return dataPath; }
            set
            {
                dataPath = value;
                PlayerPrefs.Forget();
            }
        }

        public static int targetFrameRate = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log: " + message); }
    }

    /// <summary>
    /// Integer preferences kept in one file under Application.persistentDataPath.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Forget() { values = null; }

        private static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                {
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int split = line.LastIndexOf('=');
                        if (split > 0)
                        {
                            values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            // Every SetInt rewrites the whole file at once, while Unity keeps changes in memory
            // until PlayerPrefs.Save or the application quits.
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public class Material
    {
        private readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();

        public Color GetColor(int nameID)
        {
            Color color;
            return colors.TryGetValue(nameID, out color) ? color : new Color(0f, 0f, 0f, 0f);
        }

        public void SetColor(int nameID, Color color) { colors[nameID] = color; }
    }

    public static class Shader
    {
        private static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public static int PropertyToID(string name)
        {
            int id;
            if (!ids.TryGetValue(name, out id))
            {
                id = ids.Count + 1;
                ids[name] = id;
            }
            return id;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox = new Material();
    }
}
