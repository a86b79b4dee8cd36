/*
 * Builds the fixed scenery for several realm layouts by calling PlaceScan, RealProp, lantern, glow
 * and paving helpers with hand-set positions, mostly measured from AisleX and realm.exit. Five
 * layouts are standalone methods, while BuildVesperEntry chooses one of four more from
 * realm.index. Each layout that places scenery ends by calling PlaceAtelierCliffs. ClockArch and
 * PlaceVesperOrrery pair a static piece with a second piece whose returned Prop gets a spin, and
 * they pick the spin from the w of the given Vector4. LayPassageStones holds one four-strip paving
 * layout that three builders share. AddFallingLeaves creates a particle system at runtime and
 * records it in detailedProps.
 */
using UnityEngine;

namespace Peltarix {
    public partial class PeltarixGame : MonoBehaviour {
        // The Abbey of Sleeping Fountains: stone fountains, arches, lily water
        // and a flagstone walk.
        void SleepingFountain() {
            // Each placement call takes a name, a Vector4 (x, y, z spot plus a w that is passed on
            // as given), a scale, a yaw that ClockArch also feeds to Quaternion.Euler as degrees,
            // and a final per-prop value; all numbers are fixed, so editing one moves only that
            // piece.
            PlaceScan("AtelierSleepingFountain", new Vector4(.05f, 0, -1.68f, 0), 1.25f, -16, 1.47f);
            PlaceScan("AtelierSleepingFountain", new Vector4(-.4f, 0, -2.19f, 3), 1.09f, 15, 1.44f);
            PlaceScan("AtelierFountainArch", new Vector4(AisleX, 0, -2.84f, 0), 1.12f, 0, 1.43f);
            PlaceScan("AtelierFountainArch", new Vector4(AisleX, 0, -1.2f, 3), 1.1f, 0, 1.43f);
            // The last arch takes both its spot and its w straight from realm.exit, so moving the
            // exit in the realm data moves this arch with it.
            PlaceScan("AtelierFountainArch", realm.exit, 1.11f, 0, 1.51f);
            PlaceScan("AtelierLilyBasin", new Vector4(-8.28f, 0, 1.12f, 3), .97f, 24, 1.43f);
            PlaceScan("AtelierRill", new Vector4(4.79f, 0, -.84f, 3), .96f, 90, 1.42f);
            PlaceScan("AtelierRill", new Vector4(6.85f, 0, 5.78f, 3), .93f, 0, 1.42f);
            PlaceScan("CourtEchoFont", new Vector4(-7.54f, 0, -2.32f, 0), 1.07f, 41, 1.42f);
            PlaceScan("CourtBench", new Vector4(-0.87f, 0, 5.54f, 3), 1.02f, 16, 1.46f);
            PlaceScan("island_tree_02", new Vector4(7.54f, 0, -1.12f, 0), 1.29f, -39, 1.66f);
            RealProp("pine_tree_01", new Vector4(-8.17f, 0, 7.32f, 3), .78f, 37, 1.62f);
            // side takes only the values -1 and then 1, so every piece placed inside this loop
            // appears twice, mirrored across AisleX.
            for (int side = -1; side <= 1; side += 2) {
                for (int i = 0; i < 4; i++) {
                    float x = AisleX + side * 2.1f;
                    float z = -6.58f + i * 1.62f;
                    // Four planters per side at z = -6.58, -4.96, -3.34 and -1.72; scale grows
                    // .89, .961, 1.032, 1.103; yaw is side·i·19, giving 0, ±19, ±38 and ±57
                    // degrees; the first two get w 0 and the last two w 3.
                    PlaceScan("AtelierDawnPlanter", new Vector4(x, 0, z, i < 2 ? 0 : 3), 0.89f + i * .071f, side * i * 19f, 1.4f);
                }
                // The lantern offset of 1.47 keeps these lanterns inside the 2.1 planter rows, and
                // side·15 turns the two lanterns in opposite directions.
                AddGardenLantern(new Vector4(AisleX + side * 1.47f, 0, -6.13f, 0), side * 15f, 1.43f);
                AddGardenLantern(new Vector4(4.78f + side * 1.44f, 0, 7.55f, 3), side * 16f, 1.43f);
            }
            AddAtelierGlow(new Vector4(0.13f, 1.61f, -1.71f, 0), "9DCCED", 1.33f, 4.4f);
            AddAtelierGlow(new Vector4(-0.51f, 1.46f, -2.21f, 3), "A5F1DA", 1.26f, 4.4f);
            // Paving sits at y .008, just above the props' y of 0; the third strip is turned 90
            // degrees to run across the walk.
            LayPaving("RainFlagstones", new Vector4(AisleX, .008f, -5.67f, 0), 3.14f, 7.26f, 0, 1.5f);
            LayPaving("RainFlagstones", new Vector4(AisleX, .008f, -1.33f, 3), 3.14f, 9.74f, 0, 1.5f);
            LayPaving("RainFlagstones", new Vector4(1.19f, .008f, 2.13f, 3), 2.76f, 9.62f, 90, 1.5f);
            LayPaving("RainFlagstones", new Vector4(4.78f, .008f, 6.15f, 3), 2.44f, 5.26f, 0, 1.5f);
            // Every scenery builder in this file ends with this call after its own pieces are
            // placed.
            PlaceAtelierCliffs();
        }

