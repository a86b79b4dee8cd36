/*
 * Costumes a character rig for a realm index (0 to 7) and a chamber number, where the chamber
 * picks one of three season tiers. MantleVertices flags the vertices drawn with the woven mantle
 * material. TailorMantle reshapes a vertex position and normal using the realm's Outfits entry,
 * and DressMaterial recolours the hero's existing materials by name from the same entry. Dress and
 * DressKeeper add extra pieces: each helper fills a row-major grid of local-space points and hands
 * it to Shell, which builds the mesh, material and child object under a rig bone. A region outside
 * 0 to 7 throws an IndexOutOfRangeException in TailorMantle, DressMaterial, Dress and DressKeeper,
 * since each indexes Outfits with it.
 */
using UnityEngine;
namespace Peltarix
{
    // Per-realm costume: recoloured hero materials, a retailored mantle and extra cloth and metal pieces.
    internal static class RealmWardrobe
    {
        /// <summary>
        /// Converts a hex colour string through Realm.Hex; every Outfits colour and every literal
        /// tint below goes through here.
        /// </summary>
        static Color C(string hex) => Realm.Hex(hex);

        /// <summary>
        /// Maps a chamber to a season tier: below 6 gives 0, 6 to 11 gives 1, 12 and above gives 2,
        /// so negative chambers also give 0. Callers use the tier as a multiplier, so tier 0 leaves
        /// every season term at its base value.
        /// </summary>
        static int Season(int chamber) => chamber >= 12 ? 2 : chamber >= 6 ? 1 : 0;

        public static bool[] MantleVertices(ModelData data)
        {
            // positions holds three floats per vertex, so there is one flag per vertex; with null
            // materials or no mantle material every flag stays false.
            var mark = new bool[data.positions.Length / 3];
            if (data.materials == null) return mark;
            // Matching is by exact material name, and the first material with that name is used.
            int mantle = System.Array.FindIndex(data.materials, m => m.name == "Woven travel mantle");
            if (mantle < 0) return mark;
            // materialIds is read with the same index as triangles, so it needs one material id
            // per triangle-corner entry; a vertex shared with non-mantle triangles is still
            // flagged once any mantle corner uses it.
            for (int i = 0; i < data.triangles.Length; i++)
                if (data.materialIds[i] == mantle) mark[data.triangles[i]] = true;
            return mark;
        }

        // Each realm other than the first tailors the woven mantle differently.
        public static void TailorMantle(ref Vector3 p, ref Vector3 n, int region, int chamber)
        {
            // Realm 0 keeps the authored mantle shape, so the neutral Outfits[0] tailoring values
            // are never read here.
            if (region == 0) return;
            var outfit = Outfits[region];
            // hem is 0 at the shoulder line y = 1.43 and 1 at y = 0.3, clamped outside that range,
            // so every reshaping term below grows toward the hem.
            float hem = Mathf.InverseLerp(1.43f, 0.3f, p.y);
            float season = Season(chamber);
            // The blend factor starts at 0.23 even at hem 0, so the whole mantle is widened a
            // little and only the hem reaches the full outfit width.
            float width = Mathf.Lerp(1f, outfit.width, hem * 0.77f + 0.23f);
            // Tier 1 uses outfit.length unchanged; tier 0 subtracts 0.035 and tier 2 adds 0.035.
            float length = outfit.length + (season - 1f) * 0.035f;
            // A sideways sine ripple, phase-shifted per realm, whose amplitude grows 0.004 per
            // season tier and with hem squared, so it is zero at the shoulder line.
            float hang = Mathf.Sin(p.x * 28.6f + region * 0.84f) * (0.011f + season * 0.004f) * hem * hem;
            // Scales the drop below y = 1.43 by length and adds a tilt proportional to x; this
            // must run before p.x is rewritten, because it and hang use the untouched x. Example:
            // realm 1, tier 0, y = 0.3, x = 0 gives hem 1, length 0.575, y = 1.43 - 1.13 * 0.575 ≈
            // 0.780, plus a hang of about 0.008.
            p.y = 1.43f + (p.y - 1.43f) * length + hem * hem * (p.x * outfit.swing + hang);
            // Widens x by the blended width and shifts the lower mantle sideways by 22% of the
            // swing factor.
            p.x = p.x * width + hem * hem * outfit.swing * 0.22f;
            // Pushes the lower mantle toward +z by a per-realm amount (0.039 for realm 4, 0.029
            // for 3, 0.019 for 7, 0.005 otherwise) plus the same ripple.
            p.z += hem * hem * ((region == 7 ? 0.019f : region == 4 ? 0.039f : region == 3 ? 0.029f : 0.005f) + hang);
            // Dividing by the x and y scale factors is the inverse-transpose of that axis scaling,
            // keeping normals perpendicular after the stretch; the swing, ripple and z offsets are
            // not reflected in the normal.
            n = new Vector3(n.x / width, n.y / length, n.z).normalized;
        }

