/*
 * Drives a session through the game's rules: migrating and recovering saves, rites done in order
 * or at a set view angle, gates that need every rite, falls, memories, jumps, timed saving, the
 * order in which Escape closes overlays, and the observatory. Each case starts a fresh session,
 * optionally at a chamber or from saved text, then moves the player or presses keys and reads the
 * game and saved state.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Peltarix.Tests.Session;

namespace Peltarix.Tests
{
    /// <summary>The rules the journey rests on: saves, rites, gates, falls, memories and overlays.</summary>
    public class RuleTests
    {
        /// <summary>
        /// A JSON array of n booleans with only index set true; Bools(3, 1) is [false,true,false].
        /// </summary>
        static string Bools(int n, int set) => "[" + string.Join(",", Enumerable.Range(0, n).Select(i => i == set ? "true" : "false")) + "]";

        [Fact]
        public void SavesFromEarlierVersionsAreMigratedAndClamped()
        {
            // Version 1 had one entry a realm; each becomes the first chamber of its realm.
            Start("{\"version\":1,\"unlocked\":2,\"current\":1,\"lights\":[1,1,1,1,1,1,1,1],\"memories\":" + Bools(8, 1) + "}");
            // Two realms unlocked become 2 * 17 = 34 chambers, current realm 1 becomes chamber 17,
            // and memory 1 moves to index 17.
            Assert.Equal((3, 34, 17), (Game.save.version, Game.save.unlocked, Game.save.current));
            Assert.True(Game.save.memories[17]);
            Assert.Equal(0, Game.save.lights.Sum());
            Assert.Equal(17, Game.realm.index);

            // Version 2 is kept aside, loses its lights and ending, and current may not pass unlocked.
            var lights = string.Join(",", Enumerable.Repeat("3", 136));
            Start("{\"version\":2,\"unlocked\":20,\"current\":30,\"ended\":true,\"lights\":[" + lights + "],\"memories\":" + Bools(136, 4) + "}");
            // current 30 is clamped to unlocked 20 and ended is cleared.
            Assert.Equal((3, 20, 20, false), (Game.save.version, Game.save.unlocked, Game.save.current, Game.save.ended));
            Assert.Equal(0, Game.save.lights.Sum());
            Assert.True(Game.save.memories[4]);
            // The version 2 file is kept beside the save under the .before-seasons suffix.
            Assert.True(File.Exists(SavePath + ".before-seasons"));

            Start("not a journey");
            // Unreadable text starts a new journey at chamber 0 and reports no error.
            Assert.Equal((0, 0), (Game.save.unlocked, Game.realm.index));
            Assert.Empty(Host.Errors);
            // The new journey's saves overwrite the save and its backup; the unreadable one is kept aside.
            Host.Quit(); Restart(); Host.Quit();
            Assert.Equal("not a journey", File.ReadAllText(SavePath + ".unreadable"));
        }

        [Fact]
        public void RitesAreDoneInOrderAndADeliveryNeedsTheRelic()
        {
            // The swan stair: lift the river offering, then return it to the upper basin.
            Start(At(7)); Enter();
            QuestStep lift = Game.realm.steps[0], offer = Game.realm.steps[1];
            Game.player = offer.position;
            // The offering cannot be made before the relic is lifted.
            Assert.False(Game.InteractQuest());
            Game.player = lift.position;
            Assert.True(Game.InteractQuest());
            Assert.Equal(1, Saved.lights[7]);
            Game.player = offer.position;
            Assert.True(Game.InteractQuest());
            // Lifting lights bit 0, value 1; the offering adds bit 1, giving 3.
            Assert.Equal(3, Saved.lights[7]);

            // With the offering delivered there is nothing left in hand to offer again.
            Game.save.lights[7] = 1;
            Assert.False(Game.InteractQuest());
            Host.Frame();
            Assert.True(Shows("Find the vessel before offering it here."));
        }

        [Fact]
        public void ALensRiteNeedsTheViewTurnedToItsAngle()
        {
            Start(); Enter();
            QuestStep lens = Game.realm.steps[1];
            Game.save.lights[0] = 1;
            // The first rite is marked lit so the lens comes next, and a quarter turn in XW moves
            // the view off the lens's angle.
            Game.frame.Rotate(0, 3, Mathf.PI / 2);
            Game.player = lens.position;
            Assert.False(Game.InteractQuest());
            Host.Frame();
            Assert.True(Shows(lens.instruction));
            Game.ResetView(false);
            Game.player = lens.position;
            Assert.True(Game.InteractQuest());
            // Both rites of chamber 0 are now lit, binary 11 = 3.
            Assert.Equal(3, Game.save.lights[0]);
        }

        [Fact]
        public void TheGateOpensOnlyOnceTheRitesAreDone()
        {
            Start(); Enter();
            Game.player = Game.realm.exit;
            Game.ActivateGate();
            Assert.Equal((0, 0), (Game.realm.index, Game.save.unlocked));
            Host.Frame();
            // With no rite lit the gate does nothing and the HUD still points at the first rite.
            Assert.True(Shows("RITE 1/2  ·  DISCOVER"));

            Game.save.lights[0] = 3;
            // Standing 2.5 units off in w is too far from the exit, even with both rites lit.
            Game.player = Game.realm.exit + new Vector4(0, 0, 0, 2.5f);
            Game.ActivateGate();
            Assert.Equal(0, Game.realm.index);
            Game.player = Game.realm.exit;
            Game.ActivateGate();
            // At the exit the next chamber opens and unlocked becomes 1.
            Assert.Equal((1, 1), (Game.realm.index, Saved.unlocked));
            Host.Frame();
            Assert.True(Shows("The Sealed Rosehouse"));
            Assert.True(Shows("Begin the chamber   →"));
        }

        [Fact]
        public void TheLastGateEndsTheJourney()
        {
            Start(At(135)); Enter();
            // Chamber 135 is the last of the 136; the full mask completes it.
            Game.save.lights[135] = (1 << Chronicle.Count(135)) - 1;
            Game.player = Game.realm.exit;
            Game.ActivateGate();
            Assert.True(Saved.ended);
            // The last gate ends the journey without moving to another chamber.
            Assert.Equal(135, Game.realm.index);
            Host.Frame();
            Assert.True(Shows("The world remembers."));
            Assert.True(Host.Click("Keep exploring"));
            Host.Frame();
            Assert.True(Shows("The scattered kingdom"));
        }

        [Fact]
        public void FallingOutOfTheWorldReturnsToTheArrivalStone()
        {
            Start(); Enter();
            // y = -11 lies below the world; within 30 frames the player is put back at the start.
            Game.player = new Vector4(10, -11, 10, 0);
            Host.Frame(30);
            Assert.Equal(Game.realm.start, Game.player);
            Assert.True(Shows("The weave catches you. Returned to the arrival stone."));
        }

        [Fact]
        public void AMemoryIsFoundByWalkingIntoIt()
        {
            Start(); Enter();
            Assert.False(Game.save.memories[0]);
            Game.player = Game.realm.memoryAt;
            Host.Frame();
            // Standing in the memory for one frame records it.
            Assert.True(Saved.memories[0]);
            Host.Press(KeyCode.J);
            // The journal's first page: the found memory is told, the other seven still wait.
            Assert.Equal(7, Host.Drawn.Count(d => d.Text == "A memory waits somewhere beyond the visible world."));
        }

        [Fact]
        public void AJumpRisesAndLandsAgain()
        {
            Start(); Enter();
            Host.Press(KeyCode.Space);
            Host.Frame(10);
            // After 10 frames the jump is above 0.5; 60 more bring it back to the ground at y = 0.
            Assert.True(Game.player.y > 0.5f);
            Host.Frame(60);
            Assert.Equal(0f, Game.player.y);
        }

        [Fact]
        public void PlayIsSavedEveryTwelveSeconds()
        {
            Start(); Enter();
            Host.Frame(600);
            // A new journey writes no save in its first 600 frames; by 800 it has saved chamber 0.
            Assert.False(File.Exists(SavePath));
            Host.Frame(200);
            Assert.Equal(0, Saved.current);
        }

        [Fact]
        public void EscapeClosesTheTopOverlayBeforeItPauses()
        {
            Start();
            Host.Press(KeyCode.Escape);
            // On the title, Escape leaves the title showing.
            Assert.True(Shows("Enter the Inkbound Realms   →"));
            Host.Press(KeyCode.Return);
            Host.Press(KeyCode.Escape);
            // Here Escape closes the arrival card instead of pausing.
            Assert.False(Shows("Begin the chamber   →"));
            Host.Press(KeyCode.Tab);
            Assert.True(Shows("The scattered kingdom"));
            Host.Press(KeyCode.Escape);
            Assert.False(Shows("The scattered kingdom"));
            Host.Press(KeyCode.Escape);
            // With nothing open, Escape pauses; pressing it again resumes.
            Assert.True(Shows("Between the worlds"));
            Host.Press(KeyCode.Escape);
            Assert.False(Shows("Between the worlds"));
        }

        [Fact]
        public void TheObservatoryFliesFreelyAndLeadsBackToTheArrivalStone()
        {
            Start(); Enter();
            Host.Press(KeyCode.O);
            Hold(KeyCode.Space, 60);
            // Held Space lifts the player above 3 in the observatory.
            Assert.True(Game.player.y > 3f);
            // Collection is paused there: flying through the first rite leaves it unlit.
            Game.player = Game.realm.steps[0].position;
            Host.Frame();
            Assert.Equal(0, Game.save.lights[0]);
            Host.Press(KeyCode.O);
            Assert.Equal(Game.realm.start, Game.player);
        }
    }
}