        // Their Abbey Awakes: portals, spires, lily basins and planters
        // around a warm glow.
        void AbbeyAwakes() {
            PlaceScan("AtelierAwakePortal", new Vector4(AisleX, 0, -1.06f, 0), 1.09f, 0, 1.47f);
            // Same x and z as the portal above; only w, scale and the last value differ.
            PlaceScan("AtelierAwakePortal", new Vector4(AisleX, 0, -1.06f, 3), 1.07f, 0, 1.43f);
            PlaceScan("AtelierAwakePortal", new Vector4(1.9f, 0, 4.25f, 3), 1.03f, 90, 1.48f);
            PlaceScan("AtelierAwakePortal", realm.exit, 1.02f, 0, 1.53f);
            PlaceScan("AtelierAwakeSpire", new Vector4(4.27f, 0, 1.27f, 0), 1.13f, 17, 1.45f);
            PlaceScan("AtelierAwakeSpire", new Vector4(7.83f, 0, -1.72f, 0), .81f, -12, 1.42f);
            PlaceScan("AtelierAwakeSpire", new Vector4(-7.92f, 0, 7.89f, 3), .92f, -15, 1.46f);
            PlaceScan("AtelierAwakeSpire", new Vector4(9.49f, 0, 5.21f, 3), .77f, 14, 1.41f);
            PlaceScan("AtelierLilyBasin", new Vector4(-1f, 0, -3.14f, 0), 1.02f, 41, 1.43f);
            PlaceScan("AtelierLilyBasin", new Vector4(1.09f, 0, 7.38f, 3), 1.13f, 11, 1.43f);
            PlaceScan("RainParapet", new Vector4(-9.38f, 0, 4.78f, 3), 1.05f, 90, 1.43f);
            PlaceScan("RainParapet", new Vector4(4.61f, 0, 9.49f, 3), 1.0f, 0, 1.44f);
            PlaceScan("island_tree_02", new Vector4(-8.69f, 0, -4.1f, 0), 1.17f, -25, 1.63f);
            RealProp("jacaranda_tree", new Vector4(7.28f, 0, 9.37f, 3), .36f, -47, 1.58f);
            // Six steps alternate sides, so one loop fills both planter rows and a flower column.
            for (int i = 0; i < 6; i++) {
                float z = -6.96f + i * 1.57f;
                // Even i gives AisleX - 2 and odd i gives AisleX + 2.22, with z running -6.96,
                // -5.39, -3.82, -2.25, -0.68, 0.89.
                float x = AisleX + (i % 2 == 0 ? -2f : 2.22f);
                // Even-i planters get w 0 and odd-i planters w 3; yaw steps 48 degrees per
                // planter, from 0 to 240.
                PlaceScan("AtelierDawnPlanter", new Vector4(x, 0, z, i % 2 == 0 ? 0 : 3), 1.12f, i * 48f, 1.43f);
                // Flowers share the planters' z but stand at a fixed x of -8.41 with w 3; (i % 3)
                // cycles scale through .75, .83 and .91.
                RealProp("flower_heliophila", new Vector4(-8.41f, 0, z, 3), .75f + (i % 3) * .08f, i * 73f, 1.37f);
            }
            AddGardenLantern(new Vector4(-3.7799997f, 0, -6.54f, 0), 17f, 1.42f);
            AddGardenLantern(new Vector4(-6.7299995f, 0, 2.66f, 3), 18f, 1.42f);
            AddGardenLantern(new Vector4(4.3f, 0, 5.15f, 3), -25f, 1.45f);
            AddAtelierGlow(new Vector4(6.09f, 3.57f, 7.3f, 3), "FFC888", 1.44f, 5f);
            LayPaving("AbbeyPaving", new Vector4(AisleX, .008f, -5.55f, 0), 3.28f, 8.3f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(AisleX, .008f, -0.67f, 3), 3.28f, 12.61f, 0, 1.5f);
            LayPaving("AtelierDawnPaving", new Vector4(0.575f, .008f, 4.25f, 3), 2.72f, 8.27f, 90, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(6.09f, .008f, 6.6f, 3), 2.76f, 5.59f, 0, 1.5f);
            PlaceAtelierCliffs();
        }