        /// <summary>
        /// Recolours one hero material by its name. The mantle gets colour and shader parameters in
        /// every realm, while tunic, neck binding, boots, gloves, brass and trousers change only
        /// outside realm 0, and any other name is left alone. Tests run in order, so a name
        /// containing "tunic" always takes the tunic branch.
        /// </summary>
        public static void DressMaterial(Material m, string name, int region, int chamber)
        {
            // Outfits is indexed before the name is checked, so an out-of-range region throws even
            // for materials that would not be recoloured.
            var outfit = Outfits[region];
            float season = Season(chamber);
            var lining = C(outfit.lining);
            // Outside realm 0 the mantle colour is the realm mantle blended toward its lining by
            // 7%, 13.5% or 20% for tiers 0, 1 and 2. Realm 0 at tier 0 keeps the material's own
            // colour.
            if (name == "Woven travel mantle")
            {
                // Weave style and thread colour distinguish realities.
                if (region != 0) m.color = Color.Lerp(C(outfit.mantle), lining, 0.07f + season * 0.065f);
                else if (season > 0f) m.color = Color.Lerp(m.color, C(season == 1f ? "6C8077" : "7D7187"), 0.19f);
                // These parameters are written for realm 0 too, from Outfits[0]; the weave style
                // is the realm index itself and the chapter is the season tier.
                m.SetFloat("_Rough", outfit.rough);
                m.SetFloat("_WeaveStyle", region);
                m.SetFloat("_TailorChapter", season);
                m.SetColor("_ThreadColor", C(outfit.thread));
            }
            else if (region != 0 && name.Contains("tunic")) m.color = Color.Lerp(C(outfit.tunic), lining, 0.07f + season * 0.085f);
            else if (region != 0 && name == "Wool neck binding") m.color = lining;
            else if (region != 0 && (name == "Boot textured" || name == "Boot cuff and seams")) m.color = Color.Lerp(C(outfit.leather), lining, name == "Boot cuff and seams" ? 0.19f : 0f);
            else if (region != 0 && name == "Brown leather gloves") m.color = Color.Lerp(C(outfit.leather), C("4A3732"), 0.43f);
            else if (region != 0 && name == "Tarnished brass") m.color = C(outfit.metal);
            else if (region != 0 && name.Contains("leather trousers"))
                m.color = Color.Lerp(C("4D4542"), C(outfit.tunic), region == 3 ? 0.35f : 0.2f);
        }

