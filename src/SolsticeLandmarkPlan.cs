/*
 * Sets up the desert landmark realms 25 to 28 in two passes over one Realm. Build clears the
 * realm's box list, writes its start, exit, memory spot and seed vectors, and adds solid boxes.
 * Describe writes the story, hint, memory line and step labels. The fourth component of each
 * vector is the W position, which TerraceArt reads from start.w, so these values pair with the W
 * numbers quoted in the hint texts. TerraceArt appends to r.boxes, so it has to follow Build,
 * whose Clear would otherwise wipe those terraces.
 */
using UnityEngine;
namespace Peltarix {
    /// <summary>Realms 25-28: layouts and lore for the desert landmark maps.</summary>
    internal static class SolsticeLandmarkPlan {
        /// <summary>
        /// x position of the side aisle used by the start and first seeds in realms 26 to 28.
        /// </summary>
        const float Aisle = -5.2f;
        public static void Build(Realm r) {
            // Clearing first makes Build repeatable: calling it twice leaves one set of boxes, not
            // two.
            r.boxes.Clear();
            // Realm 25 starts on the centre line x = 0, and realms 26 to 28 start in the aisle at
            // x = -5.2. All of them start at W 0.
            r.start = new Vector4(r.index == 25 ? 0f : Aisle, 0f, -8.35f, 0f);
            // Realms 25 and 26 only set points here and fall through to the single shared
            // foundation at the end. Realms 27 and 28 add their own boxes and return early.
            if (r.index == 25) {
                r.exit = new Vector4(0f, 0f, 7.71f, 3f); r.memoryAt = new Vector4(6.89f, 0f, 3.47f, 3f);
                r.seeds[0] = new Vector4(0f, .85f, -4.82f, 0f); r.seeds[1] = new Vector4(0f, .85f, -4.82f, 3f);
            } else if (r.index == 26) {
                r.exit = new Vector4(5.67f, 0f, 7.71f, 3f); r.memoryAt = new Vector4(-7.47f, 0f, 6.37f, 3f);
                r.seeds[0] = new Vector4(Aisle, .85f, -4.8f, 0f); r.seeds[1] = new Vector4(Aisle, .85f, -1.27f, 3f); r.seeds[2] = new Vector4(.85f, .85f, 4.08f, 3f);
            } else if (r.index == 27) {
                // The 1.2 height of exit and memory equals the h that the stair loop reaches on
                // its last tread (5 × .24). The upper seeds at 2.05 keep the same .85 offset that
                // the ground-level seeds use.
                r.exit = new Vector4(5.55f, 1.2f, 7.63f, 3f); r.memoryAt = new Vector4(8.1f, 1.2f, 6.63f, 3f);
                r.seeds[0] = new Vector4(Aisle, .85f, -4.8f, 0f); r.seeds[1] = new Vector4(Aisle, 2.05f, 2.91f, 3f); r.seeds[2] = new Vector4(-1.25f, 2.05f, 4.39f, 3f);
                r.B(-3.8f, -1.65f, -6.015f, 1.5f, 6.6f, 1.65f, 4.37f, 4.6f, r.stone, true, "Foundation");
                // Five treads step up by .24 each. i = 0 gives h = .24 at z = -1.32, and i = 4
                // gives h = 1.2 at z = 1.28, moving .65 along z each time.
                for (int i = 0; i < 5; i++) { float h = (i + 1) * .24f; r.B(Aisle, h * .5f - .64f, -1.32f + i * .65f, 3f, 1.36f, h * .5f + .64f, .325f, 1.32f, r.stone, true, "Wind tread"); }
                r.B(.1f, -.56f, 6f, 3f, 10.22f, 1.76f, 4.395f, 1.43f, r.stone, true, "Foundation");
                // Returning skips the whole-map foundation below, so this realm keeps only its two
                // split foundations and the stair.
                return;
            } else {
                // Exit and memory sit at W -3 here, the negative side that the causeway hint
                // refers to.
                r.exit = new Vector4(5.32f, 0f, 7.61f, -3f); r.memoryAt = new Vector4(8.46f, 0f, 5.41f, -3f);
                r.seeds[0] = new Vector4(Aisle, .85f, -4.8f, 0f); r.seeds[1] = new Vector4(3.35f, .85f, 4.24f, -3f);
                r.B(-4.74f, -1.76f, -6.21f, -1.53f, 4.89f, 1.76f, 4.16f, 3.21f, r.stone, true, "Foundation");
                r.B(Aisle, -.28f, -.125f, -3f, 1.32f, .28f, 1.925f, 1.44f, r.stone, true, "Salt causeway");
                r.B(.25f, -1.78f, 6.06f, -3f, 9.98f, 1.78f, 4.26f, 1.48f, r.stone, true, "Foundation");
                return;
            }
            // One shared foundation for realms 25 and 26, at x = 0 and z = 0.
            r.B(0f, -1.82f, 0f, 1.5f, 10.4f, 1.82f, 10.35f, 5.67f, r.stone, true, "Foundation");
        }
        /// <summary>
        /// Writes only text fields. An index outside 25-28 matches no case and leaves story, hint,
        /// memory and steps as they were.
        /// </summary>
        public static void Describe(Realm r) {
            switch (r.index) {
                case 25:
                    r.story = "The sultan ordered his gate built for a wind that crossed the desert without touching it. Two locksmiths still argue over which side the lock is on.";
                    r.hint = "The open corridor is at W +3. Its latch needs XW +90° and ZW +45° together.";
                    r.memory = "“A guard counted the pilgrims on both sides of the door. He found one more shadow than face.”";
                    // Realm 25 labels only step 0, even though Build gives it two seeds.
                    Label(r, 0, "Find the latch across W", "Press ] and walk right to W +3. Press . for ZW +45°, then F."); break;
                case 26:
                    r.story = "The mosaic’s peacock spreads its tail only when the missing feather returns to its own depth. The tiles still remember where each color was cut.";
                    r.hint = "Release the mosaic shutter, find the feather at W +3, and bring it to the center of the peacock.";
                    r.memory = "“At sundown the blue eyes on the tail turn toward whichever tile is missing.”";
                    Label(r, 0, "Open the mosaic shutter", "Follow the tiles and press F at the bronze control.");
                    Label(r, 1, "Recover the missing feather", "Press ] and walk right to W +3. Reset B, then walk forward and press F.");
                    Label(r, 2, "Return the feather to the mosaic", "Follow the path forward and right. Press F in the center of the mosaic."); break;
                case 27:
                    r.story = "At noon the windcatcher turns the desert’s heat into a cool staircase. The top landing exists only in the side of the tower that faces another wind.";
                    r.hint = "Find the vane, climb the stair at W +3, and turn ZW +90° at the upper control.";
                    r.memory = "“The vane caught the same wind twice. It pointed down at the stair, then up through the floor.”";
                    Label(r, 0, "Find the loose copper vane", "Follow the pale approach until the vane is collected.");
                    Label(r, 1, "Leave an echo on the wind stair", "Press ] and walk right to W +3. Press B, climb the stair, then press F on the landing.");
                    Label(r, 2, "Tune the upper vent", "Walk forward and right. Press . twice for ZW +90°, then F."); break;
                case 28:
                    r.story = "Each crystal at the observatory holds a grain of an old inland sea. To reach the dry side, the keepers learned to cross on the side where the salt still grew.";
                    r.hint = "Lift the salt specimen. The pale causeway is at W −3. Carry it to the receiving plinth across the gap.";
                    r.memory = "“Someone thought the stars in the dome were painted. The next morning there was salt on the rafters.”";
                    Label(r, 0, "Lift the salt specimen", "Walk to the first plinth and press F.");
                    Label(r, 1, "Carry it over the pale causeway", "Press ] and walk left to W −3. Press B, cross the causeway, then turn right and press F at the plinth."); break;
            }
        }
        /// <summary>
        /// Overwrites name and instruction of step i in place. r.steps must already hold an entry
        /// at each index used, so realms 26 and 27 need three.
        /// </summary>
        static void Label(Realm r, int i, string title, string guide) { r.steps[i].name = title; r.steps[i].instruction = guide; }
    }
}
