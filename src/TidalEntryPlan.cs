/*
 * Sets up tidal realms 68 to 71. Build clears boxes, places start, seeds, exit and memory spot,
 * and adds solid boxes. Describe writes story, memory and step labels, then copies step 0's
 * instruction into the hint. Realm 71 builds a split layout with a ferry crossing and returns
 * early. The others share one foundation whose fourth argument is derived from the exit's W.
 */
using UnityEngine;

namespace Peltarix {
    /// <summary>Realms 68-71: layouts and lore for the Tidal map.</summary>
    internal static class TidalEntryPlan {
        /// <summary>
        /// x of the side lane used by the start and seeds of realms 69 and 70.
        /// </summary>
        const float Lane = -5.2f;
        /// <summary>
        /// Fixes every seed at height .85, so a seed is given only by x, z and W.
        /// </summary>
        static Vector4 Seed(float x, float z, float w) { return new Vector4(x, .85f, z, w); }
        public static void Build(Realm r) {
            r.boxes.Clear();
            // Realms 68 and 71 start on the centre line, and realms 69 and 70 start in the lane,
            // all at W 0.
            r.start = new Vector4(r.index == 68 || r.index == 71 ? 0f : Lane, 0f, -8.35f, 0f);
            switch (r.index) {
            case 68: r.seeds[0] = Seed(0f, -4.81f, 0f); r.seeds[1] = Seed(0f, -4.81f, 3f); r.exit = new Vector4(0f, 0f, 7.72f, 3f); r.memoryAt = new Vector4(7.27f, 0f, 5.48f, 3f); break;
            case 69: r.seeds[0] = Seed(Lane, -4.81f, 0f); r.seeds[1] = Seed(Lane, -4.81f, -3f); r.seeds[2] = Seed(Lane, 2.4f, -3f); r.exit = new Vector4(5.42f, 0f, 7.71f, -3f); r.memoryAt = new Vector4(7.2f, 0f, 4.91f, -3f); break;
            case 70: r.seeds[0] = Seed(Lane, -4.81f, 0f); r.seeds[1] = Seed(Lane, -4.81f, 3f); r.seeds[2] = Seed(-1.27f, 4.39f, 3f); r.exit = new Vector4(5.43f, 0f, 7.63f, 3f); r.memoryAt = new Vector4(7.39f, 0f, 4.39f, 3f); break;
            case 71: r.seeds[0] = Seed(0f, -4.81f, 0f); r.seeds[1] = Seed(0f, -4.81f, -3f); r.exit = new Vector4(0f, 0f, 8.01f, -3f); r.memoryAt = new Vector4(6.39f, 0f, 6.74f, -3f);
                // The return skips the shared foundation. Realm 71 keeps two foundations with the
                // ferry crossing between them at W -3, matching its exit.
                r.B(0f, -1.72f, -6.36f, -1.5f, 7.07f, 1.72f, 4.5f, 3.84f, r.stone, true, "Foundation"); r.B(0f, -.34f, .11f, -3f, .98f, .34f, 2.04f, 1.32f, r.stone, true, "Ferry crossing"); r.B(0f, -1.72f, 6.26f, -3f, 10.38f, 1.72f, 4.14f, 1.42f, r.stone, true, "Foundation"); return;
            }
            // The fourth argument is half the exit's W: 1.5 for realms 68 and 70, -1.5 for realm
            // 69. An index outside 68-71 reaches this call using whatever exit the realm already
            // had.
            r.B(0f, -1.72f, 0f, r.exit.w * .5f, 10.42f, 1.72f, 10.36f, 5.57f, r.stone, true, "Foundation");
        }
        public static void Describe(Realm r) {
            switch (r.index) {
            case 68: r.story = "When the tide took the lower piazza, the council moved the meeting one slice away. The water stayed. So did the sound of footsteps under the arch.";
                r.memory = "“The square is under water. I heard the cobbles ring under the horses all the same.”";
                Label(r, 0, "Find the drowned seal", "Follow the flags to the first seal.");
                Label(r, 1, "Restore the other piazza", "Hold C to W +3 and press F with both axes reset."); break;
            case 69: r.story = "Coral grew over the old judges’ seats. The people who moved the court to the higher terrace left their verdict in the one depth the tide could not reach.";
                r.memory = "“At the end of the hearing, the coral had begun to grow again.”";
                Label(r, 0, "Leave a voice at the tribunal", "Follow the paving and press F to leave an echo.");
                Label(r, 1, "Answer in the hidden court", "Hold Z to W −3. Press ] and F.");
                Label(r, 2, "Open the far tribunal gate", "Reset with B. Continue to the far control and press F."); break;
            case 70: r.story = "The rainmaker counted seven spokes on the valve. It has only six when the channels are dry. Turn it across both axes and see where the missing spoke leads.";
                r.memory = "“When the wheel turned, rain fell under the paving.”";
                Label(r, 0, "Turn the rain valve", "Follow the wet flagstones. Press ] and F at the wheel marker.");
                Label(r, 1, "Align the other watercourse", "Press B and hold C to W +3. Press ], then . and F.");
                Label(r, 2, "Set the far sluice lens", "Press B, continue forward and right. Press Shift + ] and F."); break;
            case 71: r.story = "The last ferry sailed on a night with two tides. Its lamp marks the crossing that belongs to the lower water.";
                r.memory = "“From the quay, we watched the ferry sail across the moon.”";
                Label(r, 0, "Release the ferry gate", "Press F at the first marker.");
                Label(r, 1, "Recover the boat lantern", "Hold Z to W −3 and press F. Walk straight onto the ferry and across to the other quay."); break;
            }
            // Runs after the switch for every index, so it must follow the Label calls. When the
            // index matches no case, the hint copies whatever step 0 already held.
            r.hint = r.steps[0].instruction;
        }
        /// <summary>
        /// Writes step i in place. Realms 69 and 70 use index 2, so r.steps needs three entries.
        /// </summary>
        static void Label(Realm r, int i, string title, string guide) { r.steps[i].name = title; r.steps[i].instruction = guide; }
    }
}