        // Costume geometry is parented to the rig's bones and built from quad grids.
        public static void Dress(WayfarerMotion rig, int region, int chamber)
        {
            // Realm 0 gets no realm costume. From tier 1 on it only adds a sash on bones[0], 0.012
            // taller per tier and tinted by tier.
            if (region == 0)
            {
                int tier = Season(chamber);
                if (tier > 0)
                    Wrap("Vernal traveling sash", rig.bones[0], 0.135f, 0.047f + tier * .012f, 0.201f, 0.161f,
                         0.017f, C(tier == 1 ? "8C9381" : "A38E93"));
                return;
            }
            // Piece colours come from the realm's Outfits entry.
            var o = Outfits[region];
            var lining = C(o.lining); var thread = C(o.thread); var metal = C(o.metal);
            // bones[0], [1] and [2] serve as hip, chest and head anchors. Realm 5 also uses
            // bones[3] and bones[5], so the rig needs at least six bones there.
            var chest = rig.bones[1]; var hip = rig.bones[0]; var head = rig.bones[2];
            float season = Season(chamber);
            // Each case creates new child objects every time it runs, and nothing here removes
            // earlier ones.
            switch (region)
            {
                case 1: // Weather-worn wanderer
                    Wrap("Sand-colored linen waist sash", hip, 0.14f, 0.065f + season * .012f, .203f, .161f, 0.029f, lining);
                    Wrap("Folded traveling neck scarf", chest, .421f, .091f, .111f, .108f, 0.020f, lining);
                    ScarfTail(chest, lining, thread, season);
                    Clasp("Pressed sunburst sash pin", hip, new Vector3(-.10f, .148f, -.172f), .035f, metal, 8);
                    break;
                case 2: // Archivist's quiet layers
                    Wrap("Copper archivist's waist binding", hip, .10f, .041f, .203f, .157f, 0.014f, lining);
                    Wrap("High collar of the archivist", chest, .410f, .079f, .103f, .099f, 0.021f, lining);
                    Satchel(hip, new Vector3(-.211f, .057f, .005f), C(o.leather), metal, season);
                    Clasp("Etched copper collar clasp", chest, new Vector3(.068f, .392f, -.098f), .029f, metal, 10);
                    break;
                case 3: // Wintered traveler
                    Hood("Fleece-lined winter hood", head, 1.17f, C(o.mantle), C(o.lining));
                    ShoulderYoke("Ivory winter shoulder cape", chest, lining, thread, 1.10f, .190f);
                    Wrap("Warm wool waist wrap", hip, .11f, .069f, .212f, .174f, .012f, lining);
                    break;
                case 4: // Sunroute
                    ShoulderYoke("Oiled canvas rain yoke", chest, lining, thread, .96f, .116f);
                    Wrap("Crossed sailor's belt", hip, .133f, .071f, .202f, .165f, -.031f, lining);
                    Satchel(hip, new Vector3(-.195f, .068f, -.025f), C(o.leather), metal, season);
                    Clasp("Verdigris rope clasp", chest, new Vector3(.102f, .328f, -.105f), .032f, metal, 5);
                    break;
                case 5: // Ashwarden
                    Wrap("Heat-darkened leather waist belt", hip, .126f, .047f, .200f, .162f, .013f, lining);
                    Plates(rig.bones[3], -1, metal, lining);
                    Plates(rig.bones[5], 1, metal, lining);
                    Clasp("Ashwarden's copper clasp", chest, new Vector3(-.105f, .321f, -.119f), .032f, metal, 6);
                    break;
                case 6: // Orchardist
                    Hood("Split violet hood", head, 1.04f, C(o.mantle), lining);
                    ShoulderYoke("Leaf-cut dream mantle", chest, lining, thread, 1.02f, .121f);
                    Wrap("Plum woven waist ribbon", hip, .137f, .058f, .201f, .161f, -.021f, lining);
                    break;
                case 7: // Starweaver
                    ShoulderYoke("Alabaster ceremony collar", chest, lining, thread, 1.04f, .130f);
                    Wrap("Gilded starweaver's waist sash", hip, .135f, .086f, .206f, .163f, 0.021f, lining);
                    Clasp("Constellation pin", chest, new Vector3(-.107f, .363f, -.113f), .041f, metal, 9);
                    Crown(head, metal); break;
            }
        }

