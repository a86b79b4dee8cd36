using System;
using System.Collections.Generic;
using UnityEngine;

namespace Peltarix
{
    /// In-app purchase catalog in display-only mode: the native billing bridge
    /// calls are stubs, so a purchase is granted locally and restore reports
    /// success at once. Ownership is kept in PlayerPrefs (subscriptions are not
    /// persisted); consumable Threads are a PlayerPrefs counter.
    public class WeaveStore : MonoBehaviour
    {
        // Product identifiers.
        public const string Complete = "af2.weave.complete";
        public const string Threads3 = "af4d.threads.3";
        public const string Threads10 = "af4d.threads.10";
        public const string Monthly = "af4d.circle.monthly";
        public const string Yearly = "af4d.circle.yearly";
        /// <summary>
        /// One-based: region 0 maps to "af2.realm1".
        /// </summary>
        public static string RealmId(int region) => "af2.realm" + (region + 1);

        public static WeaveStore Instance;
        public event Action<string> Consumed;
        public readonly Dictionary<string, string> prices = new Dictionary<string, string>();
        public readonly HashSet<string> owned = new HashSet<string>();
        public string status = "";
        public bool busy;
        public bool ready;
        const bool NativeStore = false;

        // Billing bridge stubs; no native store is attached.
        static void AF_StoreStart(string csv) { }
        static void AF_StoreBuy(string id) { }
        static void AF_StoreRestore() { }
        static void AF_StoreManage() { }
        static void AF_AudioPlayback() { }

        // The store is shown only when the game is launched with this flag.
        public static bool Enabled => Array.IndexOf(Environment.GetCommandLineArgs(),
            "-peltarix-store") >= 0;