        // The Thornless Prison: briar screen and gates along a lantern-lit corridor.
        void BuildThornlessPrison() {
            PlaceScan("AtelierBriarScreen", new Vector4(AisleX, 0, -.43f, 0), 1.08f, 0, 1.42f);
            PlaceScan("AtelierBriarGate", new Vector4(AisleX, 0, -.42f, 3), 1.07f, 0, 1.42f);
            PlaceScan("AtelierBriarGate", realm.exit, 1.03f, 0, 1.52f);
            PlaceScan("RainParapet", new Vector4(-8.78f, 0, -0.98f, 0), .99f, 90, 1.36f);
            PlaceScan("RainParapet", new Vector4(-8.76f, 0, 3.85f, 3), 1.03f, 90, 1.41f);
            PlaceScan("RainParapet", new Vector4(1.49f, 0, 7.44f, 3), .92f, 5, 1.46f);
            PlaceScan("CourtBench", new Vector4(-2.72f, 0, -1.72f, 0), 1.05f, 3, 1.44f);
            PlaceScan("CourtEchoFont", new Vector4(5.57f, 0, 1.4f, 0), 1.03f, -27, 1.45f);
            PlaceScan("CourtVernal", new Vector4(2.06f, 0, 1.81f, 0), 1.09f, -20, 1.47f);
            RealProp("pine_tree_01", new Vector4(6.98f, 0, 4.72f, 0), .65f, 86, 1.63f);
            RealProp("pine_tree_01", new Vector4(7.71f, 0, 6.74f, 3), .68f, 18, 1.68f);
            RealProp("gothic_statue", new Vector4(-7.38f, 0, .91f, 3), .65f, 41, 1.47f);
            // Mirrored pass: two rain lanterns and a row of seven shrubs on each side of AisleX.
            for (int side = -1; side <= 1; side += 2) {
                AddRainLantern(new Vector4(AisleX + side * 1.68f, 0, -5.65f, 0), side * 12f);
                AddRainLantern(new Vector4(AisleX + side * 1.67f, 0, -2.13f, 3), side * 18f);
                for (int i = 0; i < 7; i++) {
                    float x = AisleX + side * 2.28f, z = -4.34f + i * 1.12f;
                    // i % 3 * .12 binds as (i % 3)·.12, so scale cycles .76, .88, 1.00; z runs
                    // from -4.34 to 2.38 in 1.12 steps, and the first three shrubs get w 0.
                    RealProp("shrub_01", new Vector4(x, 0, z, i < 3 ? 0 : 3), .76f + i % 3 * .12f, i * 29f, 1.41f);
                }
            }
            // The walk comes from the shared layout below, with only the paving name changing.
            LayPassageStones("AbbeyPaving");
            PlaceAtelierCliffs();
        }