        // Keeper dresses in realm silhouettes tinted with the accent colour.
        public static void DressKeeper(WayfarerMotion rig, int region, int chamber, Color accent)
        {
            // Unlike Dress, the keeper is costumed in realm 0 too, and the sash, collar and seal
            // below are added for every realm before the realm-specific pieces.
            var o = Outfits[region]; var head = rig.bones[2]; var chest = rig.bones[1]; var hip = rig.bones[0];
            var thread = C(o.thread); var leather = C(o.leather); var metal = C(o.metal);
            // Keeper cloth is the realm tunic pulled 19% toward the accent; the sash and collar
            // then move it a further 31% and 28% toward the thread colour.
            var cloth = Color.Lerp(C(o.tunic), accent, 0.19f);
            float season = Season(chamber);
            // The sash tilts one way on even realms (bias 0.035) and the other way on odd ones
            // (-0.022), and grows 0.009 taller per season tier.
            Wrap("Keeper’s woven sash", hip, .133f, .064f + season * .009f, .211f, .164f,
                 region % 2 == 0 ? .035f : -.022f, Color.Lerp(cloth, thread, .31f));
            Wrap("Keeper’s high collar", chest, .411f, .081f, .103f, .100f, 0.012f,
                 Color.Lerp(cloth, thread, .28f));
            // The seal gains 0.001 radius and one petal per realm index, from 5 petals at realm 0
            // to 12 at realm 7.
            Clasp("Realm seal worked in metal", chest, new Vector3(.082f, .335f, -.139f),
                  .033f + region * .001f, metal, 5 + region);
            switch (region)
            {
                case 0: // Gardener
                    ShoulderYoke("Gardener’s waxed shoulder cape", chest, cloth, thread, 1.13f, .17f);
                    Satchel(hip, new Vector3(-.225f, .074f, -.023f), leather, metal, season); break;
                case 1: // Wanderer
                    ScarfTail(chest, thread, cloth, season);
                    Satchel(hip, new Vector3(.222f, .077f, -.016f), leather, metal, season);
                    // Realms 1 and 4 also call InkWardrobe.Outfit with the same rig, realm,
                    // chamber and accent; realm 4 makes that call before its own pieces, realm 1
                    // after.
                    InkWardrobe.Outfit(rig, region, chamber, accent, true);
                    break;
                case 2: // Archivist
                    ShoulderYoke("Archivist’s layered shoulder coat", chest, cloth, thread, 1.10f, .193f);
                    Satchel(hip, new Vector3(-.222f, .067f, .005f), leather, metal, season);
                    Crown(head, metal);
                    break;
                case 3: // Traveler
                    Hood("Keeper’s weatherproof wool hood", head, 1.19f, cloth, thread);
                    ShoulderYoke("Layered snow collar", chest, cloth, C("C9BCA3"), 1.25f, .217f);
                    break;
                case 4: // Sunroute
                    InkWardrobe.Outfit(rig, region, chamber, accent, true);
                    ShoulderYoke("Navigator’s canvas yoke", chest, cloth, thread, 1.11f, .145f);
                    Satchel(hip, new Vector3(.227f, .071f, .019f), leather, metal, season);
                    break;
                case 5: // Ashwarden
                    Plates(rig.bones[3], -1, metal, leather); Plates(rig.bones[5], 1, metal, leather);
                    Wrap("Foundry keeper’s leather harness", chest, .174f, .113f, .159f, .116f, -.036f, leather);
                    break;
                case 6: // Orchardist
                    Hood("Folded mossweaver hood", head, 1.11f, cloth, thread);
                    ShoulderYoke("Mossweaver’s bound shawl", chest, cloth, thread, 1.15f, .181f);
                    break;
                case 7: // Starweaver
                    Crown(head, metal);
                    ShoulderYoke("Astral keeper’s ceremonial collar", chest, cloth, thread, 1.17f, .148f);
                    Clasp("Small enamel constellation", chest, new Vector3(-.090f, .329f, -.141f), .032f, accent, 8);
                    break;
            }
        }

