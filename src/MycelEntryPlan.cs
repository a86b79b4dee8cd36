/*
 * Lays out and writes the text for rooms 102 to 105, switching on the room index. Build clears the
 * boxes, sets the start, seed markers, exit and memory point, then adds one foundation box.
 * Describe fills the story, the memory line and the step titles, then copies the first step's
 * instruction into the hint. Neither method reads what the other writes, so they can run in either
 * order; for other indices, Build only clears the boxes, sets the start and adds the foundation,
 * and Describe only copies the hint.
 */
using UnityEngine;

namespace Peltarix
{
    internal static class MycelEntryPlan
    {
        /// <summary>
        /// Shared x of the side lane, used by every room except 102, whose start and seeds sit at x
        /// = 0.
        /// </summary>
        private const float Lane = -5.2f;
        /// <summary>
        /// Seeds keep a fixed height of 0.85 and carry w in the fourth component, so Seed(Lane,
        /// -4.81f, 3) is (-5.2, 0.85, -4.81, 3).
        /// </summary>
        private static Vector4 Seed(float x, float z, float w) { return new Vector4(x, 0.85f, z, w); }

        public static void Build(Realm r)
        {
            r.boxes.Clear();
            // Start z is -8.35 in every room; only x depends on the index.
            r.start = new Vector4(r.index == 102 ? 0 : Lane, 0, -8.35f, 0);
            switch (r.index)
            {
                // Only the listed seed slots are written; any higher slot keeps what it held
                // before.
                case 102:
                    r.seeds[0] = Seed(0, -4.81f, 0);
                    r.seeds[1] = Seed(0, -4.81f, 3);
                    r.exit = new Vector4(0, 0, 7.75f, 3);
                    r.memoryAt = new Vector4(6.47f, 0, 6.49f, 3);
                    break;
                case 103:
                    r.seeds[0] = Seed(Lane, -4.81f, 0);
                    r.seeds[1] = Seed(Lane, -4.81f, -3);
                    r.seeds[2] = Seed(Lane, 2.49f, -3);
                    r.exit = new Vector4(5.44f, 0, 7.69f, -3);
                    r.memoryAt = new Vector4(7.53f, 0, 4.35f, -3);
                    break;
                case 104:
                    r.seeds[0] = Seed(Lane, -4.81f, 0);
                    r.seeds[1] = Seed(Lane, -4.81f, 3);
                    r.seeds[2] = Seed(-1.33f, 4.35f, 3);
                    r.exit = new Vector4(5.45f, 0, 7.71f, 3);
                    r.memoryAt = new Vector4(7.51f, 0, 4.37f, 3);
                    break;
                case 105:
                    r.seeds[0] = Seed(Lane, -4.81f, 0);
                    r.seeds[1] = Seed(Lane, -1.34f, -3);
                    r.exit = new Vector4(5.42f, 0, 7.68f, -3);
                    r.memoryAt = new Vector4(7.57f, 0, 4.49f, -3);
                    break;
            }
            // The fourth argument is half the exit's w, for example 1.5 in room 102 and -1.5 in
            // room 103; for an index outside the switch, the exit left from an earlier build is
            // used.
            r.B(0, -1.84f, 0, r.exit.w * .5f, 10.43f, 1.84f, 10.36f, 5.58f, r.stone, true, "Foundation");
        }

        /// <summary>
        /// Steps are written by slot, so rooms 103 and 104 need at least three step entries.
        /// </summary>
        public static void Describe(Realm r)
        {
            switch (r.index)
            {
                case 102:
                    r.story = "The first voice grew out of a root under the trail. Turn toward the root’s other face and it will sound like someone who used to know the way.";
                    r.memory = "“The first voice said my name the way my mother did.”";
                    Label(r,0,"Find the first whisper","Follow the glowing roots to the first mark.");
                    Label(r,1,"Answer the root’s other voice","Hold C to W +3, then press ] and F at the root.");
                    break;
                case 103:
                    r.story = "The cathedral had no roof before the spores settled. Its columns still grow in two directions and touch above the far aisle.";
                    r.memory = "“We went in to get out of the rain. There was still a little rain under the caps.”";
                    Label(r,0,"Lift a cathedral spore","Follow the path and press F by the spore.");
                    Label(r,1,"Plant it in the other nave","Hold Z to W −3 and press F beside the other mark.");
                    Label(r,2,"Open the far cathedral gate","Continue along the nave and press F at the far seal.");
                    break;
                case 104:
                    r.story = "The exposed root can recall everything that has passed over it. Its rings include a walk Elowen has not taken yet.";
                    r.memory = "“The youngest ring had my footprint in it.”";
                    Label(r,0,"Lift the remembered seed","Follow the path and press F at the first root mark.");
                    Label(r,1,"Return it to the other root","Hold C to W +3. Press F at the second marker.");
                    Label(r,2,"Wake the root lens","Continue forward and right. Press F with both axes reset.");
                    break;
                case 105:
                    r.story = "The chimes were grown, one bell to a stem. The first ring is the same in every depth. The second belongs to the other clearing.";
                    r.memory = "“I thought the bell was calling us. It was calling the ground.”";
                    Label(r,0,"Release the chime frame","Follow the flags and press F at the near catch.");
                    Label(r,1,"Find the other clearing","Hold Z to W −3. Follow the lane to find the hidden chime.");
                    break;
            }
            // Runs for every index, so the hint is always the first step's instruction, even when
            // the switch matched no case.
            r.hint = r.steps[0].instruction;
        }
        private static void Label(Realm r, int i, string title, string guide)
        {
            r.steps[i].name = title; r.steps[i].instruction = guide;
        }
    }
}
