/*
 * Runs the built game as a child process through dotnet, feeds a command script on standard input,
 * and reads the screen description from standard output and the log from standard error. Each run
 * gets its own fresh data folder, so saves never carry over between runs. Cases cover the touch
 * layout, the store's locked realms, capture runs that write PNG stills and quit, and a validation
 * walk through three chambers.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Peltarix.Tests
{
    /// <summary>The game's flags, read from the command line, so each run is the example program in a process of its own.</summary>
    public class FlagTests
    {
        static string PlayDll
        {
            get
            {
                // tests/Peltarix.Tests/bin/<configuration>/<framework>/ beside play/bin/<configuration>/<framework>/.
                var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
                // Five steps up from the framework folder: configuration, bin, the test project,
                // tests, then the repository root.
                var root = output.Parent.Parent.Parent.Parent.Parent.FullName;
                // The tests' own configuration and framework names are reused, so Play.dll must be
                // built with the same ones.
                return Path.Combine(root, "play", "bin", output.Parent.Name, output.Name, "Play.dll");
            }
        }

        static (string screen, string log) Run(string save, string commands, params string[] flags)
        {
            string data = Path.Combine(Path.GetTempPath(), "peltarix-tests", Guid.NewGuid().ToString("N"));
            // A given save is written as Peltarix/journey.json under a new GUID-named root before
            // the game starts; null starts with no save.
            if (save != null) { Directory.CreateDirectory(Path.Combine(data, "Peltarix")); File.WriteAllText(Path.Combine(data, "Peltarix", "journey.json"), save); }
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(PlayDll);
            foreach (string flag in flags) start.ArgumentList.Add(flag);
            // XDG_DATA_HOME points the child's data folder at that root, where the save was
            // placed.
            start.Environment["XDG_DATA_HOME"] = data;
            using var play = Process.Start(start);
            // Standard error is drained asynchronously before input is written and output read, so
            // a full pipe cannot stall the child while the other stream is being read.
            var log = play.StandardError.ReadToEndAsync();
            play.StandardInput.Write(commands);
            play.StandardInput.Close();
            string screen = play.StandardOutput.ReadToEnd();
            // The child gets two minutes to exit; a hang fails the assertion instead of blocking
            // forever.
            Assert.True(play.WaitForExit(120000));
            return (screen, log.Result);
        }

        [Fact]
        public void TheTouchLayoutIsPlayedWithTaps()
        {
            var (title, _) = Run(null, "frames 5\nscreen\n", "-peltarix-touch");
            Assert.Contains("button \"Begin the journey\" (50.8,500.8 582.8x81.3)", title);
            // The tap at (340, 540) falls inside the Begin button reported above: x from 50.8 to
            // 633.6, y from 500.8 to 582.1.
            var (chamber, _) = Run(null, "frames 5\ntouch 340 540\nframes 2\nscreen\ntouch 340 660\nframes 2\nscreen\n", "-peltarix-touch");
            Assert.Contains("button \"Enter the chamber\"", chamber);
            Assert.Contains("label \"Reset view\"", chamber);
            Assert.Contains("label \"Menu\"", chamber);
        }

        [Fact]
        public void WithTheStoreALaterRealmWaitsBehindItsPass()
        {
            const string save = "{\"unlocked\":16,\"current\":16}";
            const string commands = "frames 5\npress Return\npress Return\npress Tab\nclick Realm  ›\nframes 1\nscreen\nclick Unlock realm\nframes 1\nscreen\n";
            var (open, _) = Run(save, commands, "-peltarix-touch");
            Assert.DoesNotContain("Unlock realm", open);
            // The same save and commands run again with the store flag; only this run shows the
            // locked realm.
            var (locked, _) = Run(save, commands, "-peltarix-touch", "-peltarix-store");
            Assert.Contains("button \"◇  Undiscovered chamber\"", locked);
            Assert.Contains("label \"Unlock the realms\"", locked);
            Assert.Contains("The Solstice Courts lies beyond this gate.", locked);
        }

        [Theory]
        [InlineData("-peltarix-uishots", "", "desktop-01-title desktop-02-intro desktop-03-hud desktop-04-turning desktop-05-rotated desktop-06-toast desktop-06b-celebrate desktop-07-pause desktop-08-help desktop-09-map desktop-10-realm3")]
        [InlineData("-peltarix-storeshots", "2", "01-vernal 02-solstice 03-vesper 04-rime 05-tide 06-cinder 07-mycel 08-astral 09-weave-dial 10-celebrate")]
        [InlineData("-peltarix-storeui", "1", "map-locked menu store", "-peltarix-touch", "-peltarix-store")]
        [InlineData("-peltarix-qashots", "3,40", "003-0 003-1 040-0 040-1")]
        public void ACaptureRunWritesItsStillsAndQuits(string flag, string value, string stills, params string[] layout)
        {
            string folder = Path.Combine(Path.GetTempPath(), "peltarix-tests", Guid.NewGuid().ToString("N"));
            // The output folder is always passed; a value follows it only when the case has one.
            var flags = value == "" ? new[] { flag, folder } : new[] { flag, folder, value };
            // The screen is read on frame 510, when the store run takes its first still, "store".
            var (screen, _) = Run(null, "frames 510\nscreen\nframes 6000\n", [.. layout, .. flags]);
            if (flag == "-peltarix-storeui") Assert.Contains("button \"Restore purchases\"", screen);
            string[] written = Directory.GetFiles(folder, "*.png");
            // Ordinal sorting makes the order of names independent of culture and of how the
            // directory lists them.
            Array.Sort(written, StringComparer.Ordinal);
            Assert.Equal(stills.Split(' '), Array.ConvertAll(written, Path.GetFileNameWithoutExtension));
            // The stand-in draws nothing, but each still is a real PNG file.
            byte[] png = File.ReadAllBytes(written[0]);
            // 0x89 followed by P, N, G opens every PNG file.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
        }

        [Fact]
        public void ValidationPlaysAChamberThroughItsRitesMemoryAndGate()
        {
            // Chamber 2's first rite is an echo, an unlit stone that the walk stops beside.
            var (_, log) = Run(null, "frames 5000\n", "-peltarix-validation", "-video-first", "0", "-video-count", "3");
            // Chambers 0 to 2 are run, so completion is checked for the first and the last, with
            // no exception logged.
            Assert.Contains("QA COMPLETE 0", log);
            Assert.Contains("QA COMPLETE 2", log);
            Assert.DoesNotContain("Exception", log);
        }
    }
}