        // Fourfold Lily: lily arches and paired basin courts.
        void BuildFourfoldLily() {
            PlaceScan("AtelierLilyArch", new Vector4(AisleX, 0, -.26f, 0), 1.1f, 0, 1.44f);
            PlaceScan("AtelierLilyArch", new Vector4(AisleX, 0, -.06f, 3), 1.06f, 0, 1.44f);
            PlaceScan("AtelierLilyArch", realm.exit, 1.05f, 0, 1.51f);
            PlaceScan("AtelierRill", new Vector4(0.98f, 0, -1.46f, 0), 1.14f, 0, 1.42f);
            PlaceScan("AtelierLilyBasin", new Vector4(6.8f, 0, 6.52f, 3), .98f, 19, 1.44f);
            PlaceScan("CourtBench", new Vector4(0.97f, 0, 7.06f, 3), 1.1f, 16, 1.44f);
            PlaceScan("island_tree_02", new Vector4(7.67f, 0, 1.91f, 0), 1.29f, 18, 1.64f);
            RealProp("jacaranda_tree", new Vector4(7.89f, 0, 8.92f, 3), .37f, -38, 1.69f);
            for (int side = -1; side <= 1; side += 2) {
                float x = AisleX + side * 2.43f;
                // side·24 turns the left basin to -24 degrees and the right one to +24, so each
                // pair faces symmetrically.
                PlaceScan("AtelierLilyBasin", new Vector4(x, 0, -3.35f, 0), .95f, side * 24, 1.43f);
                PlaceScan("AtelierLilyBasin", new Vector4(x, 0, 1.56f, 3), .91f, side * 64, 1.43f);
                PlaceScan("CourtHerbs", new Vector4(x, 0, -6.52f, 0), .88f, side * 13, 1.4f);
                AddGardenLantern(new Vector4(AisleX + side * 1.48f, 0, 3.03f, 3), side * 15f, 1.43f);
            }
            LayPassageStones("AtelierMosaic");
            PlaceAtelierCliffs();
        }

        // Perfumer's Passage: portals, distilleries, lamps and paved walks.
        void BuildPerfumersPassage() {
            PlaceScan("AtelierPerfumePortal", new Vector4(AisleX, 0, -2.66f, 0), 1.13f, 0, 1.44f);
            PlaceScan("AtelierPerfumePortal", new Vector4(AisleX, 0, .82f, 0), 1.06f, 0, 1.44f);
            PlaceScan("AtelierPerfumePortal", new Vector4(AisleX, 0, .02f, 3), 1.12f, 0, 1.42f);
            PlaceScan("AtelierPerfumePortal", realm.exit, 1.08f, 0, 1.51f);
            PlaceScan("AtelierDistillery", new Vector4(-1.56f, 0, -1.83f, 0), 1.13f, -20, 1.43f);
            PlaceScan("AtelierDistillery", new Vector4(-2.54f, 0, 1.89f, 3), 1.07f, -24, 1.44f);
            PlaceScan("AtelierDistillery", new Vector4(7.35f, 0, 6.72f, 3), .97f, -25, 1.42f);
            PlaceScan("CourtEchoFont", new Vector4(2.73f, 0, 2.72f, 0), 1.15f, 14, 1.46f);
            PlaceScan("OrchardTrellis", new Vector4(6.06f, 0, -0.31f, 0), 1.06f, -17, 1.45f);
            PlaceScan("island_tree_02", new Vector4(-8.86f, 0, 3.13f, 0), 1.12f, 137, 1.62f);
            PlaceScan("island_tree_02", new Vector4(7.96f, 0, 8.74f, 3), 1.06f, 82, 1.64f);
            for (int side = -1; side <= 1; side += 2) {
                float x = AisleX + side * 2.25f;
                PlaceScan("CourtHerbs", new Vector4(x, 0, -6.07f, 0), 1.04f, side * 17, 1.42f);
                // -side flips this yaw against the herbs above, so the two herb beds on one side
                // turn in opposite directions.
                PlaceScan("CourtHerbs", new Vector4(x, 0, -0.89f, 3), 1.05f, -side * 16, 1.44f);
                PlaceScan("RoseBed", new Vector4(x, 0, 4.95f, 0), .91f, side * 16, 1.39f);
                AddGardenLantern(new Vector4(AisleX + side * 1.45f, 0, -5.21f, 0), side * 14f, 1.43f);
            }
            AddAtelierGlow(new Vector4(-2.54f, 1.68f, 1.81f, 3), "FFC17B", 1.42f, 4.35f);
            LayPassageStones("AbbeyPaving");
            PlaceAtelierCliffs();
        }

