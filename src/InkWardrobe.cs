/*
 * Builds woven headgear and chamber banners as runtime meshes under existing transforms. Outfit
 * and Banner fill vertex, UV and index arrays ring by ring or row by row, then pass them to
 * MeshObject, which wraps them in a Mesh and hands the new object to MeshMaterial for its own
 * InkFibre material. The mesh and material are recorded on an InkMeshLifetime component, so
 * destroying the object frees them too.
 */
using UnityEngine;

namespace Peltarix
{
    /// <summary>
    /// Destroys the runtime mesh and material of its object along with it; either field may stay
    /// null, as on Pole cubes, which record only the material.
    /// </summary>
    public class InkMeshLifetime : MonoBehaviour
    {
        public Mesh mesh;
        public Material material;
        void OnDestroy()
        {
            if (mesh) Destroy(mesh);
            if (material) Destroy(material);
        }
    }

    public static class InkWardrobe
    {
        /// <summary>
        /// Radius and rise per region in the head bone's local units; with eight entries in every
        /// table, region must be 0 to 7.
        /// </summary>
        static readonly float[] HatRadius = {.289f,.24f,.21f,.27f,.29f,.24f,.22f,.23f};
        static readonly float[] HatRise = {.157f,.2f,.24f,.2f,.13f,.2f,.18f,.27f};
        static readonly Color[] Fibres = {Realm.Hex("C7A979"),Realm.Hex("C29A55"),Realm.Hex("705447"),Realm.Hex("D0C3B6"),
            Realm.Hex("787D69"),Realm.Hex("3B3431"),Realm.Hex("635166"),Realm.Hex("B5A47A")};

        public static void Outfit(WayfarerMotion keeper, int region, int chamber, Color seal, bool isKeeper = false)
        {
            Transform head = keeper.bones[2];
            // A keeper gets a 17% narrower brim, a 23% taller peak, and fibre tinted 34% toward
            // the seal colour, then darkened to 74%.
            float radius = HatRadius[region] * (isKeeper ? 0.83f : 1f);
            float rise = HatRise[region] * (isKeeper ? 1.23f : 1f);
            Color fibre = isKeeper ? Color.Lerp(Fibres[region], seal, 0.34f) * 0.74f : Fibres[region];
            // Three rings of 65 vertices make 195, with the seam vertex repeated so UVs can wrap;
            // two bands of 64 quads at six indices each make 768.
            var v = new Vector3[195];
            var uv = new Vector2[v.Length];
            var t = new int[768];
            for (int i = 0; i <= 64; i++)
            {
                float a = i / 64f, g = a * Mathf.PI * 2f;
                float weave = Mathf.Sin(g * (3 + region) + chamber) * 0.009f + Mathf.Sin(g * 11) * 0.0025f;
                Vector3 d = new Vector3(Mathf.Cos(g), 0, Mathf.Sin(g));
                // Brim ring: the weave ripple varies the radius, and -sin(g)*0.043 lowers the brim
                // on the +z side.
                v[i] = d * (radius + weave) + Vector3.up * (0.244f - Mathf.Sin(g) * 0.043f + Mathf.Sin(g * 2) * 0.009f);
                // Shoulder ring sits at 74% of the rise; region 0 pulls it in to 24% of the radius
                // instead of 55%, for a steeper cone.
                v[i + 65] = d * (radius * (region == 0 ? .24f : .55f)) + Vector3.up * (.251f + rise * .74f);
                v[i + 130] = d * .017f + Vector3.up * (.251f + rise);
                for (int r = 0; r < 3; r++) uv[i + r * 65] = new Vector2(a * 11, r * .65f);
                if (i < 64)
                    for (int r = 0; r < 2; r++)
                    {
                        // Quad i of band r joins ring r to ring r+1; for r=1, i=63 the offset is
                        // (64+63)*6 = 762, which fills the last slots t[762..767].
                        int a0 = i + r * 65, b0 = a0 + 65, o = (r * 64 + i) * 6;
                        t[o] = a0; t[o + 1] = b0; t[o + 2] = a0 + 1; t[o + 3] = a0 + 1; t[o + 4] = b0; t[o + 5] = b0 + 1;
                    }
            }
            MeshObject("Woven keeper headdress", head, v, uv, t, fibre, false);

            GameObject crown = new GameObject("Woven inner crown");
            crown.transform.SetParent(head, false);
            var cv = new Vector3[99]; var cuv = new Vector2[cv.Length]; var ct = new int[384];
            for (int i = 0; i <= 32; i++)
            {
                float a = i / 32f, g = a * Mathf.PI * 2;
                for (int r = 0; r < 3; r++)
                {
                    // Ring radii run from 0.086 at the base to the widest, 0.092, at mid-height,
                    // then narrow to 0.056 at the top; z is stretched 5% into an oval.
                    float hug = r == 1 ? .092f : r == 0 ? .086f : .056f;
                    int col = i + r * 33;
                    cv[col] = new Vector3(hug * Mathf.Cos(g), .254f + r * .059f, hug * 1.05f * Mathf.Sin(g));
                    cuv[col] = new Vector2(a * 5, r * .5f);
                    if (i < 32 && r < 2)
                    {
                        int c0 = col, c1 = col + 33, o = (r * 32 + i) * 6;
                        ct[o] = c0; ct[o + 1] = c1; ct[o + 2] = c0 + 1; ct[o + 3] = c0 + 1; ct[o + 4] = c1; ct[o + 5] = c1 + 1;
                    }
                }
            }
            MeshObject("Inner straw crown", crown.transform, cv, cuv, ct, fibre * 0.68f, false);

            for (int side = -1; side <= 1; side += 2)
            {
                var sv = new Vector3[28]; var suv = new Vector2[sv.Length]; var st = new int[78];
                for (int p = 0; p <= 13; p++)
                {
                    float h = p / 13f;
                    float x = side * (.082f + .059f * Mathf.Sin(h * 2.6f));
                    // z is the height here: it falls from 0.258 at p=0 to -0.112 at p=13, while zz
                    // sets the depth.
                    float z = .258f - .37f * h;
                    float zz = .018f - .09f * h;
                    float width = .009f + Mathf.Sin(h * Mathf.PI) * .007f;
                    sv[p * 2] = new Vector3(x - width, z, zz);
                    sv[p * 2 + 1] = new Vector3(x + width, z, zz + .009f * Mathf.Sin(h * 5));
                    suv[p * 2] = new Vector2(0, h * 4); suv[p * 2 + 1] = new Vector2(1, h * 4);
                    if (p < 13)
                    {
                        int o = p * 6, c0 = p * 2;
                        st[o] = c0; st[o + 1] = c0 + 1; st[o + 2] = c0 + 2; st[o + 3] = c0 + 1; st[o + 4] = c0 + 3; st[o + 5] = c0 + 2;
                    }
                }
                MeshObject("Woven chin ties", head, sv, suv, st, Color.Lerp(fibre * .46f, seal, .24f), false);
            }
        }

