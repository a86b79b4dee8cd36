// Stand-in for the Unity engine (not part of the game): Application, Screen, Debug and PlayerPrefs of a headless Linux player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13, WebGLPlayer = 17 }

    public class Application
    {
        public static string persistentDataPath
        {
            get
            {
                // Unity's Linux player builds this path from the company and product names under
                // the user's config folder; this stub always uses a Peltarix folder under local
                // application data and creates it on every read.
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Peltarix");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        public static string dataPath => AppContext.BaseDirectory;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isMobilePlatform => false;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        // There is no browser: the page is not opened.
        public static void OpenURL(string url) { }
        /// <summary>
        /// Unlike Unity, which shuts the player down, this only raises the flag behind
        /// Host.QuitRequested; no OnApplicationQuit is sent and PlayerPrefs are not written until
        /// Host.Quit runs.
        /// </summary>
        public static void Quit() => Host.quitRequested = true;
        internal static void Reset() { runInBackground = false; targetFrameRate = -1; }
    }

    public enum FullScreenMode { FullScreenWindow = 1, Windowed = 3 }
    public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Screen
    {
        const int DisplayWidth = 1440, DisplayHeight = 900;
        public static int width { get; private set; } = DisplayWidth;
        public static int height { get; private set; } = DisplayHeight;
        public static Rect safeArea => new Rect(0, 0, width, height);
        // The display the window sits on.
        public static Resolution currentResolution => new Resolution { width = DisplayWidth, height = DisplayHeight };
        static FullScreenMode mode = FullScreenMode.Windowed;
        public static FullScreenMode fullScreenMode { get => mode; set => mode = value; }
        public static bool fullScreen { get => mode != FullScreenMode.Windowed; set => mode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; }
        /// <summary>
        /// The new size and mode take effect at once here, while Unity applies a resolution change
        /// only after the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode)
        {
            Screen.width = Math.Max(1, width);
            Screen.height = Math.Max(1, height);
            mode = fullscreenMode;
        }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = -2;

        internal static void Reset()
        {
            width = DisplayWidth; height = DisplayHeight; mode = FullScreenMode.Windowed;
            orientation = ScreenOrientation.LandscapeLeft;
            autorotateToPortrait = autorotateToPortraitUpsideDown = autorotateToLandscapeLeft = autorotateToLandscapeRight = true;
            sleepTimeout = -2;
        }
    }

    public class Debug
    {
        static string Text(object message) => message == null ? "Null" : message.ToString();
        /// <summary>
        /// All three write to standard error with no stack trace, where Unity writes to the player
        /// log.
        /// </summary>
        public static void Log(object message) => Console.Error.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + Text(message));
    }

    // Kept in memory, written to persistentDataPath/PlayerPrefs.json by Save (and when the player quits).
    public class PlayerPrefs
    {
        sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }
        static Store store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store Data { get { if (store == null) Load(); return store; } }

        internal static void Load()
        {
            store = new Store();
            try
            {
                if (File.Exists(FilePath)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath), Options) ?? new Store();
            }
            catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + FilePath + ": " + e.Message); store = new Store(); }
        }
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals
        };

        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); }
        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value ?? ""; }
        public static int GetInt(string key, int defaultValue) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Data.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue) => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);
        public static void Save()
        {
            string path = FilePath, temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(Data, Options));
            File.Move(temp, path, true);
        }
    }
}
