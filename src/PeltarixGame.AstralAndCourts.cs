/*
 * Builds the procedural scenery of the current realm and prepares the materials it uses.
 * BuildArchitecturalCrowns puts a seamed hemispherical roof on each crown box, and
 * BuildAstralConcord picks a fixed set of scans, glows and paving for the chamber number.
 * BuildChamberComposition clads thin walls, dresses each foundation slab and adds the exit portal
 * and quest lanterns. The court dressing draws from one System.Random seeded by the realm index,
 * so the same realm gives the same layout. AstralMaterial and CourtMaterial tint a supplied
 * material by name and cache the result in sceneMaterials under the given key.
 */
using System;
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        /// <summary>
        /// Each crown becomes its own mesh: a UV hemisphere of radius half.x, with 12 raised seam
        /// lines as children.
        /// </summary>
        private void BuildArchitecturalCrowns()
        {
            foreach (Box4 box in realm.crowns)
            {
                // step splits the full circle into 40 longitude columns, and arc splits a quarter
                // turn into 14 latitude rows, from the rim up to the pole.
                float r = box.half.x, step = Mathf.PI * 2f / 40, arc = Mathf.PI * 0.5f / 14f;
                // 41 × 15 vertices, because column 40 repeats column 0 at u = 1 so the texture can
                // wrap. Each of the 40 × 14 quads needs 6 indices, so t holds 3360.
                Vector3[] v = new Vector3[41 * 15], n = new Vector3[v.Length]; Vector2[] uv = new Vector2[v.Length]; int[] t = new int[40 * 14 * 6];
                // d is a unit direction, so it serves as the normal and, scaled by r, as the
                // position. At a = 14, cos(up) is 0, so the whole top row meets at (0, r, 0).
                for (int a = 0; a <= 14; a++) for (int s = 0; s <= 40; s++) { float angle = s * step, up = a * arc; int i = a * 41 + s; Vector3 d = new Vector3(Mathf.Cos(angle) * Mathf.Cos(up), Mathf.Sin(up), Mathf.Sin(angle) * Mathf.Cos(up)); v[i] = d * r; n[i] = d; uv[i] = new Vector2(s / 40f, a / 14f); }
                // Each quad is two triangles. For a = 0, s = 0 they are (0, 41, 1) and (1, 41,
                // 42), where 41 is the same column one row up.
                int m = 0; for (int a = 0; a < 14; a++) for (int s = 0; s < 40; s++) { int i = a * 41 + s; t[m++] = i; t[m++] = i + 41; t[m++] = i + 1; t[m++] = i + 1; t[m++] = i + 41; t[m++] = i + 42; }
                Mesh dome = new Mesh(); dome.name = "Crafted copper dome"; dome.vertices = v; dome.normals = n; dome.uv = uv; dome.triangles = t; dome.RecalculateBounds();
                // The dome sits at the local origin under root. Its realm position is carried by
                // the Prop entry added below, not by this transform.
                GameObject crown = new GameObject("Curved roof · decorative 4D anchor"); crown.transform.SetParent(root, false); crown.AddComponent<MeshFilter>().sharedMesh = dome; crown.AddComponent<MeshRenderer>().sharedMaterial = ArchitectureMaterial(box); crown.AddComponent<OwnedMesh>();
                // Seams run every 30° of longitude, with 17 points from the rim (lat 0) to the
                // pole (p = 16 gives π/2). The radius r + 0.018 lifts them just off the dome, and
                // local space keeps them attached to the crown.
                for (int seam = 0; seam < 12; seam++) { float lon = seam * Mathf.PI / 6f; LineRenderer line = new GameObject("Raised roof seam").AddComponent<LineRenderer>(); line.transform.SetParent(crown.transform, false); line.useWorldSpace = false; line.positionCount = 17; line.startWidth = line.endWidth = 0.022f; line.sharedMaterial = Mat(Realm.Hex("A38A5C"), false); for (int p = 0; p < 17; p++) { float lat = p * Mathf.PI / 32f; line.SetPosition(p, new Vector3(Mathf.Cos(lon) * Mathf.Cos(lat), Mathf.Sin(lat), Mathf.Sin(lon) * Mathf.Cos(lat)) * (r + 0.018f)); } }
                // The same crown transform is registered with the box center as its point, unit
                // scale and no yaw.
                detailedProps.Add(new Prop { t = crown.transform, p = box.center, scale = 1f, yaw = 0f, radius = 1.8f });
            }
        }
        /// <summary>
        /// Chambers 1, 3, 5, 6, 9, 11, 13 and 14 reuse AstralInstrument with their own asset, tint
        /// and paving. Chamber 6 also moves the instrument to x = -0.42. Other chamber numbers from
        /// 0 to 16 get bespoke layouts, and any other value places nothing here. PlaceAtelierCliffs
        /// runs in every case.
        /// </summary>
        void BuildAstralConcord() { switch (realm.chamber) { case 0: AstralGarden(); break; case 1: AstralInstrument("Alabaster", 1.37f, 8f, "BEE0F4", -0.51f, 6.22f, "AtelierLapisPaving"); break; case 2: AstralSpring(); break; case 3: AstralInstrument("Meridian", 1.34f, -17f, "FFCF91", -0.36f, 6.42f, "RainFlagstones"); break; case 4: AstralCrossing(); break; case 5: AstralInstrument("WinterStar", 1.33f, 15f, "B8DCFF", -0.49f, 6.28f, "AtelierLapisPaving"); break; case 6: AstralInstrument("Choir", 1.3f, 24f, "CBE1CE", -0.43f, 6.11f, "AbbeyPaving", -0.42f); break; case 7: AstralStair(); break; case 8: AstralOutside(); break; case 9: AstralInstrument("RingedMoon", 1.35f, -19f, "D7DCFF", -0.56f, 6.4f, "AtelierLapisPaving"); break; case 10: AstralHorizon(); break; case 11: AstralInstrument("Calendar", 1.35f, 8f, "EEC9AC", -0.49f, 6.5f, "AbbeyPaving"); break; case 12: AstralRain(); break; case 13: AstralInstrument("Twins", 1.31f, -11f, "A8CAED", -0.50f, 6.52f, "AtelierLapisPaving"); break; case 14: AstralInstrument("Infinity", 1.36f, 13f, "FFD891", -0.39f, 6.47f, "AbbeyPaving"); break; case 15: AstralLastTurning(); break; case 16: AstralWhole(); break; } PlaceAtelierCliffs(); }

        void AstralGarden()
        {
            // The fourth Vector4 component picks the slice. This garden uses slices 0 and 3, and
            // the two AstralPath calls below pave the same two slices.
            PlaceScan("AtelierAstralGarden", new Vector4(0f, 0f, -2.02f, 0f), 1.20f, 0f, 1.46f);
            PlaceScan("AtelierAstralGarden", new Vector4(0f, 0f, 0.42f, 3f), 1.29f, 0f, 1.51f);
            PlaceScan("AtelierAstralTwins", new Vector4(4.76f, 0f, 5.22f, 3f), 1.12f, -24f, 1.42f);
            AddAtelierGlow(new Vector4(-2.9f, 2.6f, -0.7f, 0f), "D6DF9F", 1.19f, 5.9f);
            AddAtelierGlow(new Vector4(2.74f, 2.48f, 3.04f, 3f), "FFCB9A", 1.46f, 5.63f);
            AstralPath(0f, 0f, -9.21f, 4.95f, "AbbeyPaving", 2.64f);
            AstralPath(0f, 3f, -7.78f, 8.95f, "AbbeyPaving", 2.75f);
        }

        void AstralInstrument(string asset, float scale, float yaw, string light, float z, float far, string paving, float x = -1.95f)
        {
            // One pass for slice 0 and one for the exit's slice. In the exit slice the
            // instrument's yaw is negated, so the two copies mirror each other.
            foreach (float slice in new[] { 0f, realm.exit.w })
            {
                PlaceScan("AtelierAstral" + asset, new Vector4(x, 0f, z, slice), scale, slice == 0f ? yaw : -yaw, 1.44f);
                PlaceScan("AtelierAstralTurning", new Vector4(AisleX, 0f, -0.62f, slice), 0.81f, 0f, 1.42f);
                AddAtelierGlow(new Vector4(x, 2.2f, z, slice), light, 1.42f, 5.18f);
            }
            // A smaller copy, 77% of the scale, stands in the exit slice 2.79 before `far`. For
            // Alabaster that is scale about 1.055 at z = 3.43.
            PlaceScan("AtelierAstral" + asset, new Vector4(8.33f, 0f, far - 2.79f, realm.exit.w), scale * 0.77f, yaw - 9f, 1.45f);
            PlaceScan("AtelierAstralTurning", realm.exit, 0.88f, 0f, 1.49f);
            // The paving for this layout is laid by SolsticePaths from the exit's slice and
            // position, using the chamber's paving tile.
            SolsticePaths(realm.exit.w, realm.exit.x, 4.37f, realm.exit.z, paving);
        }
        void AstralSpring()
        {
            // A three-argument Vector4 leaves w at 0, so the first spring stands in slice 0 and
            // the second in slice 3.
            PlaceScan("AtelierAstralSpring", new Vector4(0, 0, -1.28f), 1.24f, 0, 1.45f); PlaceScan("AtelierAstralSpring", new Vector4(0, 0, 1.52f, 3), 1.30f, 0, 1.46f);
            PlaceScan("AtelierAstralAlabaster", new Vector4(-4.01f, 0, 5.71f, 3), 1.19f, 24, 1.44f); AddAtelierGlow(new Vector4(2.17f, 2.61f, 3.24f, 3), "C9E4BA", 1.48f, 5.75f);
            AstralPath(0, 0, -9.18f, 4.25f, "AbbeyPaving", 2.6f); AstralPath(0, 3, -7.94f, 9.07f, "AbbeyPaving", 2.82f);
        }
        void AstralCrossing()
        {
            // The crossing scan and its glow sit in slice 4, and the paths split at z ≈ -2 / 3
            // around it.
            PlaceScan("AtelierAstralCrossing", new Vector4(0, 0, .42f, 4), 1f, 0, 1.42f); PlaceScan("AtelierAstralTurning", new Vector4(0, 0, -4.62f), .94f, 0, 1.45f);
            PlaceScan("AtelierAstralTurning", realm.exit, 1.08f, 0, 1.45f); PlaceScan("AtelierAstralCalendar", new Vector4(4.92f, 0, 6.57f, 4), 1.11f, 19, 1.44f);
            AstralPath(0, 0, -9.17f, -1.99f, "AbbeyPaving", 2.55f); AstralPath(0, 4, 2.99f, 9.24f, "AbbeyPaving", 2.58f); AddAtelierGlow(new Vector4(3.25f, 2.4f, 4.97f, 4), "FFD298", 1.65f, 5.81f);
        }
        void AstralStair()
        {
            PlaceScan("AtelierAstralStair", new Vector4(0, 0, 3.35f, 3), 1f, 180, 1.44f); PlaceScan("AtelierAstralTurning", new Vector4(0, 0, -2.19f), .98f, 0, 1.46f); PlaceScan("AtelierAstralTurning", realm.exit, 1.11f, 0, 1.46f);
            // y = 1.179 lifts the WinterStar onto the stair, and the third path below is raised to
            // the same height to meet it.
            PlaceScan("AtelierAstralWinterStar", new Vector4(4.27f, 1.179f, 7.88f, 3), 1.15f, -26, 1.44f);
            AstralPath(0, 0, -9.18f, .46f, "AtelierLapisPaving", 2.67f); AstralPath(0, 3, -8.37f, .47f, "AtelierLapisPaving", 2.67f); AstralPath(0, 3, 6.02f, 9.27f, "AtelierLapisPaving", 2.61f, 1.179f); AddAtelierGlow(new Vector4(-2.01f, 2.54f, 4.86f, 3), "B3D7FE", 1.38f, 5.6f);
        }
        void AstralOutside()
        {
            PlaceScan("AtelierAstralOutside", new Vector4(0, 0, -1.92f), 1.23f, 0, 1.45f); PlaceScan("AtelierAstralOutside", new Vector4(0, 0, 1.75f, 3), 1.27f, 0, 1.45f);
            PlaceScan("AtelierAstralRingedMoon", new Vector4(4.68f, 0, 4.94f, 3), 1.21f, 25, 1.44f); AstralPath(0, 0, -9.14f, 2.87f, "AtelierLapisPaving", 2.68f); AstralPath(0, 3, -7.93f, 9.09f, "AtelierLapisPaving", 2.79f); AddAtelierGlow(new Vector4(-2.06f, 3.44f, 0.87f, 3), "A4BFFF", 1.59f, 5.73f);
        }
        void AstralHorizon()
        {
            PlaceScan("AtelierAstralHorizon", new Vector4(0, 0, -1.41f), 1.35f, 0, 1.44f); PlaceScan("AtelierAstralHorizon", new Vector4(0, 0, 3.08f, 3), 1.38f, 0, 1.45f); PlaceScan("AtelierAstralMeridian", new Vector4(-4.92f, 0, 1.72f, 3), 1.24f, 36, 1.44f);
            AstralPath(0, 0, -9.18f, 3.82f, "RainFlagstones", 2.76f); AstralPath(0, 3, -8.77f, 8.95f, "RainFlagstones", 2.78f); AddAtelierGlow(new Vector4(0, 3.48f, 6.55f, 3), "FFE3BA", 1.32f, 6.6f);
        }
        void AstralRain()
        {
            // Unlike AstralInstrument, the slice passed to SolsticePaths here is the literal 3,
            // not realm.exit.w.
            PlaceScan("AtelierAstralRain", new Vector4(-1.91f, 0f, -1.11f, 0f), 1.29f, -12f, 1.44f); PlaceScan("AtelierAstralRain", new Vector4(3.04f, 0f, -0.39f, 3f), 1.36f, 12f, 1.44f); PlaceScan("AtelierAstralOutside", new Vector4(AisleX, 0f, -0.29f, 3), .79f, 0, 1.44f); PlaceScan("AtelierAstralTurning", realm.exit, .93f, 90, 1.49f); SolsticePaths(3f, realm.exit.x, 5.47f, realm.exit.z, "AtelierLapisPaving");
            AddAtelierGlow(new Vector4(-1.94f, 2.67f, -1.12f, 0f), "B9E4EB", 1.52f, 5.96f); AddAtelierGlow(new Vector4(3.04f, 2.91f, -0.39f, 3f), "C8E9FF", 1.54f, 5.54f);
        }
        void AstralLastTurning()
        {
            // This layout uses slice -3 instead of 3, for both the props and the paths.
            PlaceScan("AtelierAstralTurning", new Vector4(AisleX, 0, .19f), 1.29f, 0, 1.44f); PlaceScan("AtelierAstralTurning", new Vector4(AisleX, 0, .85f, -3), 1.31f, 0, 1.45f);
            PlaceScan("AtelierAstralInfinity", new Vector4(-.78f, 0, -1.48f), 1.22f, -13, 1.44f); PlaceScan("AtelierAstralMeridian", new Vector4(3.24f, 0, .49f, -3), 1.22f, 14, 1.45f); PlaceScan("AtelierAstralTurning", realm.exit, 1.14f, 0, 1.48f); SolsticePaths(-3f, realm.exit.x, 4.39f, realm.exit.z, "AbbeyPaving");
            AddAtelierGlow(new Vector4(AisleX, 3.61f, 1.07f, -3), "FEDCB0", 1.63f, 6.91f);
        }
        void AstralWhole()
        {
            PlaceScan("AtelierAstralWhole", new Vector4(-1.73f, 0, -.66f), 1.30f, 0, 1.44f); PlaceScan("AtelierAstralWhole", new Vector4(1.08f, 0, -.82f, 3), 1.38f, 17, 1.48f); PlaceScan("AtelierAstralTurning", realm.exit, 1.02f, 90, 1.50f); SolsticePaths(3f, realm.exit.x, 5.47f, realm.exit.z, "AbbeyPaving");
            AddAtelierGlow(new Vector4(-1.73f, 5.4f, -.66f), "FFE4C3", 1.61f, 7.31f); AddAtelierGlow(new Vector4(1.08f, 5.65f, -.82f, 3), "DAE3FF", 1.67f, 7.64f);
        }
        /// <summary>
        /// Paves a straight strip along z from `near` to `far` in slice `depth`.
        /// </summary>
        void AstralPath(float x, float depth, float near, float far, string tile, float width, float y = 0f)
        {
            // The tile is centered between the ends, is far - near long, and sits 0.008 above y.
            // For example, near -9.21 and far 4.95 give center z = -2.13 and length 14.16.
            LayPaving(tile, new Vector4(x, y + 0.008f, (near + far) * 0.5f, depth), width, far - near, 0f, 1.5f);
        }
        /// <summary>
        /// Handles materials whose names begin with a seven-character prefix such as "astral_".
        /// Names shorter than seven characters make Substring throw.
        /// </summary>
        Material AstralMaterial(string name, string key, Material material)
        {
            if (name == "astral_starlight")
            {
                // Starlight does not reuse the supplied material. It is destroyed, and a new
                // material on the AtelierSeedLight shader is cached under the key in its place.
                Destroy(material);
                Material light = new Material(Resources.Load<Shader>("AtelierSeedLight"));
                light.color = Realm.Hex("D4E8FD");
                sceneMaterials[key] = light;
                return light;
            }
            (string, string, float, float) look = name.Substring(7) switch
            {
                "alabaster" => ("SeasonMaterials/marble_01", "F0DFBA", .64f, .02f), "lapis" => ("SeasonMaterials/marble_cliff_01", "51658D", .73f, .06f),
                "gilding" => (null, "D9B56B", .41f, .5f), "copper" => (null, "80A6A5", .51f, .38f), "bark" => ("SeasonMaterials/coated_pine", "827568", .91f, 0f),
                "petal" => (null, "D8A2B7", .82f, 0f), "spring" => (null, "9AB76A", .77f, .01f), "summer" => (null, "E9BD6E", .61f, .13f), "autumn" => (null, "B36562", .72f, .09f), _ => ("SeasonMaterials/marble_01", "ABC9DF", .5f, .09f),
            };
            // A null path keeps the material's existing textures. Otherwise the diffuse and normal
            // maps are loaded from the path plus "_diff" and "_normal".
            if (look.Item1 != null) { material.SetTexture("_MainTex", Resources.Load<Texture2D>(look.Item1 + "_diff")); material.SetTexture("_BumpMap", Resources.Load<Texture2D>(look.Item1 + "_normal")); }
            material.color = Realm.Hex(look.Item2); material.SetFloat("_Rough", look.Item3); material.SetFloat("_Metal", look.Item4); sceneMaterials[key] = material; return material;
        }
        void BuildChamberComposition()
        {
            // The seed depends only on the realm index, so a realm is dressed the same way each
            // time, provided the calls below consume the stream in the same order.
            int region = realm.region; System.Random random = new System.Random(173 + realm.index * 7919);
            Vector4 toNext = realm.steps[0].position - realm.start;
            // 57.29578 is 180/π, so this is the heading from the start to the first quest step in
            // degrees. For example, a step at (+1, 0, +1) gives 45°.
            float doorTurn = Mathf.Atan2(toNext.x, toNext.z) * 57.29578f;
            foreach (Box4 box in realm.boxes)
            {
                // Only tall, thin solid boxes are clad: at least 1.4 half-height and at most 0.7
                // half-thickness. The moving seal is skipped.
                if (!box.solid || box.name == "Moving seal" || box.half.y < 1.4f || Mathf.Min(box.half.x, box.half.z) > 0.7f) continue;
                bool acrossX = box.half.z > box.half.x;
                float length = 2 * Mathf.Max(box.half.x, box.half.z);
                // Walls longer than 9 use one fort wall model and shorter walls use the other.
                // Each is then stretched to fit the box.
                string shape = length > 9f ? "modular_fort_01_wall_thin_straight_01" : "modular_fort_01_wall_thin_straight_04";
                RealModel found = System.Array.Find(realCatalog.models, (RealModel m) => m.id == shape);
                // The model stands on the box's base and is scaled per axis to slightly exceed the
                // box: 1.18× the thickness, 1.0125× the height and 1.018× the length. When
                // RealProp returns true, the last detailedProps entry is linked to the renderer of
                // the solid at the same index, which relies on solids being in the same order as
                // realm.boxes.
                if (RealProp(shape, box.center - new Vector4(0f, box.half.y, 0f, 0f), 1f, acrossX ? 0 : 90, box.half.w + 0.05f, new Vector3(Mathf.Min(box.half.x, box.half.z) * 2.36f / found.width, box.half.y * 2.025f / found.height, length * 1.018f / found.depth)))
                    detailedProps[detailedProps.Count - 1].collisionSkin = solids[realm.boxes.IndexOf(box)].GetComponent<MeshRenderer>();
                // Only walls at least 3.2 long get panels. acrossX is passed as DressWall's
                // alongZ, since both mean the wall runs along z.
                if (length >= 3.2f) DressWall(box, acrossX, length);
            }
            int platform = 0;
            foreach (Box4 box in realm.boxes)
            {
                if (box.solid && box.name == "Foundation")
                {
                    // The first foundation gets platform 0, which DressCourt places in the start
                    // slice. Every later one uses the exit slice.
                    DressCourt(box, platform++, doorTurn, random);
                    AddFoundationRock(box, doorTurn);
                }
            }
            // The region picks the portal scan, and region 3 uses a smaller scale.
            PlaceScan(CourtPortals[region], realm.exit, region == 3 ? 0.91f : 1.03f, doorTurn, 1.7f);
            foreach (QuestStep quest in realm.steps)
            {
                // Even chambers put the lantern 1.12 to +x of each quest step and odd chambers to
                // -x, always 0.58 toward +z. It is placed only if the spot is free.
                float side = realm.chamber % 2 == 0 ? 1.12f : -1.12f;
                Vector4 lanternPoint = quest.position + new Vector4(side, 0f, 0.58f, 0f);
                if (CourtSpot(lanternPoint, 0.37f)) AddGardenLantern(lanternPoint, doorTurn + 25f, 1.24f);
            }
        }
        /// <summary>
        /// Dresses one foundation slab in a fixed order: monument, up to four trees with rocks,
        /// groundcover clumps, edge furniture, then a focal statue. The RNG draws happen only when
        /// earlier checks pass, so changing any check shifts every later random value.
        /// </summary>
        void DressCourt(Box4 slab, int platform, float yaw, System.Random random)
        {
            int region = realm.region, chamber = realm.chamber;
            float w = platform == 0 ? realm.start.w : realm.exit.w;
            // Maps fractions of the half-extents onto the slab's top surface. Point(1, 1) is a top
            // corner and Point(0, 0) the top center.
            Vector4 Point(float x, float z) { return new Vector4(slab.center.x + slab.half.x * x, slab.center.y + slab.half.y, slab.center.z + slab.half.z * z, w); }
            // Layout and platform choose a preset center. For example, layout 2 on platform 1 uses
            // entry 7 modulo the table length.
            Vector2 center = CourtCenters[(realm.layout + platform * 5) % CourtCenters.Length];
            // chamber % 5 sets the scale between 0.68 and 0.924 and the yaw offset between -36°
            // and +36°. Chamber 7 gives 0.802 with no offset.
            float monumentScale = 0.68f + (chamber % 5) * 0.061f, monumentYaw = yaw + (chamber % 5 - 2) * 18f;
            Vector4 monumentPoint = Point(center.x, center.y);
            // If the preset spot is taken, the mirrored x is tried. If that is taken too, no
            // monument is placed, but the mirrored point is still used below to keep trees away.
            if (!CourtSpot(monumentPoint, 2.5f)) monumentPoint = Point(-center.x, center.y);
            if (CourtSpot(monumentPoint, 2.5f)) RealProp(InkMonuments[region], monumentPoint, monumentScale, monumentYaw, Mathf.Min(2.25f, slab.half.w + 0.27f), default);
            for (int i = 0; i < 4; i++)
            {
                // Trees alternate sides at ±0.81. Pairs sit near -0.57 and 0.62 along the slab,
                // each jittered by up to ±0.13.
                float across = i % 2 == 0 ? -0.81f : 0.81f, along = (i / 2 == 0 ? -0.57f : 0.62f) + (float)(random.NextDouble() - 0.5) * 0.26f;
                // Chambers divisible by 3 swap the axes, so the trees line the other pair of
                // edges.
                Vector4 p = chamber % 3 == 0 ? Point(along, across) : Point(across, along);
                if (!CourtSpot(p, 1.8f) || Vector4.Distance(p, monumentPoint) < 2.1f) continue;
                float scale = ChamberTreeScale[region] * (0.78f + (float)random.NextDouble() * 0.37f); string tree = ChamberTrees[region];
                // island_tree_02 uses a fixed 4.12 footprint and is placed as a scan. Other trees
                // take the width from the catalog.
                float footprint = tree == "island_tree_02" ? 4.12f : System.Array.Find(realCatalog.models, (RealModel m) => m.id == tree).width;
                if (!ArrivalViewClear(p, footprint * scale * 0.56f, yaw)) continue;
                float turn = random.Next(360);
                if (tree == "island_tree_02") PlaceScan(tree, p, scale, turn, 1.9f); else RealProp(tree, p, scale, turn, 1.9f, default);
                // A small rock goes 13% of the way from the tree toward the slab center and sinks
                // 0.06 into the surface.
                Vector4 edge = Vector4.Lerp(p, Point(0, 0), 0.13f);
                if (CourtSpot(edge, 0.8f)) RealProp("coast_land_rocks_02", edge - new Vector4(0f, 0.06f, 0f), 0.14f + scale * 0.09f, turn, 1.57f, default);
            }
            // The start platform gets five groundcover clumps and any other platform gets three.
            int clumps = platform == 0 ? 5 : 3;
            for (int i = 0; i < clumps; i++)
            {
                // slot spreads the clumps evenly over ±0.79. Five clumps give -0.632, -0.316, 0,
                // 0.316 and 0.632. side alternates sign with a magnitude of 0.64 to 0.88.
                float slot = (i + 0.5f) / clumps * 1.58f - 0.79f, side = (i % 2 == 0 ? 1 : -1) * (0.64f + (float)random.NextDouble() * 0.24f);
                Vector4 p = chamber % 3 == 0 ? Point(slot, side) : Point(side, slot);
                if (!CourtSpot(p, 1.35f)) continue;
                for (int n = 0; n < 3; n++)
                {
                    // Each clump tries three plants scattered within ±0.69 and lifted 0.016, each
                    // placed only if its own spot is free.
                    Vector4 offset = p + new Vector4((float)(random.NextDouble() - 0.5) * 1.38f, 0.016f, (float)(random.NextDouble() - 0.5) * 1.38f);
                    if (CourtSpot(offset, 0.67f))
                    {
                        // Region 5 shrinks groundcover to 65%.
                        float grow = (0.28f + (float)random.NextDouble() * 0.34f) * (region == 5 ? 0.65f : 1f);
                        RealProp(ChamberGroundcover[region], offset, grow, random.Next(360), 1.42f, default);
                    }
                }
            }
            DressCourtEdges(slab, platform, yaw, random, w);
            // The focal piece goes on the opposite x side from the monument preset. If it cannot
            // be placed, the method ends here, after the edges are already dressed.
            Vector4 focalPoint = Point(-center.x * 0.91f, center.y > 0 ? -0.23f : 0.61f);
            if (!CourtSpot(focalPoint, 1.1f)) return;
            // Regions 0, 3 and 5 get the gothic statue and the others the bust. Regions 3 and 5
            // use 0.71 scale, and the rest use 1.11.
            bool owl = region == 0 || region == 3 || region == 5;
            RealProp(owl ? "gothic_statue" : "marble_bust_01", focalPoint, region == 3 || region == 5 ? 0.71f : 1.11f, monumentYaw + 31f, 1.24f, default);
        }

        /// <summary>
        /// Puts facade panels on the face of a thin wall that points toward the realm start.
        /// </summary>
        void DressWall(Box4 wall, bool alongZ, float length)
        {
            // Mathf.Sign returns 1 for zero, so a start exactly level with the wall counts as the
            // positive side.
            float side = alongZ ? Mathf.Sign(realm.start.x - wall.center.x) : Mathf.Sign(realm.start.z - wall.center.z);
            float turn = alongZ ? side * 90f : (side > 0 ? 0 : 180);
            Vector4 across = alongZ ? new Vector4(side, 0, 0) : new Vector4(0, 0, side), along = alongZ ? new Vector4(0, 0, 1) : new Vector4(1, 0, 0);
            float halfThickness = alongZ ? wall.half.x : wall.half.z;
            // The panel sits 0.65 above the wall's base and 0.17 out from its face.
            Vector4 p = wall.center - new Vector4(0f, wall.half.y - 0.65f, 0f, 0) + across * (halfThickness + 0.17f);
            int panels = length >= 9f ? 2 : 1;
            // Panels are spaced 0.52 × length apart around the midpoint. A 10-long wall gets two
            // at ±2.6, and a single panel sits at the center.
            for (int i = 0; i < panels; i++) { PlaceScan("CourtWallPanel", p + along * ((i - (panels - 1) * .5f) * length * .52f), .92f, turn, wall.half.w + .16f); }
        }
        /// <summary>
        /// Puts a bench on each of two opposite edges, each with an optional companion, then a font
        /// near one corner. Exactly two random values are drawn, one per side, before any check.
        /// </summary>
        void DressCourtEdges(Box4 slab, int platform, float yaw, System.Random random, float w)
        {
            // When layout % 3 is 1, the benches go on the ±z edges. Otherwise they go on the ±x
            // edges.
            bool north = realm.layout % 3 == 1;
            float along = slab.half.x * .68f, across = slab.half.z * .68f, surface = slab.center.y + slab.half.y;
            bool leaf = realm.region == 0 || realm.region == 1 || realm.region == 4 || realm.region == 6, bloom = realm.region == 0 || realm.region == 1 || realm.region == 4 || realm.region == 7;
            for (int side = -1; side <= 1; side += 2)
            {
                // The edge fraction 0.96 of the 0.68-scaled extent puts benches about 0.65 of a
                // half-extent from the center. lane slides them by up to ±0.24 along the edge.
                float lane = (float)random.NextDouble() * .48f - .24f, fracX = north ? lane : side * .96f, fracZ = north ? side * .96f : lane;
                Vector4 p = new Vector4(slab.center.x + fracX * along, surface, slab.center.z + fracZ * across, w);
                // A blocked bench also skips its companion, because continue leaves the whole
                // side.
                if (!CourtSpot(p, 1.18f) || !ArrivalViewClear(p, .75f, yaw)) continue;
                float turn = north ? side > 0 ? 180 : 0 : side > 0 ? -90 : 90;
                PlaceScan("CourtBench", p, .88f + platform * .06f, turn, 1.52f);
                // The companion sits 1.48 further along the same edge. Leafy regions (0, 1, 4, 6)
                // get herbs and the others a rite marker.
                Vector4 companion = p + (north ? new Vector4(side * 1.48f, 0f, 0f) : new Vector4(0f, 0f, side * 1.48f));
                if (!CourtSpot(companion, 1.0f) || !ArrivalViewClear(companion, .62f, yaw)) continue;
                if (leaf) PlaceScan("CourtHerbs", companion, .8f, turn + side * 9f, 1.43f); else PlaceScan("CourtRiteMarker", companion, .74f, turn, 1.41f);
            }
            Vector4 font = new Vector4(slab.center.x - along * .83f, surface, slab.center.z + across * .72f, w);
            // Only the bloom regions (0, 1, 4, 7) get the echo font, and only if its spot and the
            // arrival view are both free.
            if (bloom && CourtSpot(font, 1.22f) && ArrivalViewClear(font, .84f, yaw)) PlaceScan("CourtEchoFont", font, .93f, 0f, 1.58f);
        }
        Material CourtMaterial(string name, string key, Material material)
        {
            int region = realm.region;
            // Defaults for any unlisted name: no texture, the region's trim tint, roughness 0.84
            // and no metal. court_trim keeps that trim tint.
            string texture = null, tint = CourtTrimTints[region]; float rough = .84f, metal = 0f;
            switch (name)
            {
                case "court_stone": texture = CourtStoneTextures[region]; tint = CourtStoneTints[region]; break;
                case "court_trim": texture = region == 0 ? "SeasonMaterials/white_sandstone_bricks" : CourtStoneTextures[region]; break;
                case "court_dark": texture = "Materials/rock_face"; tint = "566366"; rough = .74f; break;
                case "court_copper": tint = region == 7 ? "BB9A66" : region == 3 ? "A4A3A2" : "B88A5D"; metal = .36f; rough = .51f; break;
                case "court_patina": tint = CourtInlayTints[region]; metal = .27f; rough = .64f; break;
                case "court_timber": texture = "SeasonMaterials/coated_pine"; tint = "8B6650"; break;
                case "court_tile": texture = "SeasonMaterials/marble_mosaic_tiles"; tint = CourtInlayTints[region]; rough = .52f; break;
                case "court_soil": texture = "Materials/forest_floor"; tint = "7B6A58"; break;
                case "court_leaf": tint = "657E4F"; break; case "court_bloom": tint = region == 4 ? "82B1AA" : "9C87BB"; break; case "court_light": tint = "DBBE86"; rough = .49f; break;
            }
            // The color and surface values are always set. Textures change only when the case
            // named one, loaded with the "_diff" and "_normal" suffixes.
            material.color = Realm.Hex(tint); material.SetFloat("_Rough", rough); material.SetFloat("_Metal", metal);
            if (texture != null) { material.SetTexture("_MainTex", Resources.Load<Texture2D>(texture + "_diff")); material.SetTexture("_BumpMap", Resources.Load<Texture2D>(texture + "_normal")); }
            sceneMaterials[key] = material; return material;
        }
        /// <summary>
        /// Sinks a cliff scan under the slab edge that faces away from the door heading.
        /// </summary>
        void AddFoundationRock(Box4 slab, float yaw)
        {
            float surface = slab.center.y + slab.half.y;
            // |sin| < 0.72 holds when the heading is within about 46° of ±z. The slab's x span
            // then sizes the rock, and it is pushed off along z.
            bool alongX = Mathf.Abs(Mathf.Sin(yaw * Mathf.Deg2Rad)) < .72f;
            // The span is divided by 86.78 and clamped to the range 0.083 to 0.32. For example,
            // half.x = 6 gives 12 / 86.78 ≈ 0.138.
            float scale = Mathf.Clamp((alongX ? slab.half.x : slab.half.z) * 2f / 86.78f, .083f, .32f);
            Vector3 toDoor = alongX ? new Vector3(0, 0, Mathf.Sign(Mathf.Cos(yaw * Mathf.Deg2Rad))) : new Vector3(Mathf.Sign(Mathf.Sin(yaw * Mathf.Deg2Rad)), 0, 0);
            Vector3 southEdge = (Vector3)slab.center - toDoor * (alongX ? slab.half.z : slab.half.x) * .91f;
            // The rock drops 11 × scale + 0.15 below the surface. At scale 0.138 that is about
            // 1.67.
            PlaceScan("coastal_cliff_04", new Vector4(southEdge.x, surface - scale * 11f - .15f, southEdge.z, slab.center.w), scale, alongX ? 0 : 90, slab.half.w + .4f);
        }
    }
}