        /// <summary>
        /// Builds a standard under root from two cubes, an upright and a crossbar, plus a hanging
        /// cloth mesh whose material takes the chamber as its stamp.
        /// </summary>
        public static Transform Banner(Transform root, int region, int chamber, int index, Color dye)
        {
            Transform pole = new GameObject("Chamber standard").transform;
            pole.SetParent(root, false);
            // Chamber 7 with index 1 gives 1.9 + 2*0.16 + 0.34 = 2.56.
            float height = 1.9f + (chamber % 5) * .16f + (index == 1 ? .34f : 0f);
            // The upright is centred at 0.49 of its height, so it spans -0.01h to 0.99h; the
            // crossbar sits at the top and spans x = -0.07 to 0.55.
            Pole(pole, Vector3.up * height * .49f, new Vector3(.059f, height, .059f), Fibres[region] * .52f);
            Pole(pole, new Vector3(.24f, height, 0), new Vector3(.62f, .05f, .054f), Fibres[region] * .63f);
            var v = new Vector3[133]; var uv = new Vector2[v.Length]; var t = new int[6 * 18 * 6];
            for (int y = 0; y <= 18; y++)
            {
                for (int x = 0; x <= 6; x++)
                {
                    float u = x / 6f, w = y / 18f;
                    float fold = Mathf.Sin(u * 7.2f + w * 4f) * 0.039f;
                    int i = y * 7 + x;
                    // The cloth hangs from just under the crossbar and grows 0.14 longer per
                    // index; the w^5 term sags only the lower edge, most at its centre, where
                    // sin(u*pi) peaks.
                    v[i] = new Vector3(.05f + u * .46f, height - .049f - w * (.93f + index * .14f) -
                        Mathf.Pow(w, 5) * Mathf.Sin(u * 3.14f) * .12f, fold);
                    uv[i] = new Vector2(u, w);
                    if (x < 6 && y < 18)
                    {
                        int o = (y * 6 + x) * 6, a = i, b = i + 7;
                        t[o] = a; t[o + 1] = a + 1; t[o + 2] = b; t[o + 3] = a + 1; t[o + 4] = b + 1; t[o + 5] = b;
                    }
                }
            }
            MeshObject("Dyed linen and chamber seal", pole, v, uv, t, dye, true, chamber);
            return pole;
        }

        /// <summary>
        /// Cube primitives use Unity's built-in mesh, so only the new material is recorded for
        /// destruction.
        /// </summary>
        static void Pole(Transform parent, Vector3 p, Vector3 size, Color c)
        {
            var o = GameObject.CreatePrimitive(PrimitiveType.Cube);
            Object.Destroy(o.GetComponent<Collider>());
            o.name = "Darkened ash"; o.transform.SetParent(parent, false); o.transform.localPosition = p; o.transform.localScale = size;
            MeshMaterial(o, c, false, 0);
        }

        static void MeshObject(string name, Transform parent, Vector3[] v, Vector2[] uv, int[] tri,
            Color c, bool cloth, int stamp = 0)
        {
            var go = new GameObject(name); go.transform.SetParent(parent, false);
            // Vertices must be set before triangles, because Unity checks triangle indices against
            // the current vertex count; the initializer keeps that order.
            Mesh m = new Mesh { name = name, vertices = v, uv = uv, triangles = tri }; m.RecalculateNormals(); m.RecalculateBounds();
            go.AddComponent<MeshFilter>().sharedMesh = m; go.AddComponent<MeshRenderer>();
            go.AddComponent<InkMeshLifetime>().mesh = m;
            MeshMaterial(go, c, cloth, stamp);
        }

        static void MeshMaterial(GameObject g, Color c, bool cloth, int stamp)
        {
            // Each call makes its own material, so colour, _Banner and _Stamp never carry over
            // between objects.
            Material material = new Material(Resources.Load<Shader>("InkFibre"));
            material.color = c;
            material.SetFloat("_Banner", cloth ? 1f : 0f);
            material.SetFloat("_Stamp", stamp);
            g.GetComponent<Renderer>().sharedMaterial = material;
            var lifetime = g.GetComponent<InkMeshLifetime>();
            if (!lifetime) lifetime = g.AddComponent<InkMeshLifetime>();
            lifetime.material = material;
        }
    }
}
