/*
 * Lays out the scenery for realms 38 through 50, sets surface values on materials whose names
 * carry the "vesper_" prefix, and works out a small render offset for each solid box. Three
 * dispatchers switch on realm.index and call one builder per realm. Each builder places pieces
 * through shared helpers such as PlaceScan, RealProp, ClockArch, AddAtelierGlow, lantern, puddle
 * and paving calls, passing a Vector4 whose fourth component is the slice value. The vault and
 * middle builders call PlaceAtelierCliffs themselves, while the finale builders leave that to
 * BuildVesperFinale. RenderInflate ranks overlapping solid boxes by size so that nested boxes get
 * growing offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        /// <summary>
        /// Stores the adjusted material in sceneMaterials under key and returns it. The name must
        /// begin with the seven-character "vesper_" prefix, because Substring cuts those characters
        /// off blindly: "vesper_brick" becomes "brick", and a name shorter than the prefix throws.
        /// </summary>
        Material VesperMaterial(string name, string key, Material m)
        {
            string material = name.Substring("vesper_".Length);
            // Lantern glass is the one case that swaps materials: the incoming material is
            // destroyed and a new one is built on the AtelierSeedLight shader. Callers must use
            // the returned material, not the one they passed in.
            if (material == "lantern_glass")
            {
                Destroy(m);
                m = new Material(Resources.Load<Shader>("AtelierSeedLight"));
                m.color = Realm.Hex("FF8461");
                sceneMaterials[key] = m;
                return m;
            }
            (string map, string tint, float rough, float metal) = material switch
            {
                "brick" => ("SeasonMaterials/medieval_red_brick", "A97962", .78f, 0f),
                "stone" => ("SeasonMaterials/white_sandstone_bricks", "AD9582", .81f, 0f),
                "copper" => ("Materials/rock_face", "A16E55", .44f, .49f),
                "brass" => (null, "DBB07B", .37f, .53f),
                "patina" => ("Materials/rock_face", "639489", .54f, .31f),
                "walnut" => ("SeasonMaterials/coated_pine", "675344", .77f, 0f),
                "apricot" => (null, "DC935D", .64f, 0f),
                "apricot_leaf" => (null, "899253", .84f, 0f),
                "ember" => (null, "C17D52", .64f, 0f),
                "fine_sand" => ("Materials/rock_face", "CDAF7D", .96f, 0f),
                "blank" => (null, "ECD4A9", .91f, 0f),
                "smoke" => ("SeasonMaterials/medieval_red_brick", "584753", .92f, 0f),
                "paper" => (null, "D8BD8C", .85f, 0f),
                "rust_cloth" => (null, "9C5445", .87f, 0f),
                _ => (null, "61617F", .85f, 0f)
            };
            // The tuple comes from the switch above; any suffix not listed there falls back to the
            // last arm, with no textures, roughness .85 and metal 0. A null map keeps whatever
            // textures the material already had.
            if (map != null)
            {
                // Texture paths are built by suffix, so "SeasonMaterials/coated_pine" loads
                // "SeasonMaterials/coated_pine_diff" here and "SeasonMaterials/coated_pine_normal"
                // on the next line.
                m.SetTexture("_MainTex", Resources.Load<Texture2D>(map + "_diff"));
                m.SetTexture("_BumpMap", Resources.Load<Texture2D>(map + "_normal"));
            }
            m.color = Realm.Hex(tint);
            m.SetFloat("_Rough", rough);
            m.SetFloat("_Metal", metal);
            // Overwrites any earlier entry under the same key, so the most recent call wins.
            sceneMaterials[key] = m;
            return m;
        }
        void BuildVesperFinale()
        {
            // An index outside 46–50 places no finale set, but the cliffs below are still placed.
            switch (realm.index)
            {
                case 46: UnwrittenAlmanac(); break;
                case 47: TwinEscapements(); break;
                case 48: EmberManuscript(); break;
                case 49: LastAutumnMarket(); break;
                case 50: UnwoundCity(); break;
            }
            // None of the five finale builders places cliffs, so this call serves all of them.
            PlaceAtelierCliffs();
        }
        void UnwrittenAlmanac()
        {
            // The loop puts the same gallery, almanac, index and glow in slice 0 and slice 3, so
            // both slices share one layout at these spots.
            foreach (int slice in new[] { 0, 3 })
            {
                PlaceScan("AtelierVesperGallery", new Vector4(AisleX, 0, -1.64f, slice), 1.16f, 0, 1.42f);
                PlaceScan("AtelierVesperAlmanac", new Vector4(-2.44f, 0, -4.25f, slice), 1.27f, -25, 1.43f);
                PlaceScan("AtelierVesperGildedIndex", new Vector4(-8.08f, 0, -1.84f, slice), 1.12f, 90, 1.43f);
                AddAtelierGlow(new Vector4(-2.48f, 1.72f, -4.23f, slice), "F8CD98", .92f, 3.36f);
            }
            PlaceScan("AtelierVesperAlmanac", new Vector4(.31f, 0, 7.01f, 3), 1.19f, 172, 1.43f);
            PlaceScan("CourtBench", new Vector4(3.82f, 0, 6.57f, 3), 1.03f, 14, 1.43f);
            // The exit arch is set at realm.exit rather than at a fixed vector, so it follows
            // wherever the realm puts its exit.
            PlaceScan("AtelierFountainArch", realm.exit, 1.16f, 90, 1.52f);
            RealProp("jacaranda_tree", new Vector4(4.57f, 0, -1.84f, 0), .51f, 22, 1.64f);
            SolsticePaths(3, 5.75f, 4.43f, 4.43f, "AtelierDawnPaving");
        }
        void TwinEscapements()
        {
            foreach (int slice in new[] { 0, -3 })
            {
                // The escapements repeat across slices 0 and -3, but the rotation changes with the
                // slice: -24 and 47 in slice 0, -36 and 63 in slice -3.
                PlaceScan("AtelierVesperEscapement", new Vector4(-2.48f, 0, -4.04f, slice), 1.31f, slice == 0 ? -24 : -36, 1.42f);
                PlaceScan("AtelierVesperEscapement", new Vector4(-8.14f, 0, -0.57f, slice), 1.18f, slice == 0 ? 47 : 63, 1.42f);
                ClockArch(new Vector4(AisleX, 0, -1.03f, slice), 1.19f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.49f, 2.12f, -4.02f, slice), "E4AF80", 1.19f, 3.22f);
            }
            // The orrery and the pieces after it exist only in slice -3.
            PlaceVesperOrrery(new Vector4(1.2f, 0, -1.96f, -3), 1.24f, 34);
            PlaceScan("AtelierVesperMeridian", new Vector4(7.65f, 0, 5.11f, -3), .99f, -31, 1.43f);
            ClockArch(realm.exit, 1.16f, 0, 1.54f);
            RealProp("jacaranda_tree", new Vector4(7.18f, 0, 8.87f, -3), .37f, -19, 1.62f);
            SolsticePaths(-3, 5.29f, 4.48f, 7.71f, "AbbeyPaving");
        }
        void EmberManuscript()
        {
            foreach (int slice in new[] { 0, 3 })
            {
                PlaceScan("AtelierVesperManuscript", new Vector4(-2.62f, 0, -3.62f, slice), 1.34f, -25, 1.43f);
                PlaceScan("AtelierVesperLanternVault", new Vector4(AisleX, 0, -1.38f, slice), 1.19f, 0, 1.43f);
                // The glow sits at the same point in both slices but differs in colour and in its
                // third argument: .54 in slice 0 and 1.63 in slice 3.
                AddAtelierGlow(new Vector4(-2.7f, 1.01f, -4.33f, slice), slice == 0 ? "BD6250" : "FF9E59", slice == 0 ? .54f : 1.63f, 4.57f);
            }
            PlaceScan("AtelierVesperAlmanac", new Vector4(-.38f, 0, -.49f, 3), 1.14f, 14, 1.43f);
            PlaceScan("AtelierVesperManuscript", new Vector4(6.97f, 0, 2.91f, 3), 1.11f, -39, 1.43f);
            PlaceScan("AtelierVesperLanternVault", realm.exit, 1.21f, 0, 1.54f);
            RealProp("pine_tree_01", new Vector4(8.09f, 0, 7.92f, 3), .61f, 21, 1.63f);
            SolsticePaths(3, 5.34f, 3.52f, 7.76f, "RainFlagstones");
        }
        void LastAutumnMarket()
        {
            foreach (int slice in new[] { 0, -3 })
                for (int i = 0; i < 3; i++)
                {
                    // The three stalls alternate sides. For i = 0, 1, 2, side is 1, -1, 1 and z is
                    // -4.39, -1.17, 2.05, so they zigzag 3.08 either side of AisleX. Rotation
                    // -side*33 turns them -33 on the positive side and +33 on the negative side.
                    int side = i % 2 == 0 ? 1 : -1;
                    float x = AisleX + side * 3.08f, z = -4.39f + i * 3.22f;
                    PlaceScan("AtelierVesperLastMarket", new Vector4(x, 0, z, slice), 1.05f, -side * 33, 1.43f);
                    // Each stall's glow sits 2.11 up and .78 lower in z than the stall itself,
                    // giving six glows across the two slices.
                    AddAtelierGlow(new Vector4(x, 2.11f, z - .78f, slice), "FFD39C", .65f, 3.1f);
                }
            PlaceScan("AtelierLilyBasin", new Vector4(2.97f, 0, 1.85f, -3), 1.10f, 14, 1.43f);
            PlaceScan("AtelierApricotStand", new Vector4(7.62f, 0, 6.66f, -3), 1.18f, 0, 1.43f);
            PlaceScan("AtelierFountainArch", realm.exit, 1.14f, 0, 1.52f);
            RealProp("jacaranda_tree", new Vector4(7.63f, 0, 7.96f, -3), .45f, 21, 1.62f);
            RealProp("jacaranda_tree", new Vector4(3.55f, 0, -3.8f, 0), .46f, -24, 1.63f);
            SolsticePaths(-3, 5.50f, 4.59f, 7.67f, "AtelierDawnPaving");
        }
        void UnwoundCity()
        {
            // No loop is used here: each piece and slice is placed one by one, with slice 0 and
            // slice 3 getting slightly different positions and turns.
            PlaceScan("AtelierVesperUnwoundCity", new Vector4(.02f, 0, -.99f, 0), 1.34f, 17, 1.43f);
            PlaceScan("AtelierVesperUnwoundCity", new Vector4(.22f, 0, -1.62f, 3), 1.27f, -14, 1.43f);
            // The bell is lifted to y 1.71 in slice 3, and the glow at the end of this method sits
            // above nearly the same x and z at y 2.32.
            PlaceScan("AtelierVesperBell", new Vector4(1.32f, 1.71f, -1.64f, 3), 1.13f, 0, 1.43f);
            PlaceScan("AtelierVesperBelfry", new Vector4(5.34f, 0, -4.57f, 0), .89f, 22, 1.43f);
            PlaceScan("AtelierVesperBelfry", new Vector4(4.8f, 0, 8.54f, 3), .95f, 17, 1.43f);
            PlaceScan("AtelierVesperMeridian", new Vector4(-.16f, 0, 8.08f, 3), 1.15f, 148, 1.43f);
            PlaceScan("AtelierVesperClockArch", realm.exit, 1.31f, 90, 1.54f);
            AddAtelierGlow(new Vector4(1.31f, 2.32f, -1.61f, 3), "FFE8BE", 1.24f, 5.04f);
            RealProp("jacaranda_tree", new Vector4(8f, 0, 7.84f, 3), .46f, 32, 1.62f);
            SolsticePaths(3, 6.08f, 5.49f, 5.49f, "AbbeyPaving");
        }
        void BuildVesperMiddle()
        {
            switch (realm.index)
            {
                case 38: PendulumBridge(); break;
                case 39: RedLanternVault(); break;
                case 40: GildedIndex(); break;
                case 41: AstronomersApricotTree(); break;
            }
        }
        /// <summary>
        /// Unlike most realms here, the second slice is 4, not 3 or -3, and this builder places its
        /// own cliffs because BuildVesperMiddle does not.
        /// </summary>
        void PendulumBridge()
        {
            PlaceScan("AtelierPendulumFrame", new Vector4(0, 0, -1.36f, 0), 1.08f, 0, 1.44f);
            PlaceScan("AtelierPendulumFrame", new Vector4(0, 0, -1.36f, 4), 1.08f, 0, 1.45f);
            PlaceScan("AtelierPendulumFrame", new Vector4(0, 0, 2.92f, 4), 1.02f, 0, 1.44f);
            foreach (int slice in new[] { 0, 4 })
            {
                Prop prop = PlaceScan("AtelierVesperPendulum", new Vector4(0, 4.49f, -1.41f, slice), .85f, 0, 1.44f);
                // PlaceScan can return null here, so sway is set only when a prop came back. The
                // two pendulums swing in opposite senses around z: +29 in slice 0 and -36 in slice
                // 4.
                if (prop != null) prop.sway = new Vector3(0, 0, slice == 0 ? 29 : -36);
            }
            PlaceScan("AtelierVesperBridge", new Vector4(0, 0, .23f, 4), 1, 0, 1.45f);
            ClockArch(realm.exit, 1.12f, 0, 1.53f);
            PlaceVesperOrrery(new Vector4(4.61f, 0, -5.12f, 0), 1.02f, 17);
            PlaceScan("AtelierLilyBasin", new Vector4(-4.56f, 0, 6.37f, 4), 1.13f, 19, 1.44f);
            PlaceScan("RainParapet", new Vector4(4.49f, 0, 3.5f, 4), 1.08f, -17, 1.43f);
            RealProp("jacaranda_tree", new Vector4(-5.46f, 0, -4.23f, 0), .41f, -31, 1.63f);
            RealProp("jacaranda_tree", new Vector4(7.1f, 0, 8.2f, 4), .4f, 19, 1.63f);
            // Paving is raised .008 above y 0, and the same strip is laid in slices 0 and 4 before
            // a shorter one further along in slice 4.
            LayPaving("AbbeyPaving", new Vector4(0, .008f, -6.1f, 0), 3.04f, 8.15f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(0, .008f, -6.1f, 4), 3.04f, 8.15f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(0, .008f, 5.97f, 4), 3.04f, 6.84f, 0, 1.5f);
            // side runs over -1 and 1 only, which mirrors each lantern across x = 0 and flips its
            // turn sign.
            for (int side = -1; side <= 1; side += 2)
            {
                AddRainLantern(new Vector4(side * 1.57f, 0, -6.05f, 0), side * 18);
                AddGardenLantern(new Vector4(side * 1.64f, 0, 4.19f, 4), side * 19, 1.45f);
            }
            PlaceAtelierCliffs();
        }
        void RedLanternVault()
        {
            foreach (int slice in new[] { 0, -3 })
                for (int i = 0; i < 3; i++)
                {
                    float z = -2.66f + i * 2.39f;
                    PlaceScan("AtelierVesperLanternVault", new Vector4(AisleX, 0, z, slice), 1.08f, 0, 1.45f);
                    for (int side = -1; side <= 1; side += 2)
                    {
                        // Slice 0 gets glows only on its first two vaults (i < 2), while slice -3
                        // gets them on all three, giving 4 + 6 = 10 glows. The vaults sit at z
                        // -2.66, -0.27 and 2.12.
                        if (i < 2 || slice < 0) AddAtelierGlow(new Vector4(AisleX + side * 1.19f, 2.89f, z, slice), "FF8B65", .89f, 3.1f);
                    }
                }
            PlaceScan("AtelierVesperLanternVault", realm.exit, 1.10f, 0, 1.54f);
            PlaceScan("AtelierVesperGallery", new Vector4(4.86f, 0, 1.1f, 0), 1.05f, 27, 1.43f);
            PlaceScan("AtelierVesperGildedIndex", new Vector4(-1.66f, 0, -2.05f, -3), 1.09f, -71, 1.43f);
            PlaceScan("CourtEchoFont", new Vector4(6.8f, 0, 4.41f, -3), 1.13f, 18, 1.43f);
            PlaceScan("CourtBench", new Vector4(-8.25f, 0, 3.74f, -3), 1.07f, 90, 1.43f);
            RealProp("jacaranda_tree", new Vector4(7.54f, 0, 8.58f, -3), .38f, 14, 1.62f);
            for (int side = -1; side <= 1; side += 2)
            {
                AddRainLantern(new Vector4(AisleX + side * 1.48f, 0, -6.25f, 0), side * 17);
                AddGardenLantern(new Vector4(4.56f + side * 1.68f, 0, 6.86f, -3), side * 17, 1.44f);
            }
            SolsticePaths(-3, 4.56f, 4.40f, 7.86f, "RainFlagstones");
            PlaceAtelierCliffs();
        }
        void GildedIndex()
        {
            PlaceScan("AtelierVesperGallery", new Vector4(AisleX, 0, -.61f, 0), 1.09f, 0, 1.45f);
            PlaceScan("AtelierVesperGallery", new Vector4(AisleX, 0, -.54f, 3), 1.09f, 0, 1.45f);
            ClockArch(realm.exit, 1.12f, 90, 1.54f);
            for (int side = -1; side <= 1; side += 2)
            {
                for (int i = 0; i < 3; i++)
                {
                    // The two rows are offset: the positive side starts at z -4.13 and the
                    // negative side at -3.65, then both step by 2.97, so the positive side runs
                    // -4.13, -1.16, 1.81.
                    float z = (side > 0 ? -4.13f : -3.65f) + i * 2.97f;
                    float x = AisleX + side * 2.54f;
                    // Slice 3 gets three cases per side, and slice 0 only the first two. -side*90
                    // turns the positive row -90 and the negative row +90.
                    PlaceScan("AtelierVesperGildedIndex", new Vector4(x, 0, z, 3), 1.04f, -side * 90, 1.44f);
                    if (i < 2) PlaceScan("AtelierVesperGildedIndex", new Vector4(x, 0, z, 0), .98f, -side * 90, 1.43f);
                }
                AddRainLantern(new Vector4(AisleX + side * 1.54f, 0, -6.15f, 0), side * 16);
            }
            PlaceScan("AtelierVesperGildedIndex", new Vector4(1.32f, 0, 6.27f, 3), 1.15f, 193, 1.43f);
            PlaceScan("AtelierVesperGildedIndex", new Vector4(4.81f, 0, 6.74f, 3), 1.12f, 168, 1.43f);
            PlaceScan("AtelierRootDesk", new Vector4(-2.81f, 0, 6.31f, 3), 1.14f, 183, 1.43f);
            PlaceVesperOrrery(new Vector4(2.02f, 0, -1.22f, 0), 1.09f, 19);
            AddAtelierGlow(new Vector4(1.32f, 2.42f, 6.32f, 3), "FFD39D", 1.44f, 4.8f);
            LayPaving("AtelierDawnPaving", new Vector4(AisleX, .008f, -5.63f, 0), 3.05f, 7.86f, 0, 1.5f);
            LayPaving("AtelierDawnPaving", new Vector4(AisleX, .008f, -1.25f, 3), 3.07f, 13.58f, 0, 1.5f);
            // This third strip is turned 90 degrees, so it crosses the aisle strip above instead
            // of running along it.
            LayPaving("AtelierDawnPaving", new Vector4(1.89f, .008f, 4.23f, 3), 2.57f, 11.08f, 90, 1.5f);
            PlaceAtelierCliffs();
        }
        void AstronomersApricotTree()
        {
            ClockArch(new Vector4(AisleX, 0, -2.35f, 0), 1.05f, 0, 1.43f);
            ClockArch(realm.exit, 1.13f, 0, 1.54f);
            RealProp("jacaranda_tree", new Vector4(-1.33f, 0, -.68f, 0), .56f, 37, 1.66f);
            RealProp("jacaranda_tree", new Vector4(-1.15f, 0, -.34f, -3), .57f, 21, 1.66f);
            RealProp("jacaranda_tree", new Vector4(7.83f, 0, 7.61f, -3), .42f, 83, 1.63f);
            PlaceScan("AtelierDuneTelescope", new Vector4(5.56f, 0, .13f, 0), 1.08f, -19, 1.44f);
            PlaceScan("AtelierLilyBasin", new Vector4(1.87f, 0, 7.14f, -3), 1.07f, 18, 1.43f);
            PlaceScan("AtelierVesperGallery", new Vector4(5.88f, 0, -1.54f, -3), .97f, -27, 1.43f);
            for (int i = 0; i < 6; i++)
            {
                float z = -5.73f + i * 1.59f;
                // Six stands alternate between x -7.78 and -2.71, stepping 1.59 in z. The first
                // three go in slice 0 and the rest in -3. Scale cycles .94, 1.03, 1.12 and
                // rotation is 37*i. For i = 4: x -7.78, z 0.63, slice -3, scale 1.03, rotation
                // 148.
                PlaceScan("AtelierApricotStand", new Vector4(i % 2 == 0 ? -7.78f : -2.71f, 0, z, i < 3 ? 0 : -3), .94f + (i % 3) * .09f, 37 * i, 1.43f);
            }
            PlaceScan("OrchardBaskets", new Vector4(-2.41f, 0, 0.87f, 0), 1.14f, 16f, 1.42f);
            PlaceScan("OrchardBaskets", new Vector4(-2.42f, 0, 2.27f, -3), 1.05f, 23f, 1.42f);
            // Leaves fall from about 4 up, at the positions of the two trees placed at the start
            // of this method, one per slice.
            AddFallingLeaves(new Vector4(-1.33f, 4.04f, -.56f, 0));
            AddFallingLeaves(new Vector4(-1.15f, 4.02f, -.32f, -3));
            SolsticePaths(-3, 5.39f, 4.32f, 7.56f, "AtelierDawnPaving");
            PlaceAtelierCliffs();
        }

        void BuildVesperVaults()
        {
            // Indexes outside 42–45 place nothing, and unlike the finale there is no shared cliff
            // call after the switch.
            switch (realm.index) {
                case 42: FoldedBelfry(); break;
                case 43: BrassMeridian(); break;
                case 44: HourglassConservatory(); break;
                case 45: RainyRotunda(); break;
            }
        }
        void FoldedBelfry()
        {
            PlaceScan("AtelierVesperBelfry", new Vector4(0, 0, -1.52f, 0), 1.09f, 0, 1.44f);
            PlaceScan("AtelierVesperBelfry", new Vector4(0, 0, -1.51f, 3), 1.09f, 0, 1.44f);
            PlaceScan("AtelierVesperBell", new Vector4(0, 3.14f, -1.53f, 3), .97f, 0, 1.44f);
            PlaceScan("AtelierVesperBell", new Vector4(4.68f, 2.52f, 2.36f, 0), 1.07f, 13, 1.43f);
            ClockArch(realm.exit, 1.17f, 0, 1.54f);
            PlaceScan("AtelierPendulumFrame", new Vector4(5.72f, 0, 4.18f, 3), 1, -18, 1.43f);
            PlaceScan("RainParapet", new Vector4(-6.44f, 0, 6.81f, 3), 1, 90, 1.45f);
            RealProp("jacaranda_tree", new Vector4(-7.62f, 0, 1.73f, 0), .44f, 17, 1.63f);
            RealProp("jacaranda_tree", new Vector4(7.79f, 0, 8.31f, 3), .39f, -21, 1.63f);
            LayPaving("AbbeyPaving", new Vector4(0, .008f, -5.63f, 0), 3.42f, 8.22f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(0, .008f, -4.45f, 3), 3.4f, 9.08f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(0, .008f, 4.64f, 3), 3.4f, 9.08f, 0, 1.5f);
            for (int side = -1; side <= 1; side += 2)
            {
                AddRainLantern(new Vector4(side * 1.59f, 0, -6.06f, 0), side * 16);
                AddGardenLantern(new Vector4(side * 1.63f, 0, 6.88f, 3), side * 18, 1.44f);
            }
            PlaceAtelierCliffs();
        }
        void BrassMeridian()
        {
            PlaceScan("AtelierVesperMeridian", new Vector4(-.54f, 0, -1.16f, 0), 1.24f, 19, 1.44f);
            PlaceScan("AtelierVesperMeridian", new Vector4(.26f, 0, -4.08f, -3), 1.16f, -14, 1.44f);
            ClockArch(new Vector4(AisleX, 0, -2.48f, 0), 1.07f, 0, 1.43f);
            ClockArch(realm.exit, 1.14f, 0, 1.53f);
            PlaceScan("AtelierVesperGallery", new Vector4(-1.37f, 0, 7.56f, -3), 1.02f, 90, 1.44f);
            PlaceScan("AtelierLilyBasin", new Vector4(7.92f, 0, 5.92f, -3), 1.09f, 17, 1.44f);
            PlaceScan("CourtBench", new Vector4(-8.24f, 0, 3.82f, -3), 1.10f, 90, 1.43f);
            RealProp("jacaranda_tree", new Vector4(-8.55f, 0, -1.39f, 0), .43f, 19, 1.63f);
            RealProp("jacaranda_tree", new Vector4(7.65f, 0, 8.74f, -3), .40f, -21, 1.64f);
            AddAtelierGlow(new Vector4(.26f, 2.48f, -4.08f, -3), "FFD6A0", 1.44f, 4.68f);
            SolsticePaths(-3, 5.65f, 4.24f, 7.50f, "AtelierDawnPaving");
            PlaceAtelierCliffs();
        }
        void HourglassConservatory()
        {
            PlaceScan("AtelierVesperHourglass", new Vector4(-.7f, 0, -1.63f, 0), 1.38f, 22, 1.44f);
            PlaceScan("AtelierVesperHourglass", new Vector4(-.7f, 0, -2.26f, 3), 1.33f, 19, 1.44f);
            // foldedWidth .67 is set straight on the returned prop for both oases.
            PlaceScan("AtelierGlassOasis", new Vector4(AisleX, 0, -.71f, 0), 1.10f, 0, 1.44f).foldedWidth = .67f;
            PlaceScan("AtelierGlassOasis", new Vector4(AisleX, 0, -.63f, 3), 1.08f, 0, 1.44f).foldedWidth = .67f;
            ClockArch(realm.exit, 1.11f, 0, 1.54f);
            PlaceScan("AtelierRootDesk", new Vector4(-2.52f, 0, 2.5f, 3), 1.11f, 23, 1.43f);
            PlaceScan("AtelierLilyBasin", new Vector4(2.09f, 0, 7.03f, 3), 1.11f, 18, 1.43f);
            RealProp("jacaranda_tree", new Vector4(7.87f, 0, 7.7f, 3), .43f, -24, 1.64f);
            for (int side = -1; side <= 1; side += 2)
            {
                PlaceScan("AtelierApricotStand", new Vector4(AisleX + side * 1.84f, 0, -5.76f, 0), 1.03f, side * 17, 1.44f);
                AddGardenLantern(new Vector4(AisleX + side * 1.76f, 0, 2.93f, 3), side * 20, 1.43f);
            }
            AddAtelierGlow(new Vector4(-.65f, 2.66f, -2.25f, 3), "F6C18B", 1.39f, 4.5f);
            SolsticePaths(3, 5.16f, 4.47f, 7.69f, "AtelierDawnPaving");
            PlaceAtelierCliffs();
        }
        void RainyRotunda()
        {
            PlaceScan("AtelierVesperRotunda", new Vector4(AisleX, 0, -.72f, 0), 1.12f, 0, 1.44f);
            PlaceScan("AtelierVesperRotunda", new Vector4(AisleX, 0, -.53f, -3), 1.11f, 0, 1.44f);
            PlaceScan("AtelierFountainArch", realm.exit, 1.11f, 0, 1.54f);
            PlaceScan("AtelierHammamBath", new Vector4(.37f, 0, -1.91f, 0), 1.14f, 18, 1.43f);
            PlaceScan("AtelierHammamBath", new Vector4(7.55f, 0, 5.22f, -3), 1.07f, -13, 1.43f);
            PlaceScan("AtelierRill", new Vector4(-.13f, 0, 7.1f, -3), 1.03f, 90, 1.43f);
            RealProp("pine_tree_01", new Vector4(-8.73f, 0, 1.68f, 0), .73f, 17, 1.63f);
            RealProp("jacaranda_tree", new Vector4(8.11f, 0, 8.42f, -3), .39f, 13, 1.63f);
            for (int side = -1; side <= 1; side += 2)
            {
                AddRainLantern(new Vector4(AisleX + side * 1.68f, 0, -6.05f, 0), side * 16);
                AddRainLantern(new Vector4(AisleX + side * 1.77f, 0, 2.92f, -3), side * 23);
                // Puddles sit .027 above y 0, mirrored at 3.32 either side of the aisle in slice
                // 0, with one extra puddle in slice -3 below.
                AddRainPuddle(new Vector4(AisleX + side * 3.32f, .027f, -4.96f, 0), 1.19f, 1.42f, side * 19);
            }
            AddRainPuddle(new Vector4(.99f, .027f, 2.65f, -3), 1.67f, 1.44f, -16);
            SolsticePaths(-3, 4.92f, 4.5f, 7.74f, "RainFlagstones");
            // Among the builders here, only this rainy realm adds streaks.
            BuildRainStreaks();
            PlaceAtelierCliffs();
        }

        /// <summary>
        /// Stores the result in renderInflate, one entry per box in realm.boxes in the same order.
        /// </summary>
        void ComputeRenderInflate() => renderInflate = RenderInflate(realm.boxes);

        /// <summary>
        /// Returns one offset per box, by index. Boxes that are neither solid nor named "Moving
        /// seal" keep 0. Every solid box is tested against every box placed before it, so the cost
        /// grows with the square of the solid count.
        /// </summary>
        public static float[] RenderInflate(List<Box4> boxes)
        {
            int n = boxes.Count;
            float[] levels = new float[n];
            var solids = new List<int>();
            for (int i = 0; i < n; i++) if (boxes[i].solid || boxes[i].name == "Moving seal") solids.Add(i);
            // The w half-extent is clamped to at least .001, so a box that is flat in w still
            // ranks by its x, y and z size instead of tying at zero.
            System.Func<Box4, float> vol = b => b.half.x * b.half.y * b.half.z * Mathf.Max(.001f, b.half.w);
            // Sorts largest volume first. Equal volumes fall back to ascending index, so the
            // order, and therefore the depths, stay the same from run to run.
            solids.Sort((a, b) => { var c = vol(boxes[b]).CompareTo(vol(boxes[a])); return c == 0 ? a.CompareTo(b) : c; });
            var depths = new int[n];
            var placed = new List<int>();
            // Big boxes are handled first, so a smaller box that overlaps them is always placed
            // later and ends up deeper.
            foreach (int id in solids)
            {
                Box4 box = boxes[id];
                int depth = 0;
                foreach (int other in placed)
                {
                    Box4 referenceBox = boxes[other];
                    bool overlaps = true;
                    for (int axis = 0; axis < 4; axis++)
                    {
                        // For an oriented box, the full length of its half vector is used as its
                        // reach on every axis. That is wider than its extent on any single axis,
                        // so rotated boxes count as overlapping more readily.
                        float reach = box.orientation == null ? box.half[axis] : box.half.magnitude;
                        float otherReach = referenceBox.orientation == null ? referenceBox.half[axis] : referenceBox.half.magnitude;
                        // Two boxes overlap only if their centres are within both reaches plus .02
                        // on all four axes; one separated axis is enough to rule it out.
                        if (Mathf.Abs(box.center[axis] - referenceBox.center[axis]) > reach + otherReach + .02f)
                        {
                            overlaps = false;
                            break;
                        }
                    }
                    if (overlaps)
                        depth = Mathf.Max(depth, depths[other] + 1);
                }
                depths[id] = depth;
                placed.Add(id);
                // Depth 0 gives .004 and each level adds .007, capped at depth 9. Depth 2 gives
                // .018, and anything 9 or deeper gives .067.
                levels[id] = .004f + .007f * Mathf.Min(depth, 9);
            }
            return levels;
        }
    }
}
