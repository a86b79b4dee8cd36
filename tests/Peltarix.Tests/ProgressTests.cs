/*
 * Checks the achievements earned from a save at their thresholds, the save's JSON round trip and
 * defaults, and the store's rules for realm passes, the subscription and consumable threads.
 */
using UnityEngine;
using Xunit;

namespace Peltarix.Tests
{
    public class ProgressTests
    {
        /// <summary>
        /// Marks the first n chambers complete by setting every rite bit; a chamber of 3 rites gets
        /// (1 &lt;&lt; 3) - 1 = 7.
        /// </summary>
        static JourneySave Lit(int chambers)
        {
            var save = new JourneySave();
            for (int i = 0; i < chambers; i++) save.lights[i] = (1 << Chronicle.Count(i)) - 1;
            return save;
        }

        [Fact]
        public void AchievementsAreEarnedAtTheirThresholds()
        {
            Assert.Empty(PlayGamesProgress.Earned(new JourneySave()));
            // A null save earns nothing rather than failing.
            Assert.Empty(PlayGamesProgress.Earned(null));
            var partial = new JourneySave(); partial.lights[0] = 1;
            Assert.Equal(new[] { "first_rite" }, PlayGamesProgress.Earned(partial));
            // Four full chambers earn exactly the first rite and first chamber, nothing more.
            Assert.Equal(new[] { "first_rite", "first_chamber" }, PlayGamesProgress.Earned(Lit(4)));
            Assert.Contains("five_chambers", PlayGamesProgress.Earned(Lit(5)));
            Assert.DoesNotContain("realm_vernal", PlayGamesProgress.Earned(Lit(16)));
            // 17 full chambers, 0 to 16, complete the first region; 16 fall short.
            Assert.Contains("realm_vernal", PlayGamesProgress.Earned(Lit(17)));

            var all = Lit(136);
            for (int i = 0; i < 136; i++) all.memories[i] = true;
            Assert.Contains("all_memories", PlayGamesProgress.Earned(all));
            Assert.Contains("realm_astral", PlayGamesProgress.Earned(all));
            // Every chamber and memory still leaves lost_weave unearned until ended is set.
            Assert.DoesNotContain("lost_weave", PlayGamesProgress.Earned(all));
            all.ended = true;
            Assert.Contains("lost_weave", PlayGamesProgress.Earned(all));
        }

        [Fact]
        public void AJourneyGoesThroughJsonAndBack()
        {
            var save = new JourneySave { unlocked = 40, current = 38, ended = true };
            save.lights[38] = 5; save.memories[12] = true;
            var back = JsonUtility.FromJson<JourneySave>(JsonUtility.ToJson(save, true));
            // version comes back as 3 without having been set.
            Assert.Equal((3, 40, 38, true), (back.version, back.unlocked, back.current, back.ended));
            Assert.Equal(save.lights, back.lights);
            Assert.Equal(save.memories, back.memories);
            // Fields the text leaves out keep their defaults.
            var empty = JsonUtility.FromJson<JourneySave>("{\"unlocked\":2}");
            // A text holding only unlocked still yields version 3 and 136-entry light and memory
            // arrays.
            Assert.Equal((3, 2, 136, 136), (empty.version, empty.unlocked, empty.lights.Length, empty.memories.Length));
        }

        [Fact]
        public void StoreOwnershipAndThreadsFollowTheirRules()
        {
            Session.Start();
            var store = WeaveStore.Create();
            // Realm 0 is owned without a purchase; a realm pass covers only its own realm, here 3
            // and not 4.
            Assert.True(store.RealmOwned(0));
            Assert.False(store.RealmOwned(3));
            store.Buy(WeaveStore.RealmId(3));
            Assert.True(store.RealmOwned(3));
            Assert.False(store.RealmOwned(4));
            store.Buy(WeaveStore.Monthly);
            // The monthly subscription covers a realm, 6, that has no pass of its own.
            Assert.True(store.RealmOwned(6));

            // Realm passes are kept; a subscription is not.
            var again = WeaveStore.Create();
            Assert.True(again.RealmOwned(3));
            Assert.False(again.RealmOwned(6));

            // Threads start at zero; buying three allows exactly three uses, after which UseThread
            // returns false.
            Assert.False(again.UseThread());
            again.Buy(WeaveStore.Threads3);
            Assert.Equal(3, again.Threads);
            for (int i = 0; i < 3; i++) Assert.True(again.UseThread());
            Assert.False(again.UseThread());
        }
    }
}
