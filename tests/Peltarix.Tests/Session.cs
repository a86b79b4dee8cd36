using System;
using System.IO;
using System.Linq;
using Peltarix;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Peltarix.Tests
{
    /// <summary>The player's side of a test: a fresh data folder, the game started through the host, keys and the screen.</summary>
    static class Session
    {
        public static string Data;
        public static string SavePath => Path.Combine(Data, "Peltarix", "journey.json");
        public static PeltarixGame Game => PeltarixGame.Instance;

        /// <summary>Starts the game on a new data folder, with a save already there when one is given.</summary>
        public static void Start(JourneySave save = null) => Start(save == null ? null : JsonUtility.ToJson(save, true));

        public static void Start(string saveText)
        {
            Data = Path.Combine(Path.GetTempPath(), "peltarix-tests", Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Data);
            if (saveText != null) { Directory.CreateDirectory(Path.GetDirectoryName(SavePath)); File.WriteAllText(SavePath, saveText); }
            Restart();
        }

        /// <summary>Starts the game again on the same data folder, as a second launch.</summary>
        public static void Restart() { Host.Start(); Host.Frame(5); }

        public static JourneySave At(int chamber) => new JourneySave { unlocked = chamber, current = chamber };

        /// <summary>From the title through the arrival screen into play.</summary>
        public static void Enter() { Host.Press(KeyCode.Return); Host.Press(KeyCode.Return); }

        public static void Hold(KeyCode key, int frames) { Host.Hold(key); Host.Frame(frames); Host.Release(key); }

        public static bool Shows(string text) => Host.Drawn.Any(d => d.Text == text);

        public static JourneySave Saved => JsonUtility.FromJson<JourneySave>(File.ReadAllText(SavePath));

        public static int Vertices(string name) => Host.Objects.Where(o => o.name == name && o.activeInHierarchy && o.GetComponent<MeshFilter>()).Sum(o => o.GetComponent<MeshFilter>().sharedMesh.vertexCount);
    }
}