        // Builds a rows×columns grid mesh parented to the given transform.
        static Transform Shell(string name, Transform parent, Vector3[] positions, int rows, int columns,
                               Color color, bool metal = false, float rough = .86f)
        {
            // Positions are used as given in the parent's local space, row-major, rows × columns
            // of them. Both counts must be at least 2, since the UV step divides by rows - 1 and
            // columns - 1.
            var mesh = new Mesh { name = name, vertices = positions };
            var uv = new Vector2[positions.Length];
            // Each cell between adjacent rows and columns yields two triangles, six indices; a 7 ×
            // 41 Wrap grid gives 6 × 40 × 6 = 1440.
            var tris = new int[(rows - 1) * (columns - 1) * 6]; int ti = 0;
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                {
                    int i = r * columns + c;
                    // U spans 0 to 2 across and V spans 0 to 2.7 down, so the fabric texture
                    // repeats the same number of times on every piece regardless of its size.
                    uv[i] = new Vector2(c / (float)(columns - 1) * 2f, r / (float)(rows - 1) * 2.7f);
                    if (r + 1 >= rows || c + 1 >= columns) continue;
                    int n = i + columns;
                    // With n the vertex one row below, the cell splits into (i, i+1, n) and (i+1,
                    // n+1, n), both with the same winding. For 3 columns and i = 0 that is 0,1,3
                    // and 1,4,3.
                    tris[ti++] = i; tris[ti++] = i + 1; tris[ti++] = n;
                    tris[ti++] = i + 1; tris[ti++] = n + 1; tris[ti++] = n;
                }
            // Normals come from these triangles, so no helper supplies normals of its own.
            mesh.uv = uv; mesh.triangles = tris; mesh.RecalculateNormals(); mesh.RecalculateBounds();
            // worldPositionStays false keeps a default local transform, so the grid coordinates
            // act as offsets in the parent bone's space.
            var go = new GameObject(name); go.transform.SetParent(parent, false);
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            // Metal pieces use RealismLit with _Metal 0.55 and no textures; cloth pieces use
            // WayfarerFabric with the hero_10 diffuse and normal textures from Resources.
            var material = new Material(Resources.Load<Shader>(metal ? "RealismLit" : "WayfarerFabric"))
            { color = color };
            material.SetFloat("_Rough", rough);
            if (metal) material.SetFloat("_Metal", .55f);
            else
            {
                material.SetTexture("_MainTex", Resources.Load<Texture2D>("CharacterTextures/hero_10_diffuse"));
                material.SetTexture("_BumpMap", Resources.Load<Texture2D>("CharacterTextures/hero_10_normal"));
            }
            go.AddComponent<MeshRenderer>().sharedMaterial = material;
            // The new mesh and material are handed to an InkMeshLifetime on the same object. The
            // returned transform is ignored by every caller here.
            var life = go.AddComponent<InkMeshLifetime>(); life.mesh = mesh; life.material = material;
            return go.transform;
        }

        /// <summary>
        /// Builds a band as an elliptical ring with radii rx and rz, height tall and centred at y.
        /// bias tilts it: the +x side sits bias higher and the -x side bias lower.
        /// </summary>
        static void Wrap(string name, Transform parent, float y, float height, float rx, float rz,
                         float bias, Color color)
        {
            const int C = 41, R = 7;
            // Dividing by seam = 40 puts column 0 at angle 0 and column 40 at 2π, so the ring
            // comes back round to its starting angle through a duplicated end column.
            int seam = C - 1;
            var p = new Vector3[R * C];
            for (int r = 0; r < R; r++)
                for (int c = 0; c < C; c++)
                {
                    float t = r / (float)(R - 1), a = c * Mathf.PI * 2f / seam;
                    // fold and swell are scaled by sin(tπ), so they vanish on the top and bottom
                    // rows and peak mid-band, where swell adds 0.006 to both radii.
                    float fold = (Mathf.Sin(t * 15f + a * 1.5f) * 0.004f + Mathf.Sin(a * 5f + t * 4f) * 0.002f) * Mathf.Sin(t * Mathf.PI);
                    float swell = Mathf.Sin(t * Mathf.PI) * 0.006f;
                    p[r * C + c] = new Vector3(
                        (rx + swell + fold) * Mathf.Cos(a), y + (t - 0.5f) * height + bias * Mathf.Cos(a) + 0.003f * Mathf.Sin(a * 4f + t * 5f),
                        (rz + swell + fold) * Mathf.Sin(a));
                }
            Shell(name, parent, p, R, C, color);
        }

