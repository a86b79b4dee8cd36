/*
 * Fills a Realm with the layout and text for realm indices 106 through 118. Build empties the box
 * list, then sets the start, exit and memory points, the seeds and the geometry for the index, and
 * most realms finish with a shared foundation box; 106 and 109 return before it. Describe writes
 * the story, the memory quote and the step names and instructions, then copies the first step's
 * instruction into the hint. The two methods write separate Realm fields, so either may run first.
 */
using UnityEngine;

namespace Peltarix
{
    /// <summary>Layouts, seeds and instructions for the Mycel overgrowth realms.</summary>
    internal static class MycelLandmarkPlan
    {
        /// <summary>
        /// X of the start point and of every seed placed at the start column in realms other than
        /// 106, 109 and 110.
        /// </summary>
        private const float Lane = -5.2f;
        /// <summary>
        /// The slot must already exist in r.seeds.
        /// </summary>
        private static void Seed(Realm r, int slot, float x, float z, float w, float y = 0f)
        {
            // The stored y sits 0.85 above the given floor height, so a seed on floor 0 is at 0.85
            // and one on floor 1.233 is at 2.083.
            r.seeds[slot] = new Vector4(x, y + 0.85f, z, w);
        }

        public static void Build(Realm r)
        {
            // Without this, calling Build again on the same realm would add the new boxes to the
            // old ones.
            r.boxes.Clear();
            // These three realms start and exit on the centre line x = 0. The rest start at Lane
            // and exit at x = 5.42.
            bool isIntro = r.index == 106 || r.index == 109 || r.index == 110;
            float sx = isIntro ? 0f : Lane;
            r.start = new Vector4(sx, 0f, -8.35f, 0f);
            // Slot 0 is written for every index and always has w = 0. The other slots are only
            // written in the branches below.
            Seed(r, 0, sx, -4.81f, 0f);
            // Realm 106 gets 4. Realms 108, 109, 111, 113, 115 and 117 get −3. Every other index,
            // such as 107, 110 or 112, gets 3. The value becomes the fourth component of the exit,
            // the memory point and seeds 1 and 2, and is halved for the closing foundation.
            int w = r.index == 106 ? 4 : (r.index == 108 || r.index == 109 || r.index == 111 || r.index == 113 || r.index == 115 || r.index == 117 ? -3 : 3);
            r.exit = new Vector4(isIntro ? 0f : 5.42f, 0f, 7.72f, w);
            r.memoryAt = new Vector4(7.63f, 0f, 5.08f, w);

            // Realm 106 gets exactly these three boxes and returns before the shared foundation.
            // Its exit and memory point keep the defaults set above, and no seed beyond slot 0 is
            // written.
            if (r.index == 106)
            {
                r.B(0, -1.84f, -6.23f, 1.84f, 7.03f, 1.84f, 4.24f, 3.71f, r.stone, true, "Foundation");
                r.B(0f, -0.25f, 0.25f, 4.0f, 1.31f, 0.25f, 2.43f, 1.42f, r.stone, true, "Living crossing");
                r.B(0.17f, -1.84f, 6.43f, 4.0f, 10.2f, 1.84f, 3.96f, 1.47f, r.stone, true, "Foundation");
                return;
            }

            if (r.index == 107) { Seed(r, 1, sx, -4.81f, w); Seed(r, 2, sx, 2.42f, w); }
            if (r.index == 108) { Seed(r, 1, sx, -1.36f, w); Seed(r, 2, -1.3f, 4.34f, w); }
            // Realm 109 raises its upper seed, exit and memory point to y = 1.233, the height the
            // stair loop below climbs to.
            if (r.index == 109)
            {
                Seed(r, 1, 0f, 5.88f, w, 1.233f);
                r.exit = new Vector4(0f, 1.233f, 7.86f, w);
                r.memoryAt = new Vector4(5.01f, 1.233f, 7.71f, w);
                r.B(0f, -1.81f, -3.12f, -1.5f, 10.4f, 1.81f, 7.21f, 5.59f, r.stone, true, "Foundation");
                // Nine boxes, one per i from 1 to 9. At i = 1, p = 0.137, the second argument is
                // 0.0685 and z is 1.53. At i = 9, p = 1.233, the second argument is 0.6165 and z
                // is 5.69.
                for (int i = 1; i < 10; ++i)
                {
                    float p = i * 0.137f;
                    r.B(0f, p * 0.5f, 1.01f + i * 0.52f, w, 1.33f, p * 0.5f, 0.261f, 1.42f, r.stone, true, "Mycel tread");
                }

                // Realm 109 also returns before the shared foundation, so this box and the first
                // one are its only foundations.
                r.B(0f, -0.46f, 8.28f, w, 10.42f, 1.693f, 2.33f, 1.44f, r.stone, true, "Foundation");
                return;
            }

            if (r.index == 110) { Seed(r, 1, sx, -4.81f, w); }
            if (r.index == 111) { Seed(r, 1, sx, -4.81f, w); Seed(r, 2, -1.3f, 4.34f, w); }
            if (r.index == 112) { Seed(r, 1, sx, -1.36f, w); Seed(r, 2, sx, 4.3f, w); }
            if (r.index == 113) { Seed(r, 1, sx, -4.81f, w); }
            // Realms 114 and 118 move the memory point to x = −1.05 and the exit to z = 5.47,
            // replacing the defaults set above.
            if (r.index == 114)
            {
                Seed(r, 1, sx, -4.81f, w); Seed(r, 2, sx, 2.43f, w);
                r.memoryAt = new Vector4(-1.05f, 0f, 5.47f, w);
                r.exit = new Vector4(5.57f, 0f, 5.47f, w);
            }
            if (r.index == 115) { Seed(r, 1, sx, -1.36f, w); Seed(r, 2, -1.3f, 4.34f, w); }
            if (r.index == 116) { Seed(r, 1, sx, -1.36f, w); Seed(r, 2, sx, 4.3f, w); }
            if (r.index == 117) { Seed(r, 1, sx, -4.81f, w); Seed(r, 2, sx, 2.43f, w); }
            if (r.index == 118)
            {
                Seed(r, 1, sx, -4.81f, w); Seed(r, 2, sx, 2.43f, w);
                r.memoryAt = new Vector4(-1.05f, 0f, 5.47f, w);
                r.exit = new Vector4(5.57f, 0f, 5.47f, w);
            }

            // Reached by every index except 106 and 109, including indices outside 106 to 118,
            // which keep only slot 0 and the defaults. The w argument is half the realm's w: 1.5
            // when w is 3, −1.5 when w is −3.
            r.B(0, -1.84f, 0f, w * 0.5f, 10.43f, 1.84f, 10.35f, 5.58f, r.stone, true, "Foundation");
        }

