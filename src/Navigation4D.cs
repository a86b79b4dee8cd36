/*
 * Finds a walkable route between two 4D points by breadth-first search over a fixed grid of cells
 * spaced 0.5 apart in x, z and w. Id and Point convert between a packed cell number and its
 * position, and Key snaps a world point to the nearest cell. Surface and Clear test a cell against
 * solid boxes for a floor and for headroom. Route spreads out from the start cell, stores a parent
 * and a standing height per reached cell, then follows the parents back from the cell found near
 * the goal.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Peltarix
{
    /// <summary>Finds a simple route on a prepared 43×43×31 four-dimensional grid.</summary>
    public static class Navigation4D
    {
        private const int N = 43;
        private const int M = 31;
        private const float Step = 0.5f;
        /// <summary>
        /// Packs x and z in 0..42 and w in 0..30 into one index. The centre cell (21, 21, 15)
        /// becomes (21·43 + 21)·31 + 15 = 28659.
        /// </summary>
        private static int Id(int x, int z, int w) { return (x * N + z) * M + w; }
        private static Vector4 Point(int id)
        {
            int w = id % M; id /= M; int z = id % N; int x = id / N;
            // Cell 21 in x and z and cell 15 in w map to 0, so x and z span −10.5 to 10.5 and w
            // spans −7.5 to 7.5. Y is always 0 here; callers fill it in.
            return new Vector4((x - 21) * Step, 0, (z - 21) * Step, (w - 15) * Step);
        }
        private static int Key(Vector4 p)
        {
            // Inputs must lie inside the grid's range. Key does no clamping.
            return Id(Mathf.RoundToInt(p.x / Step) + 21, Mathf.RoundToInt(p.z / Step) + 21, Mathf.RoundToInt(p.w / Step) + 15);
        }
        private static float Surface(List<Box4> boxes, Vector4 p)
        {
            // Stays −999 when no box lies under the point. Route treats anything below −20 as no
            // floor.
            float y = -999f;
            foreach (Box4 b in boxes)
            {
                // The 0.18 margin lets a point just past a box's edge in x, z or w still stand on
                // that box's top.
                if (!b.solid || Mathf.Abs(p.x - b.center.x) >= b.half.x + 0.18f || Mathf.Abs(p.z - b.center.z) >= b.half.z + 0.18f || Mathf.Abs(p.w - b.center.w) >= b.half.w + 0.18f) continue;
                y = Mathf.Max(y, b.center.y + b.half.y);
            }
            return y;
        }
        private static bool Clear(List<Box4> boxes, Vector4 p)
        {
            foreach (Box4 b in boxes)
            {
                // Blocks the cell when a solid box overlaps the body span from p.y to p.y + 1.4
                // and lies within 0.24 in x, z and w. A 0.02 tolerance lets the body rest on a box
                // top or just touch a box bottom.
                if (!b.solid || p.y >= b.center.y + b.half.y - .02f || p.y + 1.4f <= b.center.y - b.half.y + .02f
                    || Mathf.Abs(p.x - b.center.x) >= b.half.x + .24f || Mathf.Abs(p.z - b.center.z) >= b.half.z + .24f || Mathf.Abs(p.w - b.center.w) >= b.half.w + .24f) continue;
                return false;
            }
            return true;
        }

        public static List<Vector4> Route(Realm r, Vector4 start, Vector4 end, bool fixedW = false)
        {
            // Filters the solid boxes once before the per-cell tests.
            List<Box4> boxes = r.boxes.FindAll(b => b.solid);
            int size = N * N * M;
            int[] parent = new int[size];
            float[] height = new float[size];
            // Parent −2 marks an unvisited cell and −1 marks the start. Height is the standing y
            // at each reached cell.
            for (int i = 0; i < size; ++i) { parent[i] = -2; height[i] = float.NaN; }
            Queue<int> queue = new Queue<int>();
            int first = Key(start);
            // The start cell keeps start.y as given; it is not snapped to a surface.
            parent[first] = -1; height[first] = start.y; queue.Enqueue(first);
            int found = -1;
            while (queue.Count > 0)
            {
                int id = queue.Dequeue();
                Vector4 p = Point(id); p.y = height[id];
                // The distance includes y, so the goal is reached only when the standing height is
                // also close to end.y.
                if (Vector4.Distance(p, end) < .55f) { found = id; break; }
                int w = id % M, z = (id / M) % N, x = id / (N * M);
                for (int axis = 0; axis < 3; ++axis) for (int sign = -1; sign <= 1; sign += 2)
                {
                    // With fixedW the search moves only along x and z and stays in the start's w
                    // slice.
                    if (fixedW && axis == 2) continue;
                    int nx = x + (axis == 0 ? sign : 0), nz = z + (axis == 1 ? sign : 0), nw = w + (axis == 2 ? sign : 0);
                    if (nx < 0 || nx >= N || nz < 0 || nz >= N || nw < 0 || nw >= M) continue;
                    int next = Id(nx, nz, nw); if (parent[next] != -2) continue;
                    // Rejects neighbours with no floor, a rise above 0.76, a drop beyond 1.3 or
                    // blocked headroom.
                    Vector4 q = Point(next); q.y = Surface(boxes, q); if (q.y < -20f || q.y - p.y > .76f || p.y - q.y > 1.3f || !Clear(boxes, q)) continue;
                    parent[next] = id; height[next] = q.y; queue.Enqueue(next);
                }
            }
            // Null means no reachable cell came within 0.55 of end.
            if (found < 0) return null;
            List<Vector4> path = new List<Vector4>();
            // Points are cell centres at their standing heights, listed from the start cell to the
            // goal cell after the reverse.
            while (found >= 0) { Vector4 p = Point(found); p.y = height[found]; path.Add(p); found = parent[found]; }
            path.Reverse(); return path;
        }
    }
}