        /// <summary>
        /// Builds one tapering strip on the parent, 18 rows along its length and 7 across, plus a
        /// stitched edge.
        /// </summary>
        static void ScarfTail(Transform parent, Color fabric, Color trim, float season)
        {
            const int R = 18, C = 7;
            var p = new Vector3[R * C];
            for (int r = 0; r < R; r++)
                for (int c = 0; c < C; c++)
                {
                    // t runs down the tail from 0 to 1, and v runs across it from -0.5 to 0.5.
                    float t = r / (float)(R - 1), v = c / (float)(C - 1) - .5f;
                    float width = .061f + t * .176f + v * (.078f - t * .022f);
                    // The computed width is used as the x coordinate, so the whole strip lies on
                    // the +x side, spreading outward from about 0.061 as t grows. It drops 0.24
                    // plus 0.024 per season tier and moves about 0.226 toward +z, with small sine
                    // waves on top.
                    p[r * C + c] = new Vector3(width, .438f - t * (.24f + season * .024f) + v * t * .041f,
                        .069f + t * .226f + .033f * Mathf.Sin(t * 3.7f) + .010f * Mathf.Cos(v * 9f + t * 5f));
                }
            // Stitched edge strip along the scarf's first column.
            var stitch = new Vector3[R * 2];
            for (int r = 0; r < R; r++)
            {
                // Each stitch row spans from the first column 60% of the way to the second,
                // shifted 0.0035 toward +z to sit just off the scarf.
                stitch[r * 2] = p[r * C] + Vector3.forward * .0035f;
                stitch[r * 2 + 1] = Vector3.Lerp(p[r * C], p[r * C + 1], .6f) + Vector3.forward * .0035f;
            }
            Shell("Tapered linen scarf tail", parent, p, R, C, fabric);
            Shell("Scarf edge stitching", parent, stitch, R, 2, trim);
        }

        /// <summary>
        /// The second colour is used only for the edge binding; callers pass the thread colour or a
        /// fixed tone for it.
        /// </summary>
        static void ShoulderYoke(string name, Transform parent, Color cloth, Color lining, float size, float drop)
        {
            const int C = 33, R = 9;
            // The arc runs from -0.105 to π + 0.105 radians, a little more than a half ring,
            // leaving it open on the -z side.
            const float split = Mathf.PI + .105f;
            var p = new Vector3[R * C];
            for (int l = 0; l < R; l++)
                for (int c = 0; c < C; c++)
                {
                    float d = l / (float)(R - 1);
                    float a = Mathf.Lerp(-.105f, split, c / (float)(C - 1));
                    // Rows step outward and down: radii grow from 0.098/0.086 to 0.253/0.195 times
                    // size, and the last row sits drop below 0.421.
                    float rx = Mathf.Lerp(.098f, .253f, d) * size, rz = Mathf.Lerp(.086f, .195f, d) * size;
                    // Folds grow with d squared, so the neckline row stays smooth.
                    float fold = Mathf.Sin(a * 5f) * .010f * d * d;
                    p[l * C + c] = new Vector3(rx * Mathf.Cos(a), .421f - drop * d + fold,
                        rz * Mathf.Sin(a) + .022f * d + .006f * Mathf.Sin(a * 7f) * d);
                }
            Shell(name, parent, p, R, C, cloth);
            // Binding the yoke's lower edge with the lining.
            var edge = new Vector3[C * 2];
            for (int c = 0; c < C; c++)
            {
                var inner = p[(R - 1) * C + c];
                // The binding runs from 58% of the way toward the second-to-last row down to the
                // last row, pushed 0.0038 outward horizontally so it sits over the cloth.
                var outer = new Vector3(inner.x, 0f, inner.z).normalized * .0038f;
                edge[c] = Vector3.Lerp(inner, p[(R - 2) * C + c], .58f) + outer;
                edge[C + c] = inner + outer;
            }
            Shell("Bound yoke edge", parent, edge, 2, C, lining);
        }

        /// <summary>
        /// Builds a hood open on the -z side, since its angles cover -0.27 to π + 0.27. Rows rise
        /// from -0.065 to 0.332 above the head bone, and size scales x and z but not height.
        /// </summary>
        static void Hood(string name, Transform parent, float size, Color fabric, Color binding)
        {
            const int C = 39, R = 12;
            var p = new Vector3[R * C];
            for (int r = 0; r < R; r++)
                for (int c = 0; c < C; c++)
                {
                    float t = r / (float)(R - 1), angle = Mathf.Lerp(-.27f, 3.4115927f, c / (float)(C - 1));
                    float rad = Mathf.Lerp(.105f, .136f, Mathf.Sin(t * Mathf.PI));
                    // The sixth power leaves the radius nearly untouched until the top rows, then
                    // pinches it to 23% at the top. At t = 0.8 it shrinks only to about 80%.
                    rad *= Mathf.Lerp(1f, .23f, Mathf.Pow(t, 6f));
                    float fold = Mathf.Sin(angle * 9f + t * 6f) * .006f;
                    p[r * C + c] = new Vector3((rad + fold) * Mathf.Cos(angle) * size, -.065f + t * .397f,
                        ((rad + fold) * Mathf.Sin(angle) + .011f + t * .013f) * size);
                }
            Shell(name, parent, p, R, C, fabric);
            // Open seam gets its own piping on each side.
            for (int side = 0; side < 2; side++)
            {
                var edge = new Vector3[R * 2];
                for (int r = 0; r < R; r++)
                {
                    // Side 0 pipes column 0 toward column 1, and side 1 pipes the last column
                    // toward the one before it. Each strip covers 79% of that gap and is offset
                    // 0.004 toward -z.
                    int i = r * C + (side == 0 ? 0 : C - 1);
                    var p0 = p[i]; var p1 = p[i + (side == 0 ? 1 : -1)];
                    edge[r * 2] = p0 + Vector3.back * .004f;
                    edge[r * 2 + 1] = Vector3.Lerp(p0, p1, .79f) + Vector3.back * .004f;
                }
                Shell("Hood piping", parent, edge, R, 2, binding);
            }
        }