        /// <summary>
        /// Shared by the Thornless Prison, Fourfold Lily and Perfumer's Passage builders; its
        /// strips sit at y .006, slightly lower than the .008 of the direct LayPaving calls, and
        /// the third strip is turned 90 degrees.
        /// </summary>
        void LayPassageStones(string stone) {
            LayPaving(stone, new Vector4(AisleX, .006f, -5.72f, 0), 3.17f, 8.78f, 0, 1.5f);
            LayPaving(stone, new Vector4(AisleX, .006f, -.37f, 3), 3.17f, 11.53f, 0, 1.5f);
            LayPaving(stone, new Vector4(1.14f, .006f, 4.05f, 3), 2.78f, 9.47f, 90, 1.5f);
            LayPaving(stone, new Vector4(4.38f, .006f, 7.44f, 3), 2.87f, 3.93f, 0, 1.5f);
        }

        // Vesper's Entry: clock arches, orreries, libraries and bridges.
        void BuildVesperEntry() {
            // Only indices 34 to 37 build anything here; any other realm.index returns with
            // nothing placed, not even the cliffs.
            switch (realm.index) {
                case 34: ClockmakersArrival(); return;
                case 35: CopperOrrery(); return;
                case 36: FallingLeafLibrary(); return;
                case 37: BellWithoutTower(); return;
            }
        }

        void ClockArch(Vector4 at, float scale, float yaw, float depth) {
            PlaceScan("AtelierVesperClockArch", at, scale, yaw, depth);
            // The disc offset is rotated by the arch's yaw about the vertical axis; at yaw 0 and
            // scale 1.12 it is (0, 4.088, -0.3808), so the disc sits high on the arch and slightly
            // in front of it.
            Vector3 disc = Quaternion.Euler(0, yaw, 0) * new Vector3(0, 3.65f * scale, -.34f * scale);
            Prop d = PlaceScan("AtelierVesperClockDisk", at + new Vector4(disc.x, disc.y, disc.z, 0), scale, yaw, depth);
            // PlaceScan can return null, and the spin is set only when a disc was placed; w 0
            // spins it at -7 about z, while any other w spins it at 11 the other way.
            if (d != null) d.spin = new Vector3(0, 0, at.w == 0 ? -7 : 11);
        }

        void ClockmakersArrival() {
            ClockArch(new Vector4(AisleX, 0, -.93f, 0), 1.12f, 0, 1.44f);
            ClockArch(new Vector4(AisleX, 0, -.93f, 3), 1.1f, 0, 1.44f);
            // The exit arch takes realm.exit's w, so its disc's spin direction follows the exit
            // data.
            ClockArch(realm.exit, 1.16f, 0, 1.52f);
            ClockArch(new Vector4(4.41f, 0, 3.13f, 0), 1.07f, 21, 1.43f);
            Vector4 orreryAt = new Vector4(-.57f, 0, -.85f, 0);
            PlaceVesperOrrery(orreryAt, 1.13f, -19);
            PlaceScan("AtelierRootDesk", new Vector4(-2.58f, 0, -4.53f, 0), 1.16f, 26, 1.43f);
            PlaceScan("AtelierRootDesk", new Vector4(-2.47f, 0, 3.7f, 3), 1.19f, 17, 1.43f);
            PlaceScan("AtelierLilyBasin", new Vector4(5.65f, 0, 5.32f, 3), 1.19f, 19, 1.43f);
            RealProp("jacaranda_tree", new Vector4(-8.75f, 0, -.49f, 0), .42f, 16, 1.62f);
            RealProp("jacaranda_tree", new Vector4(7.65f, 0, 8.22f, 3), .41f, -14, 1.63f);
            LayPaving("AbbeyPaving", new Vector4(AisleX, .008f, -4.91f, 0), 3.21f, 9.08f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(AisleX, .008f, -3.94f, 3), 3.21f, 9.24f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(AisleX, .008f, 5.31f, 3), 3.21f, 9.24f, 0, 1.5f);
            for (int side = -1; side <= 1; side += 2) {
                AddRainLantern(new Vector4(AisleX + side * 1.53f, 0, -6.16f, 0), side * 18f);
                AddGardenLantern(new Vector4(AisleX + side * 1.58f, 0, 6.95f, 3), side * 20f, 1.43f);
            }
            PlaceAtelierCliffs();
        }