        /// <summary>
        /// One host that survives scene loads; each call replaces Instance. Ownership is read from
        /// a comma list, skipping empty entries.
        /// </summary>
        public static WeaveStore Create()
        {
            var host = new GameObject("PeltarixStore");
            DontDestroyOnLoad(host);
            Instance = host.AddComponent<WeaveStore>();
            foreach (var id in PlayerPrefs.GetString("af_owned", "")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                Instance.owned.Add(id);
            return Instance;
        }

        void Start()
        {
            // Restore Unity's audio playback after the store has been in front.
            AudioPlayback();
            var csv = new List<string> {
                Complete
            };
            // Starts at 1, so ids run from realm2 to realm8; region 0 is free and needs none.
            for (int i = 1; i < 8; i++) csv.Add(RealmId(i));
            // Default display prices in US dollars; prices reported through
            // OnProducts replace them.
            prices[Complete] = "$6.99";
            prices[Threads3] = "$0.99";
            prices[Threads10] = "$1.99";
            prices[Monthly] = "$2.99";
            prices[Yearly] = "$14.99";
            for (int i = 1; i < 8; i++) prices[RealmId(i)] = "$1.99";
            ready = true;
        }

        void OnApplicationPause(bool paused) { if (!paused) AudioPlayback(); }

        public static string StoreName => Application.platform == RuntimePlatform.Android
            ? "Google Play" : "App Store";

        // Asks the native side to resume audio playback; failures are ignored.
        public static void AudioPlayback()
        {
            try { AF_AudioPlayback(); }
            catch (Exception) { }
        }

        /// <summary>
        /// Subscription ids live only in memory; Save leaves them out, so this resets on restart.
        /// </summary>
        public bool Subscribed => owned.Contains(Monthly) || owned.Contains(Yearly);
        /// Reserved for a future rights path; empty until one exists.
        public bool HasAccessPass => false;
        public bool UnlimitedThreads => Subscribed || HasAccessPass;

        /// Reserved for a future rights path; without one it never succeeds.
        public bool RedeemAccess(string code)
        {
            status = "This access code is not valid.";
            return false;
        }

        // The first realm is free; the others need the complete pack, their own
        // purchase or a subscription.
        public bool RealmOwned(int region) => region <= 0 || owned.Contains(Complete) ||
            owned.Contains(RealmId(region)) || Subscribed || HasAccessPass;
        /// The known price for a product, or "…" when none is known.
        public string Price(string id) =>
            prices.TryGetValue(id, out var price) ? price : "…";

        public void Buy(string id)
        {
            // Ignores a purchase while another is in progress.
            if (busy) return;
            busy = true;
            status = "Contacting " + StoreName + "…";
            // Display mode only: grant locally so the flow can be exercised
            OnPurchased(id);
            // Threads packs add to the counter and never enter owned; everything else is persisted
            // at once.
            if (id.StartsWith("af4d.threads")) OnConsumable(id); else { owned.Add(id); Save(); }
            busy = false;
        }

        public void Restore()
        {
            busy = true;
            status = "Restoring purchases…";
            busy = false;
            status = "Purchases restored.";
        }

        public void ManageSubscription()
        {
            Application.OpenURL("https://apps.apple.com/account/subscriptions");
        }

        void Save()
        {
            var keep = new List<string>();
            // Drops "af4d.circle" ids, so subscriptions are never written.
            foreach (var id in owned) if (!id.StartsWith("af4d.circle")) keep.Add(id);
            PlayerPrefs.SetString("af_owned", string.Join(",", keep));
            PlayerPrefs.Save();
        }

        [Serializable] private class PlayReceipt
        {
            public string id;
            public string token;
        }

        // -- bridge callbacks ------------------------------------------------------
        void OnProducts(string rows)
        {
            // Expects one "id<TAB>price" row per line; shorter rows are skipped and later rows
            // overwrite earlier ones.
            foreach (var row in rows.Split('\n'))
            {
                var parts = row.Split('\t');
                if (parts.Length >= 2) prices[parts[0]] = parts[1];
            }
            ready = true;
        }

        void OnEntitlements(string csv)
        {
            // Replaces the whole set. Only the complete pack and realm ids survive, so any
            // subscription in memory is cleared too.
            owned.Clear();
            foreach (var id in csv.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (id == Complete || id.StartsWith("af2.realm", StringComparison.Ordinal)) owned.Add(id);
            }
            Save();
        }

        void OnConsumable(string id)
        {
            // An unknown id grants 0 but still raises Consumed.
            int granted = id == Threads10 ? 10 : id == Threads3 ? 3 : 0;
            PlayerPrefs.SetInt("af_threads", Threads + granted); PlayerPrefs.Save();
            Consumed?.Invoke(id);
        }

        void OnPlayConsumable(string json)
        {
        }

        void OnStoreUnavailable(string message) { busy = false; status = message; }
        void OnPurchased(string id) { busy = false; status = "Thank you! Your purchase is ready."; }
        void OnPurchaseFailed(string msg)
        {
            busy = false;
            var parts = msg.Split('\t');
            // The second tab field is a reason code: "cancelled" clears the status and "pending"
            // gets its own message.
            status = parts.Length > 1 && parts[1] == "cancelled" ? ""
                : parts.Length > 1 && parts[1] == "pending" ? "Purchase pending approval."
                : "The purchase did not complete. Please try again.";
        }
        void OnRestored(string a) { busy = false; status = "Purchases restored."; }
        void OnStoreMessage(string msg)  // a restore can report why it delivered nothing
        {
            Debug.Log("[Store] " + msg);
            // Only ends a restore still in progress; other messages are only logged.
            if (busy && msg.StartsWith("restore")) { busy = false; status = "Could not reach " + StoreName + "."; }
        }

        // -- Threads ---------------------------------------------------------------
        /// The locally stored Threads balance; subscribers use them without limit.
        public int Threads => PlayerPrefs.GetInt("af_threads", 0);
        public bool UseThread()
        {
            // Unlimited access returns true without spending a Thread.
            if (UnlimitedThreads) return true;
            int t = Threads;
            // A zero or negative balance refuses and leaves the stored value untouched.
            if (t <= 0) return false;
            PlayerPrefs.SetInt("af_threads", t - 1); PlayerPrefs.Save();
            return true;
        }
    }
}
