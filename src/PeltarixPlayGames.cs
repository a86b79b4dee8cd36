/*
 * Keeps the achievement ids earned in a save. While signed in, it sends an unlock for each
 * unconfirmed id, checking every 5 seconds and resending any one id at most once a minute.
 * Callbacks arrive as tab-separated strings and set the player, confirm ids, or end a request to
 * show achievements. An unanswered request times out after 30 seconds with a notice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Scripting;

namespace Peltarix
{
    public sealed class PeltarixPlayGames : MonoBehaviour
    {
        readonly HashSet<string> earned = new HashSet<string>(), confirmed = new HashSet<string>();
        readonly Dictionary<string, float> pending = new Dictionary<string, float>();
        string player = "";
        float retryAt; bool showRequested; float showDeadline;

        public static PeltarixPlayGames Instance { get; private set; }
        public bool SignedIn { get; private set; }
        public static bool Available { get { return false; } }

        public static void Create(JourneySave save)
        {
            // At most one instance exists, and it is kept across scene loads.
            if (!Available || Instance != null) return;
            var go = new GameObject("PeltarixPlayGames");
            DontDestroyOnLoad(go);
            Instance = go.AddComponent<PeltarixPlayGames>();
            Instance.Sync(save);
        }

        void Start() { Call("start"); }
        void OnApplicationPause(bool paused) { if (!paused) Call("refresh"); }
        void OnDestroy() { if (Instance == this) Instance = null; }

        static void Call(string method, params object[] args) { }

        public void Sync(JourneySave save)
        {
            // Sync replaces the earned set instead of adding to it.
            earned.Clear();
            foreach (var id in PlayGamesProgress.Earned(save)) earned.Add(id);
        }

        public void ShowAchievements()
        {
            if (showRequested) return;
            showRequested = true;
            showDeadline = Time.unscaledTime + 30f;
            Call("show");
        }

        void Update()
        {
            if (showRequested && Time.unscaledTime > showDeadline)
            {
                showRequested = false;
                PeltarixGame.Instance?.Notify("Google Play Games is unavailable. You can keep exploring offline.");
            }
            if (!SignedIn || Time.unscaledTime < retryAt) return;
            retryAt = Time.unscaledTime + 5f;
            foreach (var id in earned)
            {
                if (confirmed.Contains(id)) continue;
                // An id sent less than 60 seconds ago is skipped even if still unconfirmed, so a
                // failed report is resent a minute later.
                if (pending.TryGetValue(id, out var previous) && Time.unscaledTime - previous < 60f) continue;
                pending[id] = Time.unscaledTime;
                Call("unlock", id, player);
            }
        }

        [Preserve]
        public void OnGamesState(string value)
        {
            var p = value.Split('\t');
            // Signed in only for exactly two fields, "ready" and a non-empty player id; any other
            // value signs out with an empty player.
            var signedIn = p.Length == 2 && p[0] == "ready" && p[1].Length > 0;
            var next = signedIn ? p[1] : "";
            // A different player clears confirmed and pending, so every earned id is sent again
            // for that account. retryAt 0 lets the next Update send at once.
            if (next != player) { confirmed.Clear(); pending.Clear(); }
            player = next; SignedIn = signedIn; retryAt = 0;
        }

        [Preserve]
        public void OnAchievementReported(string value)
        {
            var p = value.Split('\t');
            if (p.Length != 3 || p[0] != player || !earned.Contains(p[1])) return;
            // Any result other than "ok" leaves the id pending, to be resent once its minute has
            // passed.
            if (p[2] == "ok") { confirmed.Add(p[1]); pending.Remove(p[1]); }
        }

        [Preserve]
        public void OnAchievementsOpened(string value)
        {
            showRequested = false;
            if (value != "ok") PeltarixGame.Instance?.Notify("Could not open achievements. Please try again when connected.");
        }
    }
}