        /// <summary>
        /// Pairs a base with a core lifted 2.57·scale straight up; the lift has no x or z, so yaw
        /// does not change it.
        /// </summary>
        void PlaceVesperOrrery(Vector4 at, float scale, float yaw) {
            PlaceScan("AtelierOrreryBase", at, scale, yaw, 1.45f);
            // At scale 1.25 the core rises 3.2125; the offset's w of 0 keeps at.w for the spin
            // choice below.
            Prop core = PlaceScan("AtelierOrreryCore", at + new Vector4(0, 2.57f * scale, 0, 0), scale, yaw, 1.45f);
            // w 0 gives a spin of (0, 8, 3), and any other w gives (0, -11, 3), reversing the turn
            // about y.
            if (core != null) core.spin = new Vector3(0, at.w == 0 ? 8 : -11, 3);
        }

        void CopperOrrery() {
            PlaceVesperOrrery(new Vector4(-.63f, 0, -1.14f, 0), 1.25f, 14);
            // w is -3 here, which is not 0, so this core spins with (0, -11, 3).
            PlaceVesperOrrery(new Vector4(-.63f, 0, -4.05f, -3), 1.24f, -18);
            ClockArch(new Vector4(AisleX, 0, -2.29f, 0), 1.04f, 0, 1.43f);
            // At yaw 90 and scale 1.12 the disc offset (0, 4.088, -0.3808) turns to (-0.3808,
            // 4.088, 0).
            ClockArch(realm.exit, 1.12f, 90, 1.54f);
            PlaceScan("AtelierVesperGallery", new Vector4(-.4f, 0, 7.56f, -3), 1.13f, 90, 1.42f);
            PlaceScan("AtelierHammamBath", new Vector4(7.81f, 0, -1.77f, 0), 1.08f, -19, 1.43f);
            PlaceScan("CourtBench", new Vector4(-7.69f, 0, 4.81f, -3), 1.14f, 12, 1.43f);
            RealProp("jacaranda_tree", new Vector4(-8.7f, 0, -.47f, -3), .39f, 21, 1.63f);
            RealProp("jacaranda_tree", new Vector4(7.9f, 0, 6.31f, -3), .4f, -31, 1.62f);
            AddAtelierGlow(new Vector4(-.62f, 3.01f, -4.02f, -3), "FFA47B", 1.45f, 5.45f);
            LayPaving("AtelierDawnPaving", new Vector4(AisleX, .008f, -5.6f, 0), 3.06f, 7.84f, 0, 1.5f);
            LayPaving("AtelierDawnPaving", new Vector4(AisleX, .008f, -1.53f, -3), 3.04f, 13.26f, 0, 1.5f);
            LayPaving("AtelierDawnPaving", new Vector4(1.76f, .008f, 3.85f, -3), 2.51f, 10.87f, 90, 1.5f);
            PlaceAtelierCliffs();
        }

        void FallingLeafLibrary() {
            PlaceScan("AtelierVesperGallery", new Vector4(AisleX, 0, -.71f, 0), 1.08f, 0, 1.45f);
            PlaceScan("AtelierVesperGallery", new Vector4(AisleX, 0, -.56f, 3), 1.1f, 0, 1.44f);
            ClockArch(realm.exit, 1.1f, 0, 1.52f);
            for (int side = -1; side <= 1; side += 2) {
                float x = AisleX + side * 2.45f;
                // -side·90 gives the left shelves yaw 90 and the right shelves -90, turning the
                // two rows toward each other.
                PlaceScan("AtelierRootShelf", new Vector4(x, 0, -1.42f, 0), 1f, -side * 90, 1.42f);
                PlaceScan("AtelierRootShelf", new Vector4(x, 0, -2.21f, 3), 1f, -side * 90, 1.42f);
                PlaceScan("AtelierRootShelf", new Vector4(x, 0, .94f, 3), .96f, -side * 90, 1.42f);
                AddRainLantern(new Vector4(AisleX + side * 1.52f, 0, -6.17f, 0), side * 17f);
                AddGardenLantern(new Vector4(AisleX + side * 1.64f, 0, 3, 3), side * 21f, 1.42f);
            }
            PlaceScan("AtelierRootDesk", new Vector4(-1.61f, 0, 6.43f, 3), 1.13f, 189, 1.42f);
            PlaceScan("AtelierRootShelf", new Vector4(1.74f, 0, 7.4f, 3), 1.06f, 188, 1.43f);
            PlaceScan("AtelierLilyBasin", new Vector4(5.71f, 0, 1.72f, 0), 1.14f, 12, 1.42f);
            RealProp("jacaranda_tree", new Vector4(-8.67f, 0, 4.88f, 0), .45f, -18, 1.62f);
            RealProp("jacaranda_tree", new Vector4(7.74f, 0, 8.13f, 3), .45f, 19, 1.64f);
            AddFallingLeaves(new Vector4(-5.15f, 3.41f, -1.06f, 0));
            AddFallingLeaves(new Vector4(-4.93f, 3.53f, .2f, 3));
            // This layout's paving comes from SolsticePaths instead of LayPaving calls.
            SolsticePaths(3, 5.62f, 4.23f, 7.51f, "AbbeyPaving");
            PlaceAtelierCliffs();
        }

