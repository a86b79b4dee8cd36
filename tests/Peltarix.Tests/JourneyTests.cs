using System.Linq;
using UnityEngine;
using Xunit;
using static Peltarix.Tests.Session;

namespace Peltarix.Tests
{
    /// <summary>The jobs of the game as the player meets them, through the host.</summary>
    public class JourneyTests
    {
        [Fact]
        public void TheTitleLeadsToTheArrivalOfTheSavedChamber()
        {
            Start(At(3));
            Assert.True(Shows("Continue the journey   →"));
            Assert.False(Shows("Begin the chamber   →"));
            Host.Press(KeyCode.Return);
            Assert.True(Shows("The Rain Bell"));
            Assert.True(Shows("Begin the chamber   →"));
            Host.Press(KeyCode.Return);
            Assert.False(Shows("Begin the chamber   →"));
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void WalkingMovesThePlayerUntilAWallStopsIt()
        {
            Start(); Enter();
            // The figure stands where the player is in the slice; its front is its -z side.
            Transform figure = Host.Objects.First(o => o.GetComponent<WayfarerMotion>() && o.transform.position == Vector3.zero).transform;
            Assert.True(Vector3.Dot(-figure.forward, Vector3.forward) > 0.99f);
            Vector4 start = Game.player;
            Hold(KeyCode.W, 30);
            Assert.True(Game.player.z - start.z > 1.5f);
            // The cliff wall of the first chamber stands at x = -3 with a half-thickness of 0.21.
            Hold(KeyCode.D, 120);
            Assert.InRange(Game.player.x, -3.5f, -3.3f);
            Assert.True(Vector3.Dot(-figure.forward, Vector3.right) > 0.99f);
            Host.Press(KeyCode.Space);
            Host.Frame(5);
            Assert.Equal(Game.player.y, figure.position.y);
        }

        [Fact]
        public void TheWheelZoomsAndARightDragTurnsTheCamera()
        {
            Start(); Enter();
            // The figure stands at the slice's origin, so the camera's distance from it is its position's length.
            Transform view = Game.transform;
            Host.Frame(30);
            float far = view.position.magnitude;
            Host.Scroll(3); Host.Frame(30);
            Assert.True(view.position.magnitude < far - 1);
            Host.Scroll(10); Host.Frame(60);
            float closest = view.position.magnitude;
            Host.Scroll(3); Host.Frame(60);
            Assert.Equal(closest, view.position.magnitude, 3);
            // W walks away from the camera, so after the drag the same W walk goes another way.
            Vector4 start = Game.player;
            Hold(KeyCode.W, 20);
            Vector4 straight = Game.player - start;
            Host.RightDrag(200, 20);
            start = Game.player;
            Hold(KeyCode.W, 20);
            Vector4 turned = Game.player - start;
            // A 200 pixel drag turns the camera by 60°, whose cosine is 0.5.
            Assert.InRange(Vector3.Dot(new Vector3(straight.x, 0, straight.z).normalized, new Vector3(turned.x, 0, turned.z).normalized), 0.4f, 0.6f);
        }

        [Fact]
        public void AQuarterTurnInXWChangesWhatTheSliceShows()
        {
            Start(); Enter();
            Assert.True(Vertices("Cliff wall") > 0);
            Host.Press(KeyCode.RightBracket);
            Host.Frame(40);
            // Turned into W, the slice runs through the player's x, which the wall does not reach.
            Assert.Equal(0, Vertices("Cliff wall"));
            Assert.True(Vertices("Foundation") > 0);
        }

        [Fact]
        public void ARiteDoneWithFAtItsPlaceLightsItsBitInTheSave()
        {
            // The echo garden's first rite, an echo, lies straight ahead of the arrival stone.
            Start(At(2)); Enter();
            Host.Press(KeyCode.F);
            Assert.Equal(0, Saved.lights[2]);
            Hold(KeyCode.W, 90);
            Host.Press(KeyCode.F);
            Assert.Equal(1, Saved.lights[2]);
            Assert.True(Shows("RITE 2/3  ·  RESONANCE"));
        }

        [Fact]
        public void ASecondStartResumesFromTheSaveTheFirstWrote()
        {
            // Walking up the abbey stair into the hidden emblem lights the first chamber's first rite.
            Start(); Enter();
            Hold(KeyCode.W, 200);
            Host.Quit();
            Restart();
            Assert.True(Shows("Continue the journey   →"));
            Enter();
            Assert.Equal(1, Game.save.lights[0]);
            Assert.True(Shows("RITE 2/2  ·  LENS"));
        }

        [Fact]
        public void TheMapEntersAnUnlockedChamber()
        {
            Start(At(3)); Enter();
            Host.Press(KeyCode.Tab);
            Assert.True(Shows("The scattered kingdom"));
            Assert.False(Host.Click("◇  Undiscovered"));
            Assert.True(Host.Click("02  The Sealed Rosehouse"));
            Host.Frame();
            Assert.Equal(1, Game.realm.index);
            Assert.True(Shows("Begin the chamber   →"));
            Assert.Equal(new Vector4(-5, 0, -8.4f, 0), Game.player);
        }

        [Fact]
        public void SoundSettingsAreKeptForTheNextStart()
        {
            Start(); Enter();
            Host.Press(KeyCode.Escape);
            Assert.True(Host.Click("Music: on"));
            Assert.True(Host.Click("Effects: on"));
            Host.Press(KeyCode.Escape);
            Host.Press(KeyCode.M);
            Assert.True(Shows("Sound off."));
            Host.Quit();
            Restart(); Enter();
            Host.Press(KeyCode.Escape);
            Assert.True(Shows("Music: off"));
            Assert.True(Shows("Effects: off"));
            // Sound was muted with M; M again brings back the middle volume.
            Host.Press(KeyCode.Escape);
            Host.Press(KeyCode.M);
            Assert.True(Shows("Sound on."));
        }
    }
}
