/*
 * Exercises the four-dimensional primitives directly: slicing a box into a mesh, turning a frame,
 * testing containment, routing around a wall and sizing render margins. Each case builds its own
 * boxes and frames without starting a session.
 */
using UnityEngine;
using Xunit;

namespace Peltarix.Tests
{
    /// <summary>The 4D geometry the slice, the collisions and the routes rest on.</summary>
    public class GeometryTests
    {
        /// <summary>
        /// A box of half-size 1 on every axis, so 2 units across each.
        /// </summary>
        static Box4 Unit(Vector4 center) => new Box4(center, new Vector4(1, 1, 1, 1), Color.white);

        [Fact]
        public void SliceCutsATurnedBoxIntoTheRightSolidAndEmptiesWhenItMisses()
        {
            var mesh = new Mesh();
            Slice4.Mesh(Unit(Vector4.zero), new Frame4(), Vector4.zero, mesh);
            // 24 vertices, as six faces of four corners each.
            Assert.Equal(24, mesh.vertexCount);
            Assert.Equal(2f, mesh.bounds.size.x, 3);

            // Turned 45° in XW, the slice runs diagonally through the box: √2 times as long in x.
            var turned = new Frame4(); turned.Rotate(0, 3, Mathf.PI / 4);
            Slice4.Mesh(Unit(Vector4.zero), turned, Vector4.zero, mesh);
            Assert.Equal(2f * Mathf.Sqrt(2f), mesh.bounds.size.x, 3);
            Assert.Equal(2f, mesh.bounds.size.y, 3);
            Assert.Equal(2f, mesh.bounds.size.z, 3);

            // The slice sits at the origin's w, so a box two and a half units away in w is missed.
            Slice4.Mesh(Unit(new Vector4(0, 0, 0, 2.5f)), new Frame4(), Vector4.zero, mesh);
            Assert.Equal(0, mesh.vertexCount);
            // Moving the slice origin to w = 2 puts it inside the box's w span of 1.5 to 3.5, and
            // the full 24-vertex solid returns.
            Slice4.Mesh(Unit(new Vector4(0, 0, 0, 2.5f)), new Frame4(), new Vector4(0, 0, 0, 2f), mesh);
            Assert.Equal(24, mesh.vertexCount);
        }

        [Fact]
        public void RotationKeepsTheFrameOrthonormalSoLocalAndWorldUndoEachOther()
        {
            var frame = new Frame4();
            // Four turns in mixed planes, the XW plane twice, so drift from repeated rotation
            // would show in the checks below.
            frame.Rotate(0, 3, 0.7f); frame.Rotate(2, 3, -1.1f); frame.Rotate(1, 2, 0.4f); frame.Rotate(0, 3, 2.9f);
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) Assert.Equal(i == j ? 1f : 0f, Vector4.Dot(frame.b[i], frame.b[j]), 4);
            var p = new Vector4(1.5f, -2f, 0.25f, 3f);
            Assert.True(Vector4.Distance(p, frame.World(frame.Local(p))) < 1e-4f);
            // A copy of the frame must undo Local just as the original does.
            Assert.True(Vector4.Distance(p, frame.Copy().World(frame.Local(p))) < 1e-4f);
        }

        [Fact]
        public void ContainsTestsTheBoxInItsOwnAxesAndPadsByTheRadius()
        {
            var slab = new Box4(Vector4.zero, new Vector4(1, 0.1f, 1, 1), Color.white);
            Assert.True(slab.Contains(new Vector4(0.9f, 0, 0, 0)));
            Assert.False(slab.Contains(new Vector4(0, 0.3f, 0, 0)));
            // Padding by 0.25 widens the y half-size of 0.1 to 0.35, which reaches y = 0.3.
            Assert.True(slab.Contains(new Vector4(0, 0.3f, 0, 0), 0.25f));
            // w = 1.2 lies beyond the w half-size of 1.
            Assert.False(slab.Contains(new Vector4(0, 0, 0, 1.2f)));

            // Turned 45° in XY, the slab lies along the diagonal.
            slab.orientation = new Frame4(); slab.orientation.Rotate(0, 1, Mathf.PI / 4);
            Assert.True(slab.Contains(new Vector4(0.7f, 0.7f, 0, 0)));
            // (0.7, 0.7) lies about 0.99 along the turned first axis and near 0 across it, so
            // inside; (0.9, 0) lies about 0.64 across it, far past 0.1.
            Assert.False(slab.Contains(new Vector4(0.9f, 0, 0, 0)));
        }

        [Fact]
        public void RoutesDetourThroughWAroundAWallAndFailWhenWIsFixed()
        {
            var realm = new Realm();
            realm.B(0, -0.5f, 0, 0, 10, 0.5f, 10, 7, Color.white);
            // A wall across the whole floor in x and z, but only two units deep either side in w.
            realm.B(0, 2, 0, 0, 10, 2, 0.3f, 2, Color.white);
            Vector4 from = new Vector4(0, 0, -5, 0), to = new Vector4(0, 0, 5, 0);
            // The straight path in z crosses the wall, so a route must leave the wall's span in w.
            var route = Navigation4D.Route(realm, from, to);
            Assert.NotNull(route);
            // The last point need only come within 0.55 of the goal.
            Assert.True(Vector4.Distance(route[route.Count - 1], to) < 0.55f);
            Assert.Contains(route, p => Mathf.Abs(p.w) > 2f);
            // With the extra argument true the route may not change w, and none exists.
            Assert.Null(Navigation4D.Route(realm, from, to, true));
        }

        [Fact]
        public void RenderMarginsGrowWithHowDeepABoxStacks()
        {
            var boxes = new System.Collections.Generic.List<Box4>
            {
                new Box4(Vector4.zero, new Vector4(5, 1, 5, 5), Color.white),
                new Box4(new Vector4(0, 1, 0, 0), new Vector4(1, 1, 1, 1), Color.white),
                new Box4(new Vector4(0, 2, 0, 0), new Vector4(0.5f, 0.5f, 0.5f, 0.5f), Color.white),
                new Box4(new Vector4(0, 1, 0, 0), new Vector4(1, 1, 1, 1), Color.white, false, "Ornament"),
            };
            float[] margins = PeltarixGame.RenderInflate(boxes);
            // Margins rise by 0.007 per level of stacking from 0.004 on the ground slab; the
            // ornament box, built with false, gets none.
            float[] expected = { 0.004f, 0.011f, 0.018f, 0f };
            for (int i = 0; i < 4; i++) Assert.Equal(expected[i], margins[i], 5);
        }
    }
}