        void BellWithoutTower() {
            // This layout centres on x = 0 rather than AisleX, for the arch, lanterns and paving
            // alike.
            ClockArch(new Vector4(0, 0, -2.91f, 0), 1.05f, 0, 1.44f);
            ClockArch(realm.exit, 1.12f, 0, 1.53f);
            PlaceScan("AtelierVesperBridge", new Vector4(0, 0, .27f, 3), 1f, 0, 1.43f);
            // The larger bell is placed with a y of 2.51, raised off the ground, near the bridge's
            // z.
            PlaceScan("AtelierVesperBell", new Vector4(0, 2.51f, 1.32f, 3), 1.34f, 0, 1.49f);
            PlaceScan("AtelierVesperBell", new Vector4(3.68f, 2.28f, -4.44f, 0), .88f, -14, 1.43f);
            PlaceScan("RainParapet", new Vector4(4.76f, 0, 3.25f, 3), 1.17f, 0, 1.43f);
            PlaceScan("AtelierLilyBasin", new Vector4(-4.89f, 0, 6.28f, 3), 1.12f, 22, 1.43f);
            RealProp("pine_tree_01", new Vector4(-4.83f, 0, -5.71f, 0), .7f, -24, 1.61f);
            RealProp("jacaranda_tree", new Vector4(5.95f, 0, 7.67f, 3), .39f, 14, 1.62f);
            for (int side = -1; side <= 1; side += 2) {
                AddRainLantern(new Vector4(side * 1.5f, 0, -6.03f, 0), side * 17f);
                AddGardenLantern(new Vector4(side * 1.53f, 0, 3.57f, 3), side * 18f, 1.43f);
            }
            LayPaving("AbbeyPaving", new Vector4(0, .008f, -6.13f, 0), 2.91f, 8.16f, 0, 1.5f);
            // Same spot and size as the strip above; only w differs.
            LayPaving("AbbeyPaving", new Vector4(0, .008f, -6.13f, 3), 2.91f, 8.16f, 0, 1.5f);
            LayPaving("AbbeyPaving", new Vector4(0, .008f, 5.88f, 3), 2.91f, 6.7f, 0, 1.5f);
            // The cliff piece is placed with a y of -5.47, well below the y of 0 used by the other
            // props.
            PlaceScan("coastal_cliff_04", new Vector4(-4.6f, -5.47f, -4.54f, 0), .56f, 87, 1.64f);
            PlaceAtelierCliffs();
        }

