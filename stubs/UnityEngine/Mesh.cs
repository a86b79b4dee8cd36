// Stand-in for the Unity engine (not part of the game): Mesh data with real normals and bounds, and the built-in primitive meshes.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Mesh : Object
    {
        Vector3[] verts = Array.Empty<Vector3>(), norms = Array.Empty<Vector3>();
        Vector2[] uv0 = Array.Empty<Vector2>(), uv1 = Array.Empty<Vector2>();
        Color[] cols = Array.Empty<Color>();
        BoneWeight[] weights = Array.Empty<BoneWeight>();
        Matrix4x4[] poses = Array.Empty<Matrix4x4>();
        List<int[]> subs = new List<int[]> { Array.Empty<int>() };
        Bounds box;

        public Mesh() { }
        internal override void AfterClone() => subs = new List<int[]>(subs);

        static T[] Copy<T>(T[] a) => a == null ? Array.Empty<T>() : (T[])a.Clone();

        /// <summary>
        /// The stub only stores indexFormat and sets no vertex limit. Unity limits a mesh that uses
        /// the default 16-bit index format to 65535 vertices.
        /// </summary>
        public IndexFormat indexFormat { get; set; }
        public int vertexCount => verts.Length;
        public Vector3[] vertices { get => Copy(verts); set => verts = Copy(value); }
        public Vector3[] normals { get => Copy(norms); set => norms = Copy(value); }
        public Vector2[] uv { get => Copy(uv0); set => uv0 = Copy(value); }
        public Vector2[] uv2 { get => Copy(uv1); set => uv1 = Copy(value); }
        public Color[] colors { get => Copy(cols); set => cols = Copy(value); }
        public BoneWeight[] boneWeights { get => Copy(weights); set => weights = Copy(value); }
        public Matrix4x4[] bindposes { get => Copy(poses); set => poses = Copy(value); }
        public Bounds bounds { get => box; set => box = value; }

        public int subMeshCount
        {
            get => subs.Count;
            set
            {
                int n = Math.Max(1, value);
                while (subs.Count > n) subs.RemoveAt(subs.Count - 1);
                while (subs.Count < n) subs.Add(Array.Empty<int>());
            }
        }
        // All submeshes' indices, one after the other; setting it leaves a single submesh.
        public int[] triangles
        {
            get
            {
                var all = new List<int>();
                foreach (var s in subs) all.AddRange(s);
                return all.ToArray();
            }
            // This stub stores indices without checking them, here and in SetTriangles. Unity
            // rejects a triangle array whose indices lie outside the vertex range and logs an
            // error.
            set { subs = new List<int[]> { Copy(value) }; RecalculateBounds(); }
        }
        public void SetTriangles(List<int> triangles, int submesh)
        {
            if (submesh < 0 || submesh >= subs.Count) { Debug.LogError("Failed setting triangles. Submesh index is out of bounds."); return; }
            subs[submesh] = triangles == null ? Array.Empty<int>() : triangles.ToArray();
            RecalculateBounds();
        }
        public void SetVertices(List<Vector3> inVertices) => verts = inVertices == null ? Array.Empty<Vector3>() : inVertices.ToArray();
        public void SetUVs(int channel, List<Vector2> uvs)
        {
            var a = uvs == null ? Array.Empty<Vector2>() : uvs.ToArray();
            // This stub silently drops channels other than 0 and 1, while Unity accepts UV
            // channels 0 to 7.
            if (channel == 0) uv0 = a; else if (channel == 1) uv1 = a;
        }

        public void Clear()
        {
            verts = Array.Empty<Vector3>(); norms = Array.Empty<Vector3>();
            uv0 = Array.Empty<Vector2>(); uv1 = Array.Empty<Vector2>(); cols = Array.Empty<Color>();
            weights = Array.Empty<BoneWeight>();
            for (int i = 0; i < subs.Count; i++) subs[i] = Array.Empty<int>();
            box = default;
        }
        public void MarkDynamic() { }
        /// <summary>
        /// The body is empty, so meshes in this stub never have tangents. Unity computes tangents
        /// from the normals and UVs.
        /// </summary>
        public void RecalculateTangents() { }

        public void RecalculateBounds()
        {
            if (verts.Length == 0) { box = default; return; }
            Vector3 lo = verts[0], hi = verts[0];
            foreach (var v in verts)
            {
                lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
                hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
            }
            box = new Bounds();
            box.SetMinMax(lo, hi);
        }

        // Area-weighted face normals (the unnormalised cross product) summed per vertex.
        public void RecalculateNormals()
        {
            var n = new Vector3[verts.Length];
            foreach (var s in subs)
                for (int i = 0; i + 2 < s.Length; i += 3)
                {
                    int a = s[i], b = s[i + 1], c = s[i + 2];
                    if ((uint)a >= n.Length || (uint)b >= n.Length || (uint)c >= n.Length) continue;
                    var f = Vector3.Cross(verts[b] - verts[a], verts[c] - verts[a]);
                    n[a] += f; n[b] += f; n[c] += f;
                }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            norms = n;
        }
    }

    internal static class Primitives
    {
        static readonly Dictionary<PrimitiveType, Mesh> cache = new Dictionary<PrimitiveType, Mesh>();
        internal static void Reset() => cache.Clear();
        internal static bool IsBuiltIn(Object o) => (o is Mesh m && cache.ContainsValue(m)) || ReferenceEquals(o, Material.Default);

        internal static Mesh Get(PrimitiveType type)
        {
            if (!cache.TryGetValue(type, out var mesh) || !mesh) cache[type] = mesh = Build(type);
            return mesh;
        }

        sealed class Builder
        {
            public readonly List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
            public readonly List<Vector2> uv = new List<Vector2>();
            public readonly List<int> t = new List<int>();
            public int Add(Vector3 p, Vector3 normal, Vector2 tex) { v.Add(p); n.Add(normal); uv.Add(tex); return v.Count - 1; }
            // Unity's front faces wind clockwise, which makes the cross product point along the normal.
            public void Tri(int a, int b, int c)
            {
                var f = Vector3.Cross(v[b] - v[a], v[c] - v[a]);
                if (f.sqrMagnitude < 1e-14f) return;
                if (Vector3.Dot(f, n[a] + n[b] + n[c]) < 0) { t.Add(a); t.Add(c); t.Add(b); }
                else { t.Add(a); t.Add(b); t.Add(c); }
            }
            public void Quad(int a, int b, int c, int d) { Tri(a, b, c); Tri(a, c, d); }
            // A surface of revolution about Y through profile points (y, radius, normal's y part, normal's radial part).
            public void Lathe((float y, float r, float ny, float nr)[] profile, int segs)
            {
                int start = v.Count;
                for (int i = 0; i < profile.Length; i++)
                    for (int j = 0; j <= segs; j++)
                    {
                        float phi = 2 * Mathf.PI * j / segs, c = (float)Math.Cos(phi), s = (float)Math.Sin(phi);
                        var p = profile[i];
                        Add(new Vector3(p.r * c, p.y, p.r * s), new Vector3(p.nr * c, p.ny, p.nr * s).normalized, new Vector2((float)j / segs, 1 - (float)i / (profile.Length - 1)));
                    }
                for (int i = 0; i + 1 < profile.Length; i++)
                    for (int j = 0; j < segs; j++)
                    {
                        int a = start + i * (segs + 1) + j, b = a + 1, c = a + segs + 1, d = c + 1;
                        Quad(a, b, d, c);
                    }
            }
            public void Cap(float y, float r, int segs, bool up)
            {
                var normal = up ? Vector3.up : Vector3.down;
                int centre = Add(new Vector3(0, y, 0), normal, new Vector2(0.5f, 0.5f));
                int first = v.Count;
                for (int j = 0; j <= segs; j++)
                {
                    float phi = 2 * Mathf.PI * j / segs, c = (float)Math.Cos(phi), s = (float)Math.Sin(phi);
                    Add(new Vector3(r * c, y, r * s), normal, new Vector2(0.5f + 0.5f * c, 0.5f + 0.5f * s));
                }
                for (int j = 0; j < segs; j++) Tri(centre, first + j, first + j + 1);
            }
            public Mesh Mesh(string name)
            {
                var m = new Mesh { name = name, vertices = v.ToArray(), normals = n.ToArray(), uv = uv.ToArray(), triangles = t.ToArray() };
                m.RecalculateBounds();
                return m;
            }
        }

        static (float, float, float, float)[] Arc(float centreY, float radius, float fromDeg, float toDeg, int steps)
        {
            var p = new (float, float, float, float)[steps + 1];
            for (int i = 0; i <= steps; i++)
            {
                float a = (fromDeg + (toDeg - fromDeg) * i / steps) * Mathf.Deg2Rad, c = (float)Math.Cos(a), s = (float)Math.Sin(a);
                p[i] = (centreY + radius * c, radius * s, c, s);
            }
            return p;
        }

        /// <summary>
        /// The built-in shapes match Unity's sizes: a unit cube, a sphere of diameter 1, a capsule
        /// and cylinder of height 2, a 10 by 10 plane and a unit quad. Their vertex layout and
        /// vertex counts belong to this stub, so code that depends on Unity's exact primitive
        /// vertices gets different results.
        /// </summary>
        static Mesh Build(PrimitiveType type)
        {
            var b = new Builder();
            switch (type)
            {
                case PrimitiveType.Cube:
                    var L = new Vector3(-1, 0, 0);
                    foreach (var (normal, u, w) in new[] {
                        (Vector3.right, Vector3.forward, Vector3.up), (L, Vector3.back, Vector3.up),
                        (Vector3.up, Vector3.right, Vector3.forward), (Vector3.down, Vector3.right, Vector3.back),
                        (Vector3.forward, L, Vector3.up), (Vector3.back, Vector3.right, Vector3.up) })
                    {
                        var c = normal * 0.5f;
                        int i0 = b.Add(c - u * 0.5f - w * 0.5f, normal, new Vector2(0, 0));
                        int i1 = b.Add(c + u * 0.5f - w * 0.5f, normal, new Vector2(1, 0));
                        int i2 = b.Add(c + u * 0.5f + w * 0.5f, normal, new Vector2(1, 1));
                        int i3 = b.Add(c - u * 0.5f + w * 0.5f, normal, new Vector2(0, 1));
                        b.Quad(i0, i1, i2, i3);
                    }
                    break;
                case PrimitiveType.Sphere:
                    b.Lathe(Arc(0, 0.5f, 0, 180, 16), 24);
                    break;
                case PrimitiveType.Capsule:
                    var top = Arc(0.5f, 0.5f, 0, 90, 8);
                    var bottom = Arc(-0.5f, 0.5f, 90, 180, 8);
                    var profile = new (float, float, float, float)[top.Length + bottom.Length];
                    top.CopyTo(profile, 0); bottom.CopyTo(profile, top.Length);
                    b.Lathe(profile, 24);
                    break;
                case PrimitiveType.Cylinder:
                    b.Lathe(new[] { (1f, 0.5f, 0f, 1f), (-1f, 0.5f, 0f, 1f) }, 24);
                    b.Cap(1, 0.5f, 24, true);
                    b.Cap(-1, 0.5f, 24, false);
                    break;
                case PrimitiveType.Plane:
                    for (int z = 0; z <= 10; z++)
                        for (int x = 0; x <= 10; x++)
                            b.Add(new Vector3(5 - x, 0, 5 - z), Vector3.up, new Vector2(x / 10f, z / 10f));
                    for (int z = 0; z < 10; z++)
                        for (int x = 0; x < 10; x++)
                        {
                            int a = z * 11 + x;
                            b.Quad(a, a + 1, a + 12, a + 11);
                        }
                    break;
                default:
                    int q0 = b.Add(new Vector3(-0.5f, -0.5f, 0), Vector3.back, new Vector2(0, 0));
                    int q1 = b.Add(new Vector3(0.5f, -0.5f, 0), Vector3.back, new Vector2(1, 0));
                    int q2 = b.Add(new Vector3(0.5f, 0.5f, 0), Vector3.back, new Vector2(1, 1));
                    int q3 = b.Add(new Vector3(-0.5f, 0.5f, 0), Vector3.back, new Vector2(0, 1));
                    b.Quad(q0, q1, q2, q3);
                    break;
            }
            return b.Mesh(type.ToString());
        }
    }
}