        /// <summary>
        /// Adds three stacked curved plates on one bone; side is -1 or 1 and mirrors x, so one
        /// routine serves both sides.
        /// </summary>
        static void Plates(Transform parent, int side, Color metal, Color binding)
        {
            for (int piece = 0; piece < 3; piece++)
            {
                const int C = 17, R = 6;
                var p = new Vector3[R * C];
                for (int r = 0; r < R; r++)
                    for (int c = 0; c < C; c++)
                    {
                        float t = r / (float)(R - 1), a = Mathf.Lerp(-1.12f, 1.11f, c / (float)(C - 1));
                        // Each lower piece starts 0.034 lower with a 0.009 larger radius, so the
                        // segments overlap. The arc spans -1.12 to 1.11 radians around +x, or
                        // around -x when mirrored.
                        p[r * C + c] = new Vector3(side * (.012f + (.112f + piece * .009f) * Mathf.Cos(a) + t * .022f),
                            .08f - piece * .034f - t * .051f + Mathf.Cos(a) * .027f,
                            .105f * Mathf.Sin(a) * (1f - t * .12f));
                    }
                // The middle piece takes the binding colour and the outer two take the metal
                // colour; all three use the metal shader at roughness 0.52.
                Shell("Hammered segmented shoulder plate", parent, p, R, C, piece == 1 ? binding : metal, true, .52f);
            }
        }

        /// <summary>
        /// Builds a closed, rounded bag around center in the parent's space, then adds a clasp to
        /// it.
        /// </summary>
        static void Satchel(Transform parent, Vector3 center, Color leather, Color clasp, float season)
        {
            const int C = 25, R = 7;
            var p = new Vector3[R * C];
            for (int r = 0; r < R; r++)
                for (int c = 0; c < C; c++)
                {
                    float t = r / (float)(R - 1), a = c * Mathf.PI * 2f / (C - 1);
                    float taper = Mathf.Lerp(.62f, 1f, Mathf.Sin(Mathf.PI * t));
                    // Raising |cos| and |sin| to powers below 1 and restoring the sign squares off
                    // the ellipse, giving a box-like section 0.067 by 0.046. taper narrows the top
                    // and bottom rows to 62%.
                    float rx = Mathf.Sign(Mathf.Cos(a)) * Mathf.Pow(Mathf.Abs(Mathf.Cos(a)), .55f) * .067f * taper;
                    float rz = Mathf.Sign(Mathf.Sin(a)) * Mathf.Pow(Mathf.Abs(Mathf.Sin(a)), .63f) * .046f * taper;
                    p[r * C + c] = center + new Vector3(rx, .077f - .177f * t, rz);
                }
            Shell("Folded leather field satchel", parent, p, R, C, leather);
            // The clasp sits just outside the bag's upper -z face and grows 0.002 in radius per
            // season tier.
            Clasp("Satchel clasp", parent, center + new Vector3(-.010f, .031f, -.051f), .019f + season * .002f, clasp, 6);
        }