        // Small copper leaves falling, each particle drawn as a folded
        // four-triangle leaf mesh.
        void AddFallingLeaves(Vector4 at) {
            Transform particleObject = new GameObject("Small falling copper leaves").transform;
            // The leaves object is parented to root with worldPositionStays false; its own
            // position is not set here, and the spot goes only into the Prop record below.
            particleObject.SetParent(root, false);
            ParticleSystem particles = particleObject.gameObject.AddComponent<ParticleSystem>();
            particles.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
            ParticleSystem.MainModule main = particles.main;
            // At 13 particles a second and a lifetime of up to 5.6 s, at most about 72.8 leaves
            // are alive, which the cap of 73 just covers.
            main.startLifetime = new ParticleSystem.MinMaxCurve(3.0f, 5.6f);
            main.startSpeed = new ParticleSystem.MinMaxCurve(0.16f, 0.57f);
            main.startSize = new ParticleSystem.MinMaxCurve(0.033f, 0.088f);
            // 0 to 6.28 radians is roughly one full turn, so each leaf starts at any heading.
            main.startRotation = new ParticleSystem.MinMaxCurve(0, 6.28f);
            // Gravity is scaled to 3.5% of the physics setting, so leaves sink slowly.
            main.gravityModifier = 0.035f;
            main.maxParticles = 73;
            // Local simulation makes live leaves move with the object instead of staying where
            // they were emitted.
            main.simulationSpace = ParticleSystemSimulationSpace.Local;
            ParticleSystem.ShapeModule shape = particles.shape;
            shape.shapeType = ParticleSystemShapeType.Box;
            // A thin 6 by 4.8 slab, only 0.12 tall, spreads the emission points over an area at
            // one height.
            shape.scale = new Vector3(6.0f, 0.12f, 4.8f);
            ParticleSystem.VelocityOverLifetimeModule velocity = particles.velocityOverLifetime;
            velocity.enabled = true;
            velocity.x = new ParticleSystem.MinMaxCurve(-0.23f, 0.41f);
            // The y range is all negative, so every leaf drifts down, while the wider positive x
            // and z ranges bias the sideways drift.
            velocity.y = new ParticleSystem.MinMaxCurve(-0.44f, -0.18f);
            velocity.z = new ParticleSystem.MinMaxCurve(-0.15f, 0.28f);
            ParticleSystem.EmissionModule emission = particles.emission;
            emission.rateOverTime = 13.0f;
            ParticleSystem.RotationOverLifetimeModule rotation = particles.rotationOverLifetime;
            rotation.enabled = true;
            // Spin about z ranges from -1.49 to 1.82 radians a second, so leaves turn both ways at
            // different rates.
            rotation.z = new ParticleSystem.MinMaxCurve(-1.49f, 1.82f);
            Mesh leafMesh = new Mesh();
            leafMesh.name = "Folded autumn leaf";
            // Vertices 0 and 2 are the leaf's ends, 1 and 3 its sides, and 4 a raised centre at y
            // .078 that gives the fold.
            leafMesh.vertices = new[] {
                new Vector3(-0.48f, 0, 0), new Vector3(-0.09f, 0, 0.30f), new Vector3(0.5f, .04f, 0),
                new Vector3(-0.08f, 0, -0.26f), new Vector3(0, .078f, 0)
            };
            // Four triangles fan around the centre vertex 4, each joining two neighbouring edge
            // points.
            leafMesh.triangles = new[] { 0, 1, 4, 1, 2, 4, 2, 3, 4, 3, 0, 4 };
            // Normals and bounds are computed from the vertices just set, for lighting and
            // culling.
            leafMesh.RecalculateNormals(); leafMesh.RecalculateBounds();
            Material material = new Material(Resources.Load<Shader>("WayfarerFabric"));
            material.color = Realm.Hex("BB7950");
            // The renderer is added together with the ParticleSystem, so GetComponent finds it
            // here.
            ParticleSystemRenderer particleRenderer = particles.GetComponent<ParticleSystemRenderer>();
            // Mesh mode draws each particle as the leaf mesh instead of a flat billboard.
            particleRenderer.renderMode = ParticleSystemRenderMode.Mesh;
            particleRenderer.mesh = leafMesh;
            particleRenderer.sharedMaterial = material;
            // Shadows are turned off for these leaves.
            particleRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            // The mesh and material created in this method are handed to InkMeshLifetime on the
            // same object.
            InkMeshLifetime life = particleObject.gameObject.AddComponent<InkMeshLifetime>();
            life.mesh = leafMesh; life.material = material;
            // The leaves are listed in detailedProps with the given spot, a radius of 1.36 and
            // scale 1.
            detailedProps.Add(new Prop { t = particleObject, p = at, radius = 1.36f, scale = 1 });
            // Emission starts only now, after every module, the mesh and the material are in
            // place.
            particles.Play();
        }
    }
}
