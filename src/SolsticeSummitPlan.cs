/*
 * Sets up summit realms 29 to 33 in two passes that share a Realm. Build clears the box list, puts
 * the start in the side aisle at W 0, writes exit, memory spot and seed points, and adds solid
 * boxes. Describe writes the story, hint, memory line and step labels. Realm 29 has its own
 * three-box layout and returns early. Realms 30 to 33 share one large foundation whose fourth
 * argument is derived from r.exit.w, so the switch has to assign the exit before that call runs.
 */
using UnityEngine;

namespace Peltarix {
    /// <summary>Realms 29-33: layouts and lore for the solstice summit maps.</summary>
    internal static class SolsticeSummitPlan {
        /// <summary>
        /// x of the side aisle where every summit realm starts and places its first seed.
        /// </summary>
        const float Aisle = -5.2f;
        public static void Build(Realm r) {
            // Every index gets this start, including indices outside 29-33. An unmatched index
            // keeps whatever exit, memory spot and seeds the realm already held.
            r.boxes.Clear(); r.start = new Vector4(Aisle, 0f, -8.35f, 0f);
            switch (r.index) {
            case 29:
                // Realm 29 alone works at W +4: its exit, memory spot and later seeds all sit at w
                // = 4, matching the "W +4" in its hint.
                r.exit = new Vector4(5.93f, 0f, 7.82f, 4f); r.memoryAt = new Vector4(2.44f, 0f, 4.88f, 4f);
                r.seeds[0] = new Vector4(Aisle, .85f, -4.81f, 0f); r.seeds[1] = new Vector4(Aisle, .85f, 3.05f, 4f); r.seeds[2] = new Vector4(-1.63f, .85f, 4.88f, 4f);
                r.B(-4.53f, -1.86f, -6.17f, 1.83f, 5.11f, 1.86f, 4.17f, 3.82f, r.stone, true, "Foundation");
                // The narrow crossing lies on the aisle at W 4, between the two foundations.
                r.B(Aisle, -.32f, .31f, 4f, 1.36f, .32f, 2.31f, 1.44f, r.stone, true, "Aqueduct crossing");
                // Returning here skips the shared foundation at the end of Build, so realm 29
                // keeps only these three boxes.
                r.B(.32f, -1.89f, 6.5f, 4f, 10.05f, 1.89f, 3.88f, 1.47f, r.stone, true, "Foundation"); return;
            case 30:
                r.exit = new Vector4(5.53f, 0f, 7.6f, -3f); r.memoryAt = new Vector4(7.96f, 0f, 1.48f, -3f);
                // Uses break, not return, so realms 30 to 33 continue to the shared foundation
                // after the switch.
                r.seeds[0] = new Vector4(Aisle, .85f, -4.81f, 0f); r.seeds[1] = new Vector4(Aisle, .85f, -.92f, -3f); r.seeds[2] = new Vector4(-1.24f, .85f, 4.19f, -3f); break;
            case 31:
                r.exit = new Vector4(5.42f, 0f, 7.7f, 3f); r.memoryAt = new Vector4(7.86f, 0f, 1.83f, 3f);
                // Seeds 0 and 1 share x, y and z and differ only in W, 0 versus 3. The same
                // pattern recurs in realm 32 with W -3.
                r.seeds[0] = new Vector4(Aisle, .85f, -4.8f, 0f); r.seeds[1] = new Vector4(Aisle, .85f, -4.8f, 3f); r.seeds[2] = new Vector4(Aisle, .85f, 2.47f, 3f); break;
            case 32:
                r.exit = new Vector4(5.4f, 0f, 7.74f, -3f); r.memoryAt = new Vector4(7.75f, 0f, 2.81f, -3f);
                r.seeds[0] = new Vector4(Aisle, .85f, -4.81f, 0f); r.seeds[1] = new Vector4(Aisle, .85f, -4.81f, -3f); r.seeds[2] = new Vector4(Aisle, .85f, 2.34f, -3f); break;
            case 33:
                r.exit = new Vector4(5.78f, 0f, 7.59f, 3f); r.memoryAt = new Vector4(.66f, 0f, 4.52f, 3f);
                r.seeds[0] = new Vector4(Aisle, .85f, -4.8f, 0f); r.seeds[1] = new Vector4(Aisle, .85f, -1.16f, 3f); r.seeds[2] = new Vector4(Aisle, .85f, 2.93f, 3f); break;
            }
            // The fourth argument is half the exit's W. exit.w = 3 gives 1.5 for realms 31 and 33,
            // and exit.w = -3 gives -1.5 for realms 30 and 32, where the landmark plan passes a
            // fixed 1.5.
            r.B(0f, -1.86f, 0f, r.exit.w * .5f, 10.4f, 1.86f, 10.35f, 5.62f, r.stone, true, "Foundation");
        }
        /// <summary>
        /// Writes only text. The switch has no default, so other indices keep their previous story,
        /// hint, memory and labels.
        /// </summary>
        public static void Describe(Realm r) {
            switch (r.index) {
            case 29:
                // The W, XW and ZW values in these hints and instructions are display text only.
                // Build never reads them, so changing a layout's w values means editing the
                // matching text by hand.
                r.story = "The aqueduct stopped at the cliff. Its builders found that the stones carried water the rest of the way at a different depth.";
                r.hint = "Carry the bronze plug across the aqueduct at W +4. Fit it, align the control, and recover the mason’s mark.";
                r.memory = "“They measured the slope with an ordinary level. The water told them which direction was down.”";
                Label(r, 0, "Lift the aqueduct plug", "Follow the paving and press F at the bronze plug.");
                Label(r, 1, "Carry the plug across W +4", "Press ] and walk right to W +4. Press B, cross the stone aqueduct and press F at the socket.");
                // Realm 29 writes four labels, so r.steps needs at least four entries for it.
                Label(r, 2, "Tune the receiving channel", "Walk forward and right. Press Shift + ] for XW +45°, then F.");
                Label(r, 3, "Find the mason’s mark", "Press B and continue to the right. The mark is collected as you approach it."); break;
            case 30:
                r.story = "At midday the pavilion casts a shadow with an extra edge. The keepers stored a small brass key in the part of the shade that never meets the sun.";
                r.hint = "Open the shade chamber. Find its key at W −3, then tune the noon control with ZW +45°.";
                r.memory = "“I marked the shadow’s edge at noon. It was still moving after the sun stopped.”";
                Label(r, 0, "Release the shadow screen", "Follow the pale stones and press F at the control.");
                Label(r, 1, "Find the key in the shadow", "Press ] and walk left to W −3. Press B and walk into the middle of the pavilion.");
                Label(r, 2, "Tune the noon control", "Continue forward and right. Press . for ZW +45°, then F."); break;
            case 31:
                r.story = "Seven sun discs mark seven versions of the court. For one minute at dusk, their faces all look toward the same door.";
                r.hint = "Leave your echo among the sun discs, answer at W +3, and open the court’s final gate.";
                r.memory = "“The discs were warm even after the light went out. On the seventh day we found the sun on the other side.”";
                Label(r, 0, "Leave an echo at the first sun", "Follow the path and press F by the first seal.");
                // The instruction assumes XW is already at +90° from an earlier step, so the text
                // relies on the order in which steps are played.
                Label(r, 1, "Answer from the other court", "Press ] and walk right to W +3. Press F with XW still at +90°.");
                Label(r, 2, "Unseal the sun court", "Press B. Walk along the tiles to the last control, then press F."); break;
            case 32:
                r.story = "The oasis was shaded by sheets of green glass. Its water still reflects trees that never grew on this side of the desert.";
                r.hint = "Set the first glass lens, align both axes at W −3, then tune the last lens before leaving.";
                r.memory = "“In the glass we could see the palms bending. When we stepped outside there was no wind.”";
                Label(r, 0, "Align the first glass lens", "Walk along the path. Press F with both axes reset.");
                Label(r, 1, "Answer from the other oasis", "Press ] and walk left to W −3. Press . for ZW +45°, then F.");
                Label(r, 2, "Tune the last pavilion lens", "Press B. Walk through the glass pavilion, press Shift + ] for XW +45°, then F."); break;
            case 33:
                r.story = "The great bronze engine counted the hours until a summer that never came. The solstice returns when the missing weight and its echo share a single turning.";
                r.hint = "Open the engine, carry its weight to the socket, and make the final two-axis turn at the far gate.";
                r.memory = "“We set it for the longest day. When the gears turned, there was still an hour of light on the other side.”";
                Label(r, 0, "Unseal the armillary engine", "Walk to the bronze control and press F.");
                Label(r, 1, "Lift the missing engine weight", "Press ] and walk right to W +3. Press B, walk to the weight, and press F.");
                Label(r, 2, "Return the weight to its socket", "Walk to the far control and press F to set the engine in balance.");
                Label(r, 3, "Leave an echo at the sun court", "Follow the tiles forward and right. Press F to leave your echo.");
                // Realm 33 writes step index 4, the highest used in this class, so its r.steps
                // must hold at least five entries.
                Label(r, 4, "Make the Solstice turning", "At the gate, press ], then . twice. Press F to restore the engine, then F again to depart."); break;
            }
        }
        /// <summary>
        /// Writes name and instruction of step i in place and changes nothing else on the step or
        /// the realm.
        /// </summary>
        static void Label(Realm r, int i, string title, string guide) { r.steps[i].name = title; r.steps[i].instruction = guide; }
    }
}
