/*
 * Builds every chamber from the campaign and checks its index, region, title, rites and placement,
 * then applies one mechanism's effect to watch its seal move.
 */
using UnityEngine;
using Xunit;

namespace Peltarix.Tests
{
    public class CampaignTests
    {
        [Fact]
        public void EveryChamberHasItsRitesStartAndExit()
        {
            for (int i = 0; i < Campaign.Count; i++)
            {
                Realm realm = Campaign.Create(i);
                Assert.Equal(i, realm.index);
                // Regions hold 17 chambers each, so chamber 40 is in region 40 / 17 = 2.
                Assert.Equal(i / 17, realm.region);
                Assert.Equal(Chronicle.Title(i), realm.name);
                Assert.Equal(Chronicle.Count(i), realm.steps.Count);
                foreach (QuestStep step in realm.steps)
                    Assert.False(string.IsNullOrEmpty(step.name) || string.IsNullOrEmpty(step.instruction), "chamber " + i);
                // Start and exit must lie within 10.5 of the origin in x and z and within 7.5 in
                // w; y is not bounded.
                foreach (Vector4 p in new[] { realm.start, realm.exit })
                    Assert.True(Mathf.Abs(p.x) <= 10.5f && Mathf.Abs(p.z) <= 10.5f && Mathf.Abs(p.w) <= 7.5f, "chamber " + i + " " + p);
                // The arrival stone stands on solid ground.
                Assert.Contains(realm.boxes, b => b.solid && Mathf.Abs(b.center.y + b.half.y - realm.start.y) < 0.05f
                    && Mathf.Abs(realm.start.x - b.center.x) <= b.half.x && Mathf.Abs(realm.start.z - b.center.z) <= b.half.z && Mathf.Abs(realm.start.w - b.center.w) <= b.half.w);
            }
        }

        [Fact]
        public void AMechanismWithdrawsItsSealAlongW()
        {
            Realm realm = Campaign.Create(4);
            // The first rite with a non-negative effect gives the index of the mechanism it moves.
            int step = realm.steps.FindIndex(s => s.effect >= 0);
            Box4 seal = realm.mechanisms[realm.steps[step].effect];
            Assert.True(seal.solid);
            float w = seal.center.w;
            Campaign.ApplyEffect(realm, step);
            Assert.False(seal.solid);
            // Applying the effect makes the seal passable and shifts it 18 units in w.
            Assert.Equal(w + 18f, seal.center.w);
        }
    }
}