        /// <summary>
        /// Each branch labels steps from index 0 upward, so r.steps must hold at least as many
        /// entries as the branch uses, five for 118. An index outside 106 to 118 changes nothing
        /// except the hint.
        /// </summary>
        public static void Describe(Realm r)
        {
            if (r.index == 106)
            {
                r.story = "The roots stop at the ravine in this depth. The growth rings continue into a bridge you can reach only by stepping along W.";
                r.memory = "“Every time it rained, the bridge changed sides.”";
                Label(r, 0, "Release the living crossing", "Press F at the near root. Hold C to W +4 and cross between the roots.");
            }
            else if (r.index == 107)
            {
                r.story = "One dream was small enough to keep in a jar. It keeps opening like a seed in the fold where someone remembers it.";
                r.memory = "“The jar was shut. There was a breeze inside.”";
                Label(r, 0, "Turn the dream jar", "At the first mark, press ], Shift + ] and F.");
                Label(r, 1, "Find the hidden dream", "Reset B, hold C to W +3, then press ], . and F.");
                Label(r, 2, "Set the jar’s final lens", "Reset, walk ahead, and press Shift + ] and F.");
            }
            else if (r.index == 108)
            {
                r.story = "The choir is made of hollow stems. In the other clearing a new voice needs its own flute.";
                r.memory = "“The quietest flute could be heard from farther away.”";
                Label(r, 0, "Release the flute roots", "Follow the path and press F beside the near mark.");
                Label(r, 1, "Lift the missing flute", "Hold Z to W −3, walk ahead and press F.");
                Label(r, 2, "Return the flute to the choir", "Continue ahead and right, then press F at the far stand.");
            }
            else if (r.index == 109)
            {
                r.story = "The mushrooms pushed the lower stair out of the earth. The upper steps grew out of a deeper layer that still holds an echo.";
                r.memory = "“A new step grew in the time it took us to turn around.”";
                Label(r, 0, "Discover the first growth mark", "Follow the paving to the mark below the stair.");
                Label(r, 1, "Leave an echo on the upper landing", "Hold Z to W −3, climb the stairs and press F at the upper mark.");
            }
            else if (r.index == 110)
            {
                r.story = "The prison grew around an empty space. One face of its door is still hidden in the depth in which the trees let go.";
                r.memory = "“The door opened inward, toward the forest.”";
                Label(r, 0, "Turn the heartwood lock", "Hold C to W +3. Press ], then . and F to turn the lock.");
            }
            else if (r.index == 111)
            {
                r.story = "The moth has slept under the same cap for a hundred nights. In the other depth its wings are already open.";
                r.memory = "“We went past on tiptoe. It woke in the next clearing.”";
                Label(r, 0, "Lift a scale from the sleeping moth", "Follow the trail and press F at the first mark.");
                Label(r, 1, "Carry the scale across the dream", "Hold Z to W −3 and press F at the other mark.");
                Label(r, 2, "Turn the wing lens", "Follow the path ahead and right, then press ], Shift + ] and F.");
            }
            else if (r.index == 112)
            {
                r.story = "Blue roots wrap around the passages they remember. Only the deepest root remembers where the passages led.";
                r.memory = "“There was a root where the passage had been. It still pointed home.”";
                Label(r, 0, "Open the root passage", "Follow the flags and press F at the first root.");
                Label(r, 1, "Find the deeper blue root", "Hold C to W +3 and walk ahead to discover the root.");
                Label(r, 2, "Answer the deep root", "Continue forward, then press . and F.");
            }
            else if (r.index == 113)
            {
                r.story = "The caps light one another in sequence. A single pulse travels between two clearings and never quite repeats.";
                r.memory = "“Each cap looked dark until the one beside it lit.”";
                Label(r, 0, "Leave a pulse in the grove", "Follow the trail and press F by the first cap.");
                Label(r, 1, "Answer the pulse in the other grove", "Hold Z to W −3 and press ] and F.");
            }
            else if (r.index == 114)
            {
                r.story = "The basin remembers each storm as one suspended drop. The last rain stays in the other clearing.";
                r.memory = "“One drop held a whole night of rain.”";
                Label(r, 0, "Tune the first drop", "Follow the trail and press ] and F.");
                Label(r, 1, "Find the other storm", "Reset, hold C to W +3, then press ], . and F.");
                Label(r, 2, "Set the basin lens", "Reset, continue ahead, then press Shift + ] and F.");
                Label(r, 3, "Discover the last rainfall", "Reset and follow the trail ahead and right.");
            }
            else if (r.index == 115)
            {
                r.story = "The two dreamers grew in separate shells. One remembers a morning that the other has yet to see.";
                r.memory = "“They woke at the same time, a day apart.”";
                Label(r, 0, "Open the dreamer’s shell", "Follow the flags and press F at the near shell.");
                Label(r, 1, "Lift the sleeping light", "Hold Z to W −3, walk ahead and press F.");
                Label(r, 2, "Return the light to its twin", "Continue ahead and right, then press F at the far cradle.");
            }
            else if (r.index == 116)
            {
                r.story = "The crystals grew along a crack that changes direction as the view turns. Follow the notes instead of the light.";
                r.memory = "“We heard the crystal before we saw it.”";
                Label(r, 0, "Discover the amethyst vein", "Follow the path to the first vein mark.");
                Label(r, 1, "Leave a voice in the deep vein", "Hold C to W +3, walk ahead and press F.");
                Label(r, 2, "Answer the last crystal", "Continue ahead, then press . twice and F.");
            }
            else if (r.index == 117)
            {
                r.story = "The final firefly waited under a bent root. Elowen follows its light into the clearing that still knows how to dawn.";
                r.memory = "“The sun had not come up. We found the clearing by a smaller light.”";
                Label(r, 0, "Lift the firefly’s light", "Follow the path and press F at the first mark.");
                Label(r, 1, "Return the light to the other clearing", "Hold Z to W −3 and press F.");
                Label(r, 2, "Open the firefly gate", "Continue ahead and press F at the final control.");
            }
            else if (r.index == 118)
            {
                r.story = "At the heart of the sanctuary, roots from all the clearings meet in one crown. The sound finds its way out through both axes.";
                r.memory = "“The trees sang in a key the sky had forgotten.”";
                Label(r, 0, "Lift the sanctuary seed", "Follow the trail and press F at the first mark.");
                Label(r, 1, "Plant it in the other sanctuary", "Hold C to W +3 and press F.");
                Label(r, 2, "Turn the sanctuary lens", "Continue ahead, then press ] and F.");
                Label(r, 3, "Leave a guardian at the heart", "Reset B, walk forward and right, then press F.");
                Label(r, 4, "Complete the sanctuary turning", "Press ], then . twice and F. Reset and press F to leave.");
            }
            // Runs for every index, so an index without a branch gets whatever instruction
            // steps[0] already held.
            r.hint = r.steps[0].instruction;
        }

        /// <summary>
        /// Writes the name and instruction of an existing step in place. An index past the end of
        /// r.steps fails the access instead of growing it.
        /// </summary>
        private static void Label(Realm r, int index, string name, string instruction)
        {
            r.steps[index].name = name;
            r.steps[index].instruction = instruction;
        }
    }
}
