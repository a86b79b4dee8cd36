/*
 * Checks the music component's generated clips by their sample counts and names, and which
 * soundscape and rain a chamber starts with. Playing looks only at sources that are playing and
 * hold a clip, so a stopped source counts as absent.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Peltarix.Tests
{
    public class AudioTests
    {
        [Fact]
        public void TheRealmBedAndRainAreSynthesisedAndPlayed()
        {
            Session.Start();
            var music = new GameObject("Music").AddComponent<WeaveAudio>();
            AudioSource Playing(string name) => music.GetComponentsInChildren<AudioSource>().FirstOrDefault(s => s.isPlaying && s.clip && s.clip.name == name);

            // 22050 samples a second: the turning drone lasts 4 s, a realm's soundscape 16 s, the rain 12 s.
            Assert.Equal(4 * 22050, Playing("Turning the weave").clip.samples);
            music.SetRealm(3);
            Assert.Equal(16 * 22050, Playing(Chronicle.Names[3] + " · soundscape").clip.samples);
            // Asking for realm 9 plays the soundscape named by Chronicle.Names[7].
            music.SetRealm(9);
            Assert.NotNull(Playing(Chronicle.Names[7] + " · soundscape"));

            Assert.Null(Playing("Rain on slate"));
            music.SetRain(true);
            Assert.Equal(12 * 22050, Playing("Rain on slate").clip.samples);
            // Turning rain off stops its source, so Playing finds no rain again.
            music.SetRain(false);
            Assert.Null(Playing("Rain on slate"));
        }

        [Fact]
        public void AChamberPlaysItsRealmAndRainsWhereItsRainFalls()
        {
            bool Plays(string name) => GameObject.Find("Main Camera").transform.GetComponentsInChildren<AudioSource>().Any(s => s.isPlaying && s.clip && s.clip.name == name);
            // Chamber 3 lies in region 3 / 17 = 0 and chamber 20 in 20 / 17 = 1, matching the
            // soundscape names checked; only the first of the two rains.
            Session.Start(Session.At(3));
            Assert.True(Plays(Chronicle.Names[0] + " · soundscape"));
            Assert.True(Plays("Rain on slate"));
            Session.Start(Session.At(20));
            Assert.True(Plays(Chronicle.Names[1] + " · soundscape"));
            Assert.False(Plays("Rain on slate"));
        }
    }
}