        /// <summary>
        /// Builds a flower-shaped disc in the xy plane around center, as three rings from the
        /// middle to the rim.
        /// </summary>
        static void Clasp(string name, Transform parent, Vector3 center, float radius, Color color, int petals)
        {
            const int C = 33;
            var p = new Vector3[3 * C];
            for (int r = 0; r < 3; r++)
                for (int c = 0; c < C; c++)
                {
                    // The petal wave moves the rim between 82% and 100% of radius with petals
                    // lobes. Radius 0.035 with 8 petals varies between about 0.0287 and 0.035.
                    float a = c * Mathf.PI * 2f / (C - 1), rr = radius * (.91f + .09f * Mathf.Cos(a * petals));
                    // Ring 0 collapses to a 0.001 point at z -0.011, ring 1 sits at 63% of the rim
                    // at z -0.008, and the rim lies at z 0, so the middle bulges toward -z.
                    float ringRadius = r == 1 ? rr * .63f : r == 0 ? .001f : rr;
                    p[r * C + c] = center + new Vector3(Mathf.Cos(a) * ringRadius, Mathf.Sin(a) * ringRadius,
                        r == 1 ? -.008f : r == 0 ? -.011f : 0f);
                }
            Shell(name, parent, p, 3, C, color, true, .41f);
        }

        // A thin metal band around the head.
        static void Crown(Transform head, Color color)
        {
            // Both end columns sit at angle 0 and 2π. The band is an ellipse of about 0.102 by
            // 0.117, 0.015 tall, starting 0.226 above the head bone.
            const int C = 37, R = 3, seam = C - 1;
            var p = new Vector3[R * C];
            for (int r = 0; r < R; r++)
                for (int c = 0; c < C; c++)
                {
                    // cos(4a) raises and lowers the band by 0.008 four times around the head.
                    float a = c * Mathf.PI * 2f / seam, t = r / (float)(R - 1);
                    p[r * C + c] = new Vector3((.102f + .004f * t) * Mathf.Cos(a),
                        .226f + t * .015f + Mathf.Cos(a * 4f) * .008f, (.117f + .003f * t) * Mathf.Sin(a));
                }
            Shell("Fine brass starweaver band", head, p, R, C, color, true, .43f);
        }

        // Per-realm colours and mantle tailoring parameters.
        readonly struct Outfit
        {
            /// <summary>
            /// Colours are hex strings, converted through C only when used.
            /// </summary>
            public readonly string tunic, mantle, lining, thread, leather, metal;
            /// <summary>
            /// length, width and swing are read only by TailorMantle, and rough only by
            /// DressMaterial for the mantle.
            /// </summary>
            public readonly float length, width, swing, rough;
            public Outfit(string tunic, string mantle, string lining, string thread, string leather, string metal,
                          float length, float width, float swing, float rough)
            {
                this.tunic = tunic; this.mantle = mantle; this.lining = lining; this.thread = thread;
                this.leather = leather; this.metal = metal; this.length = length; this.width = width;
                this.swing = swing; this.rough = rough;
            }
        }

        /// <summary>
        /// One entry per realm index 0 to 7, indexed directly by region. Realm 0's tailoring values
        /// are neutral: length 1, width 1, swing 0.
        /// </summary>
        static readonly Outfit[] Outfits =
        {
            new Outfit("617B80","477B73","587780","987147","956B4C","B39A63", 1.00f,1.00f, 0,      .90f), //0
            new Outfit("385990","254A76","C19354","D6AF72","A37A55","B68A54", .61f,1.04f,.15f,     .82f), //1
            new Outfit("724A55","4B3349","875D4A","C79057","644A3F","9E6744", .94f,.91f,-.10f,     .91f), //2
            new Outfit("879DB3","C1C8CB","E0D7BB","8194B1","73695E","BFC9C8", .97f,1.23f,.02f,     .96f), //3
            new Outfit("447D76","28605D","87ABA1","93B9AE","6D5143","91AA96", .73f,1.16f,.13f,     .63f), //4
            new Outfit("64515A","443941","A86142","D38D51","544747","AD754C", .51f,.89f,-.18f,     .83f), //5
            new Outfit("66537D","514268","9274A1","B88EB3","634B62","AB85A6", .85f,1.10f,.21f,     .90f), //6
            new Outfit("BEB498","C8BC9F","697B9F","D2A764","967957","DAB46E", 1.12f,1.07f,-.075f,  .77f), //7
        };
    }
}
