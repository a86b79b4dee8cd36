/*
 * Dresses a run of winter realms and a rose garden scene by calling placement helpers with fixed
 * positions, scales, yaws and depths. Materials are cached in sceneMaterials by key.
 * BuildRimeLandmarks picks one builder by realm.index (59 to 67) and then always adds cliffs;
 * WolfsSilentHall and AuroraSpindle are not reached from that switch. RimeMirrorWater, RimeGlass
 * and Glazing return a cached material when one exists, while RimeMaterial overwrites its key on
 * every call. SpawnSeasonLandmark and Cone build procedural shapes under a new transform, and the
 * placement data is queued in detailedProps rather than applied here.
 */
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        void WolfsSilentHall()
        {
            // The body runs once with w 0 and once with w 3, so each placement inside it appears
            // in both with the same x, y and z; only the ternary yaw of the second wolf differs,
            // 27 against 53.
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierRimeThreshold", new Vector4(AisleX, 0, -1.62f, w), 1.12f, 0f, 1.44f);
                PlaceScan("AtelierRimeWolf", new Vector4(-2.79f, 0, -4.07f, w), 1.31f, -140f, 1.43f);
                PlaceScan("AtelierRimeWolf", new Vector4(-8.34f, 0, -.43f, w), 1.18f, w == 0 ? 27 : 53, 1.43f);
            }
            PlaceScan("AtelierRimeWolf", new Vector4(.62f, 0, 6.17f, 3), 1.29f, -19f, 1.43f);
            // realm.exit is passed as the whole position, so this threshold follows wherever the
            // realm puts its exit, including its w.
            PlaceScan("AtelierRimeThreshold", realm.exit, 1.1f, 0f, 1.54f);
            PlaceScan("AtelierRimeThreshold", new Vector4(3.47f, 0, -.72f, 0), 1.04f, 71f, 1.43f);
            RealProp("pine_tree_01", new Vector4(7.56f, 0, 6.83f, 3), .87f, 27f, 1.63f);
            // The first argument, 3, matches the w of the extra placements above it.
            SolsticePaths(3, 5.45f, 4.21f, 7.67f, "AbbeyPaving");
        }
        void AuroraSpindle()
        {
            // The loop pairs w 0 with w -3 here, where the previous builder used 3.
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierRimeSpindle", new Vector4(-2.38f, 0, -3.48f, w), 1.3f, 17f, 1.44f);
                // The glow sits at almost the spindle's x and z (-2.37 against -2.38, -3.45
                // against -3.48), 2.5 units up.
                AddAtelierGlow(new Vector4(-2.37f, 2.5f, -3.45f, w), "98E7CA", 1.4f, 5.1f);
                PlaceScan("AtelierRimeThreshold", new Vector4(AisleX, 0, -.89f, w), 1.02f, 0f, 1.43f);
                PlaceScan("AtelierRimeWolf", new Vector4(-8.08f, 0, 2.83f, w), .94f, 29f, 1.43f);
            }
            PlaceScan("AtelierRimeSpindle", new Vector4(7.84f, 0, 5.18f, -3), 1.09f, -17f, 1.43f);
            PlaceScan("AtelierRimeThreshold", realm.exit, 1.1f, 0f, 1.54f);
            RealProp("pine_tree_01", new Vector4(7.7f, 0, 8.51f, -3), .85f, 29f, 1.63f);
            SolsticePaths(-3, 5.44f, 4.5f, 7.68f, "RainFlagstones");
        }
        /// <summary>
        /// The tag selects a tuple of (texture base path or null, hex colour, roughness, metal);
        /// any tag not listed falls through to (null, "3E4E59", .77, 0). For example, "old_copper"
        /// gives the rock_face textures, AC836E, _Rough .61 and _Metal .31.
        /// </summary>
        Material RimeMaterial(string tag, string key, Material m)
        {
            var style = tag == "snow" ? ("SeasonMaterials/snow_03", "DDEBF4", .96f, 0f)
                : tag == "cedar" ? ("SeasonMaterials/coated_pine", "7B6357", .86f, 0f)
                : tag == "slate" ? ("SeasonMaterials/marble_cliff_01", "5D6977", .84f, 0f)
                : tag == "granite" ? ("Materials/rock_face", "9AA9B7", .84f, 0f)
                : tag == "old_copper" ? ("Materials/rock_face", "AC836E", .61f, .31f)
                : tag == "coal" ? ("Materials/rock_face", "51474C", .97f, 0f)
                : tag == "amber" ? (null, "F4A358", .68f, 0f)
                : tag == "ivory" ? ("SeasonMaterials/marble_01", "DDD9CC", .79f, 0f)
                : tag == "thread" ? (null, "87B9CC", .95f, 0f)
                : tag == "silver" ? (null, "BBCAD0", .39f, .43f) : (null, "3E4E59", .77f, 0f);
            // A null path sets only colour and floats, so textures already on m stay as they were.
            if (style.Item1 != null)
            {
                // The path gets "_diff" appended here and "_normal" below, e.g.
                // "Materials/rock_face_diff" and "Materials/rock_face_normal".
                m.SetTexture("_MainTex", Resources.Load<Texture2D>(style.Item1 + "_diff"));
                m.SetTexture("_BumpMap", Resources.Load<Texture2D>(style.Item1 + "_normal"));
            }
            m.color = Realm.Hex(style.Item2); m.SetFloat("_Rough", style.Item3); m.SetFloat("_Metal", style.Item4);
            // The caller's material is changed in place and stored under key without a cache
            // check, replacing any earlier entry with that key.
            sceneMaterials[key] = m; return m;
        }
        Material RimeMirrorWater()
        {
            // The fixed key means only the first call builds the material; later calls return that
            // same instance.
            if (sceneMaterials.TryGetValue("rime_mirror_water", out Material m)) return m;
            m = new Material(Resources.Load<Shader>("SolsticeMirror"));
            m.SetTexture("_SkyTex", Resources.Load<Texture2D>(SceneArt + "GlacialSky"));
            m.color = Realm.Hex("9FD0E9"); sceneMaterials["rime_mirror_water"] = m; return m;
        }
        Material RimeGlass(string name)
        {
            if (sceneMaterials.TryGetValue(name, out Material m)) return m;
            // The name is both the cache key and the switch: only "rime_aurora_glass" gets the
            // green tint and density .53.
            m = new Material(Resources.Load<Shader>("AtelierGlass")); bool aurora = name == "rime_aurora_glass";
            // Any other name gets A9D7E9 and .33 and is cached under its own name, so two
            // different names yield two separate but identical materials.
            m.color = Realm.Hex(aurora ? "86E6BE" : "A9D7E9"); m.SetFloat("_Density", aurora ? .53f : .33f);
            sceneMaterials[name] = m; return m;
        }
        void BuildRimeLandmarks()
        {
            // An index outside 59 to 67 builds no landmark but still reaches PlaceAtelierCliffs
            // below.
            switch (realm.index)
            {
                case 59: SnowblindObservatory(); break; case 60: IceboundReliquary(); break;
                case 61: NorthernLoom(); break; case 62: BlueCrevasse(); break;
                case 63: StarlessLonghouse(); break; case 64: ThawBell(); break;
                case 65: RimeMirror(); break; case 66: WhiteRavenTower(); break;
                case 67: CrownOfWinter(); break;
            }
            PlaceAtelierCliffs();
        }
        void SnowblindObservatory()
        {
            foreach (int w in new[] { 0, 3 })
            {
                // Yaw is 16 for w 0 and 8 for w 3; the position is otherwise shared.
                PlaceScan("AtelierRimeObservatory", new Vector4(0, 0, -.59f, w), 1.11f, w == 0 ? 16 : 8, 1.44f);
                PlaceScan("AtelierRimeSpindle", new Vector4(4.82f, 0, -1.99f, w), 1.14f, 17f, 1.43f);
                AddAtelierGlow(new Vector4(0, 3.22f, -.55f, w), "B9D8FA", 1.11f, 5.25f);
                // The paving is laid at y .008 for both w values.
                LayPaving("RainFlagstones", new Vector4(0, .008f, -5.38f, w), 3.13f, 7.55f, 0f, 1.5f);
            }
            // This extra strip keeps the first size argument of the looped strip (3.13) but uses a
            // larger second one, 10.63 against 7.55.
            LayPaving("RainFlagstones", new Vector4(0, .008f, 3.71f, 3), 3.13f, 10.63f, 0f, 1.5f);
            PlaceScan("AtelierRimeAntlers", realm.exit, 1.16f, 0f, 1.54f);
            RealProp("pine_tree_01", new Vector4(-6.5f, 0, 1.29f, 0), .75f, -23f, 1.63f);
        }
        void IceboundReliquary()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierRimeReliquary", new Vector4(-2.46f, 0, -4.03f, w), 1.19f, 158f, 1.43f);
                PlaceScan("AtelierRimeChapel", new Vector4(AisleX, 0, -.63f, w), 1.06f, 0f, 1.44f);
                // The glow sits 1.85 up, almost over the reliquary (-2.43 against -2.46 in x).
                AddAtelierGlow(new Vector4(-2.43f, 1.85f, -3.99f, w), "CCECFE", 1.25f, 4.36f);
            }
            PlaceScan("AtelierRimeReliquary", new Vector4(-.89f, 0, 6.65f, -3), 1.17f, 185f, 1.43f);
            PlaceScan("AtelierRimeAntlers", realm.exit, 1.14f, 0f, 1.54f);
            RealProp("pine_tree_01", new Vector4(8.27f, 0, 8.03f, -3), .83f, 23f, 1.63f);
            SolsticePaths(-3, 5.5f, 4.32f, 7.66f, "AtelierDawnPaving");
        }
        void NorthernLoom()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierRimeLoom", new Vector4(-1.62f, 0, -3.6f, w), 1.26f, 147f, 1.43f);
                PlaceScan("AtelierRimeThreshold", new Vector4(AisleX, 0, -.27f, w), 1.05f, 0f, 1.43f);
                AddAtelierGlow(new Vector4(-1.62f, 2.2f, -4.32f, w), "D7E8E7", 1.13f, 4.48f);
            }
            PlaceScan("AtelierRimeLoom", new Vector4(1.11f, 0, -.18f, 3), 1.14f, 195f, 1.43f);
            PlaceScan("AtelierRimeThreshold", realm.exit, 1.13f, 0f, 1.54f);
            RealProp("pine_tree_01", new Vector4(8.04f, 0, 7.25f, 3), .86f, -25f, 1.63f);
            SolsticePaths(3, 5.39f, 4.44f, 7.68f, "AbbeyPaving");
        }
        void BlueCrevasse()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierRimeAntlers", new Vector4(0, 0, -1.76f, w), 1.04f, 0f, 1.44f);
                LayPaving("RainFlagstones", new Vector4(0, .008f, -5.89f, w), 2.83f, 7.81f, 0f, 1.5f);
                // Each pass also adds a lantern beside the paving, and with it the point light
                // that AddGardenLantern attaches.
                AddGardenLantern(new Vector4(1.53f, 0, -5.25f, w), -21f, 1.43f);
            }
            // The y of .015 is slightly above the .008 of the paving.
            PlaceScan("AtelierRimeCrevasse", new Vector4(0, .015f, .1f, -3), 1f, 0f, 1.43f);
            // This second strip exists only at w -3, at z 5.71 rather than -5.89.
            LayPaving("RainFlagstones", new Vector4(0, .008f, 5.71f, -3), 2.83f, 6.02f, 0f, 1.5f);
            PlaceScan("AtelierRimeThreshold", realm.exit, 1.12f, 0f, 1.54f);
            PlaceScan("AtelierRimeReliquary", new Vector4(4.48f, 0, 5.89f, -3), 1.12f, 165f, 1.43f);
            RealProp("pine_tree_01", new Vector4(7.67f, 0, 8.63f, -3), .79f, -17f, 1.63f);
        }
        void StarlessLonghouse()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierRimeLonghouse", new Vector4(AisleX, 0, -.68f, w), 1.1f, 0f, 1.43f);
                PlaceScan("AtelierRimeHearth", new Vector4(-3.38f, 0, -2.43f, w), .81f, 164f, 1.43f);
                AddAtelierGlow(new Vector4(-3.42f, 1.17f, -3.21f, w), "FFC78F", 1.45f, 5.21f);
            }
            // The exit antlers are the one exit piece here with yaw 90 and depth 1.53.
            PlaceScan("AtelierRimeAntlers", realm.exit, 1.13f, 90f, 1.53f);
            PlaceScan("AtelierRimeLoom", new Vector4(-.68f, 0, 7.67f, 3), 1.08f, 180f, 1.43f);
            AddAtelierGlow(new Vector4(.21f, 2.18f, 5.58f, 3), "F1BA91", 1.18f, 4.96f);
            // The third and fourth arguments are equal here (5.56), unlike most other calls.
            SolsticePaths(3, 5.49f, 5.56f, 5.56f, "RainFlagstones");
        }
        void ThawBell()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierRimeThawBell", new Vector4(AisleX, 0, -1.85f, w), 1.2f, 0f, 1.44f);
                PlaceScan("AtelierRimeMirror", new Vector4(-.93f, 0, -2.84f, w), .97f, 17f, 1.43f);
                AddAtelierGlow(new Vector4(AisleX, 2.3f, -1.83f, w), "F7D1AA", 1.11f, 4.75f);
            }
            // The bell itself marks the exit, where other builders put a threshold or antlers.
            PlaceScan("AtelierRimeThawBell", realm.exit, 1.09f, 0f, 1.54f);
            RealProp("pine_tree_01", new Vector4(8.03f, 0, 7.68f, -3), .82f, 25f, 1.63f);
            SolsticePaths(-3, 5.43f, 4.48f, 7.71f, "AtelierDawnPaving");
        }
        void RimeMirror()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierRimeMirror", new Vector4(-1.16f, 0, -3.85f, w), 1.31f, 15f, 1.43f);
                PlaceScan("AtelierRimeThreshold", new Vector4(AisleX, 0, -.86f, w), 1.08f, 0f, 1.43f);
                // The pine is inside the loop, so there is one at each w.
                RealProp("pine_tree_01", new Vector4(3.2f, 0, -1.62f, w), .79f, -27f, 1.63f);
            }
            PlaceScan("AtelierRimeMirror", new Vector4(1.18f, 0, .62f, 3), 1.22f, 0f, 1.43f);
            PlaceScan("AtelierRimeAntlers", realm.exit, 1.13f, 0f, 1.53f);
            SolsticePaths(3, 5.46f, 4.51f, 7.7f, "AbbeyPaving");
        }
        void WhiteRavenTower()
        {
            foreach (int w in new[] { 0, -3 })
            {
                // Yaw -23 at w 0 and 23 at w -3 mirror the tower's turn between the two.
                PlaceScan("AtelierRimeRavenTower", new Vector4(-1.29f, 0, -2.03f, w), 1.1f, w == 0 ? -23 : 23, 1.44f);
                PlaceScan("AtelierRimeAntlers", new Vector4(AisleX, 0, -.82f, w), 1.03f, 0f, 1.43f);
            }
            PlaceScan("AtelierRimeRavenTower", new Vector4(7.98f, 0, 4.97f, -3), 1.01f, 39f, 1.43f);
            PlaceScan("AtelierRimeThreshold", realm.exit, 1.14f, 0f, 1.54f);
            RealProp("pine_tree_01", new Vector4(7.71f, 0, 8.32f, -3), .82f, 21f, 1.63f);
            SolsticePaths(-3, 5.33f, 4.47f, 7.66f, "RainFlagstones");
        }
        void CrownOfWinter()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierRimeCrown", new Vector4(.39f, 0, -1.84f, w), 1.2f, w == 0 ? 12 : -12, 1.44f);
                PlaceScan("AtelierRimeAntlers", new Vector4(AisleX, 0, -.73f, w), 1.11f, 0f, 1.43f);
                // The glow is set 3.79 up, near the crown's x and z (.34 against .39, -1.85
                // against -1.84).
                AddAtelierGlow(new Vector4(.34f, 3.79f, -1.85f, w), "B1EAE4", 1.42f, 5.55f);
            }
            PlaceScan("AtelierRimeAntlers", realm.exit, 1.28f, 90f, 1.54f);
            PlaceScan("AtelierRimeRavenTower", new Vector4(5.67f, 0, 8.45f, 3), .98f, 13f, 1.43f);
            RealProp("pine_tree_01", new Vector4(8.48f, 0, 7.94f, 3), .84f, 19f, 1.63f);
            SolsticePaths(3, 5.67f, 5.47f, 5.47f, "AtelierDawnPaving");
        }
        void BuildRosehouse()
        {
            // The house and the paving laid after it share the centre (4.5, 0, 1.5).
            PlaceScan("Rosehouse", new Vector4(4.5f, 0, 1.5f, 0), 1, 0, 2.1f);
            // Indexing steps[0] needs at least one step; the seal is shifted .86 left of it.
            PlaceScan("RoseSeal", realm.steps[0].position + new Vector4(-.86f, 0, 0, 0), 1, 0, 1.7f);
            LayPaving("AbbeyPaving", new Vector4(-5, 0, -4.15f, 0), 3.9f, 9.72f, 0, 1.75f);
            LayPaving("AbbeyPaving", new Vector4(4.5f, 0, 1.5f, 0), 3.63f, 8.98f, 0, 1.75f);
            // This strip is turned 90 degrees.
            LayPaving("AbbeyPaving", new Vector4(-5, 0, 2.6f, 3), 2.38f, 5.96f, 90, 1.4f);
            PlaceScan("AbbeyGate", new Vector4(-5, 0, -.15f, 3), 0.61f, 0, 1.95f);
            PlaceScan("AbbeyGate", realm.exit, 0.79f, 0, 1.8f);
            // side takes only -1 and 1, so each placement mirrors around x -5 or 4.5 with its yaw
            // sign flipped; for example the first bed goes to x -7.17 with yaw -12 and to x -2.83
            // with yaw 12.
            for (int side = -1; side <= 1; side += 2)
            {
                PlaceScan("RoseBed", new Vector4(-5 + side * 2.17f, 0, -4.9f, 0), 1.02f, side * 12, 1.78f);
                PlaceScan("RoseBed", new Vector4(-5 + side * 2.17f, 0, -1.61f, 0), .93f, side * -9, 1.78f);
                PlaceScan("RoseBed", new Vector4(4.5f + side * 1.79f, 0, 3.68f, 0), .94f, side * 17, 1.7f);
                PlaceScan("RoseBed", new Vector4(4.5f + side * 1.79f, 0, -.84f, 0), .85f, side * -11, 1.7f);
                PlaceScan("RoseBed", new Vector4(-5 + side * 1.94f, 0, 1.68f, 3), 1.03f, side * 9, 1.35f);
                AddGardenLantern(new Vector4(-5 + side * 1.52f, 0, -6.38f, 0), side * 18, 1.5f);
                AddGardenLantern(new Vector4(4.5f + side * 1.52f, 0, -3.42f, 0), side * 21, 1.5f);
                AddGardenLantern(new Vector4(4.5f + side * 1.83f, 0, 8.35f, 0), side * 20, 1.5f);
            }
            PlaceScan("island_tree_02", new Vector4(-9.1f, -.18f, -4.9f, 0), 1.04f, 144f, 2.3f);
            PlaceScan("island_tree_02", new Vector4(8.6f, -.23f, -2.8f, 0), .93f, 248f, 2.3f);
            RealProp("jacaranda_tree", new Vector4(-7.9f, 0, 4.9f, 3), .27f, 45, 2.1f);
            RealProp("jacaranda_tree", new Vector4(.1f, 0, 6.6f, 0), .31f, 163, 2.1f);
            RealProp("gothic_statue", new Vector4(-8.2f, 0, -1.4f, 0), .64f, 64, 1.36f);
            RealProp("marble_bust_01", new Vector4(8.54f, 0, 4.81f, 0), 1.16f, -27, 1.55f);
            PlaceScan("namaqualand_cliff_02", new Vector4(-12.8f, -5.4f, -4.55f, 0), .64f, 117f, 2.3f);
            PlaceScan("coastal_cliff_04", new Vector4(11.5f, -4.05f, 4.2f, 0), .43f, 6, 2.1f);
            PlaceScan("mountainside", new Vector4(-10.7f, -3.9f, 5.2f, 3), .54f, 163f, 2.45f);
            PlaceScan("island_tree_02", new Vector4(-8.6f, -.08f, 7.67f, 3), .72f, 62f, 1.91f);
            RealProp("heritage_vernal_arcade", new Vector4(-7.75f, 0, 7.4f, 3), .76f, 36f, 1.85f);
            RealProp("coast_land_rocks_02", new Vector4(-7.72f, -.1f, .45f, 3), .21f, 85f, 1.48f);
            RealProp("coast_land_rocks_02", new Vector4(-8.67f, -.12f, -7.8f, 0), .25f, 91f, 1.5f);
            // Sixteen ground props alternate sides, even i at x -8.92 and odd i at 8.96, with z
            // stepping .98 from -7.4 up to 7.3.
            for (int i = 0; i < 16; i++)
            {
                float z = -7.4f + i * .98f;
                float x = i % 2 == 0 ? -8.92f : 8.96f;
                // The check for 4 comes first, so i 0, 4, 8 and 12 are shrubs, 3, 6, 9 and 15 are
                // flowers, and the rest are grass; scale runs from .51 to .85 as i % 5 goes 0 to
                // 4.
                RealProp(i % 4 == 0 ? "shrub_01" : i % 3 == 0 ? "flower_heliophila" : "grass_medium_01",
                    new Vector4(x, .01f, z, 0), .51f + (i % 5) * .085f, i * 74f, 1.35f);
            }
            // Find returns null when no object has this name, and the chained GetComponent would
            // then throw, so the scene needs a "Moonlight" object with a Light.
            Light light = GameObject.Find("Moonlight").GetComponent<Light>();
            light.color = Realm.Hex("FFE5C9"); light.intensity = 1.24f;
            light.transform.rotation = Quaternion.Euler(36f, -47f, 0f);
            // Only the sky and equator ambient colours are set; the ground colour is left as it
            // was.
            RenderSettings.ambientSkyColor = Realm.Hex("83999C");
            RenderSettings.ambientEquatorColor = Realm.Hex("55625C");
        }
        void AddGardenLantern(Vector4 point, float yaw, float depth)
        {
            // The lantern mesh is always scaled 2.12; only position, yaw and depth vary by caller.
            Transform lantern = RealProp("Lantern_01", point, 2.12f, yaw, depth);
            // A missing or destroyed transform from RealProp tests false, and then no light is
            // made.
            if (!lantern) return;
            GameObject lightObject = new GameObject("Oil lantern");
            Light l = lightObject.AddComponent<Light>();
            // Parenting with worldPositionStays false before setting localPosition puts the light
            // .22 above the lantern pivot in local space, so it moves with the lantern.
            l.transform.SetParent(lantern, false); l.transform.localPosition = Vector3.up * .22f;
            l.type = LightType.Point; l.range = 2.9f; l.intensity = .84f; l.color = new Color(1, .6f, .25f);
        }
        Material Glazing(bool red)
        {
            // The flag picks both the cache key and the tint, so there are at most two glazing
            // materials.
            string name = red ? "rose_ruby_glazing" : "rose_glazing";
            if (sceneMaterials.TryGetValue(name, out Material m)) return m;
            m = new Material(Resources.Load<Shader>("RosehouseGlass"));
            m.color = red ? Realm.Hex("AD463F") : Realm.Hex("76AFA1"); m.SetFloat("_Density", red ? .52f : .16f);
            sceneMaterials[name] = m; return m;
        }
        void SpawnSeasonLandmark(int style, Vector4 pos, float scale, float yaw)
        {
            // The style number is part of the object name, e.g. "Seasonal landmark · 3".
            Transform t = new GameObject("Seasonal landmark · " + style).transform;
            // The shape is built at the origin under root; pos, scale and yaw are stored in
            // detailedProps at the end rather than applied to t here.
            t.SetParent(root, false);
            Color bark = Realm.Hex("674E3F");
            // Style 1 or 4 makes a trunk with 50 flat needle sprays, differing only in spray
            // colour; styles not listed, such as 0 or 2, fall to the ring branch.
            if (style == 1 || style == 4)
            {
                MakePrimitive(PrimitiveType.Cylinder, t, new Vector3(0, 1.5f, 0), new Vector3(.22f, 1.5f, .22f), bark);
                for (int around = 0; around < 10; around++)
                {
                    // Steps of PI/5 (36 degrees) over ten values go once around the full circle.
                    float angle = around * Mathf.PI / 5f;
                    for (int reach = 0; reach < 5; reach++)
                    {
                        // Each ray holds five sprays at distances .35, .70, .105 short of 1.05,
                        // 1.40 and 1.75 from the trunk.
                        float distance = (reach + 1) * .35f;
                        // Height is 3.1 + sin(d)*.4 - d*.25, about 3.15 at d .35 and 3.06 at d
                        // 1.75; the constant converts radians to degrees so each spray turns along
                        // its ray.
                        MakePrimitive(PrimitiveType.Sphere, t, new Vector3(Mathf.Cos(angle) * distance, 3.1f + Mathf.Sin(distance) * .4f - distance * .25f, Mathf.Sin(angle) * distance), new Vector3(.7f, .055f, .1f),
                            style == 1 ? Realm.Hex("4F7251") : Realm.Hex("528D79")).localRotation = Quaternion.Euler(0, -angle * 57.2957795f, 0);
                    }
                }
            }
            else if (style == 3)
            {
                MakePrimitive(PrimitiveType.Cylinder, t, Vector3.up, new Vector3(.18f, 1f, .18f), bark);
                // Four cones stack at y .6, 1.3, 2.0 and 2.7 with radii 1.1, .9, .7 and .5,
                // alternating the two colours.
                for (int i = 0; i < 4; i++) Cone(t, new Vector3(0, .6f + i * .7f, 0), 1.1f - i * .2f, 1.4f, Realm.Hex(i % 2 == 0 ? "DCECF4" : "607D85"));
            }
            else if (style == 6)
            {
                MakePrimitive(PrimitiveType.Cylinder, t, new Vector3(0, 1f, 0), new Vector3(.3f, 1f, .3f), Realm.Hex("B0A3C4"), false);
                // A flattened sphere 2.6 wide caps the post at 2.1 in the realm's accent colour.
                MakePrimitive(PrimitiveType.Sphere, t, new Vector3(0, 2.1f, 0), new Vector3(2.6f, .55f, 2.6f), realm.accent, true);
                for (int i = 0; i < 10; i++)
                {
                    float a = i * Mathf.PI / 5f;
                    // Ten small spheres ring the cap at radius 1, spaced 36 degrees apart.
                    MakePrimitive(PrimitiveType.Sphere, t, new Vector3(Mathf.Cos(a), 2.14f, Mathf.Sin(a)), Vector3.one * .08f, Realm.Hex("A3E8F5"), true);
                }
            }
            else if (style == 5)
            {
                // Five cubes run along x from -.6 to .6; i % 3 varies height, even i takes the
                // accent colour and a true flag, and the z tilt runs from -24 to 24 degrees.
                for (int i = 0; i < 5; i++)
                    MakePrimitive(PrimitiveType.Cube, t, new Vector3((i - 2) * .3f, 1f + (i % 3) * .2f, 0), new Vector3(.25f, 1.8f + (i % 3) * .4f, .3f),
                        i % 2 == 0 ? realm.accent : Realm.Hex("292734"), i % 2 == 0).localRotation = Quaternion.Euler(0, i * 20, (i - 2) * 12);
            }
            else
            {
                for (int r = 0; r < 3; r++)
                {
                    // The three rings shrink from 1.1 to .95 to .8 in radius, all centred 2 up,
                    // each tilted by a different angle.
                    Component ring = Ring(t, 1.1f - r * .15f, .04f, realm.accent);
                    ring.transform.localPosition = Vector3.up * 2; ring.transform.localRotation = Quaternion.Euler(r * 60, r * 45, 0);
                }
                MakePrimitive(PrimitiveType.Cylinder, t, Vector3.up * .8f, new Vector3(.17f, .8f, .17f), realm.stone);
            }
            // Every style is queued with the same radius, 1.7.
            detailedProps.Add(new Prop { t = t, p = pos, scale = scale, yaw = yaw, radius = 1.7f });
        }
        void Cone(Transform parent, Vector3 p, float radius, float height, Color color)
        {
            // Each of the 32 segments gets three vertices of its own, so no vertex is shared
            // between faces.
            int seg = 32; var v = new Vector3[seg * 3]; var tri = new int[seg * 3];
            for (int i = 0; i < seg; i++)
            {
                // a and b are the start and end angles of a segment, each 2*PI/32 wide, and the
                // last b wraps back to 2*PI.
                float a = i * Mathf.PI * 2f / seg, b = (i + 1) * Mathf.PI * 2f / seg;
                v[i * 3] = new Vector3(Mathf.Cos(a) * radius, 0, Mathf.Sin(a) * radius);
                v[i * 3 + 1] = Vector3.up * height; v[i * 3 + 2] = new Vector3(Mathf.Cos(b) * radius, 0, Mathf.Sin(b) * radius);
                tri[i * 3] = i * 3; tri[i * 3 + 1] = i * 3 + 1; tri[i * 3 + 2] = i * 3 + 2;
            }
            // Unshared vertices give flat per-face normals from RecalculateNormals; no base cap is
            // built, so the bottom is open.
            Mesh m = new Mesh { vertices = v, triangles = tri }; m.RecalculateNormals();
            GameObject o = new GameObject("Snow-laden boughs"); o.transform.SetParent(parent, false); o.transform.localPosition = p;
            // Mat gives the material for the requested colour, assigned as sharedMaterial.
            o.AddComponent<MeshFilter>().sharedMesh = m; o.AddComponent<MeshRenderer>().sharedMaterial = Mat(color);
            // OwnedMesh is added to the object that carries the mesh built here.
            o.AddComponent<OwnedMesh>();
        }
    }
}
