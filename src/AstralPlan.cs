/*
 * Lays out and labels one chamber of a Realm from its chamber number. Build picks the lane x and a
 * coupled value from the number, writes start, exit, memory point and the seeds, then adds
 * foundation boxes through the realm's B method. Describe fills the story, the quoted memory and
 * the step texts for the same number, then copies step 0's instruction into the hint. Both switch
 * on r.chamber, so a chamber is complete only when both handle it. For numbers outside 0 to 16,
 * Build gives only seed 0 and the shared foundation, and Describe changes nothing but the hint.
 */
using UnityEngine;

namespace Peltarix
{
    internal static class AstralPlan
    {
        /// <summary>
        /// Start and seed x for the chambers that are not centred; their exits sit across at x 5.45
        /// instead.
        /// </summary>
        const float Lane = -5.2f;

        /// <summary>
        /// Writes one seed as x, height, z and w, raising the height by .85, so a default y gives
        /// .85 and y 1.179 gives 2.029. The slot must exist in r.seeds, and any earlier seed there
        /// is overwritten.
        /// </summary>
        static void Seed(Realm r, int slot, float x, float z, float w, float y = 0)
        { r.seeds[slot] = new Vector4(x, y + .85f, z, w); }

        public static void Build(Realm r)
        {
            var c = r.chamber;
            // Six chambers (0, 2, 4, 7, 8 and 10) put start and seeds on the centre line at x 0;
            // every other number uses Lane at -5.2.
            var centred = c == 0 || c == 2 || c == 4 || c == 7 || c == 8 || c == 10;
            var x = centred ? 0 : Lane;
            // coupled is 4 for chamber 4, -3 for chambers 1, 3, 6, 9, 11, 13 and 15, and 3 for any
            // other number. Chamber 3 therefore gets -3 and chamber 5 gets 3. Each chamber's W +3,
            // W −3 or W +4 in Describe's instructions matches this value, so changing one needs
            // the other.
            var coupled = c == 4 ? 4 : (c == 1 || c == 3 || c == 6 || c == 9 || c == 11 || c == 13 || c == 15) ? -3 : 3;
            // The boxes are cleared before any B call. start always has w 0, while exit and
            // memoryAt carry coupled.
            r.boxes.Clear(); r.start = new Vector4(x, 0, -8.35f, 0);
            // Example: chamber 3 is not centred and has coupled -3, so its exit is (5.45, 0, 7.73,
            // -3); chamber 2 gets (0, 0, 7.73, 3).
            r.exit = new Vector4(centred ? 0 : 5.45f, 0, 7.73f, coupled);
            r.memoryAt = new Vector4(7.69f, 0, 5.36f, coupled);
            // Seed 0 is set here for every chamber, on the lane at z -4.81 with w 0; the cases
            // only add seeds 1 and 2 or move memoryAt and exit.
            Seed(r, 0, x, -4.81f, 0);
            switch (c)
            {
                // Chamber 0 places seed 1 exactly on seed 0, differing only in w (3 instead of 0).
                case 0: Seed(r, 1, 0, -4.81f, coupled); r.memoryAt = new Vector4(4.64f, 0, 4.91f, coupled); break;
                case 1: Seed(r, 1, x, -1.39f, coupled); Seed(r, 2, x, 4.31f, coupled); break;
                case 2: Seed(r, 1, 0, -1.39f, coupled); Seed(r, 2, 0, 2.43f, coupled); break;
                case 3: Seed(r, 1, x, -4.81f, coupled); break;
                // Chamber 4 keeps only seed 0, a memory point with w 4, and its own three boxes;
                // it returns early, so the shared foundation at the end of Build is not added.
                case 4:
                    r.memoryAt = new Vector4(4.63f, 0, 7.48f, 4);
                    r.B(0,-1.6f,-6.19f,1.84f,7.09f,1.6f,4.25f,3.71f,r.stone,true,"Foundation");
                    r.B(0,-.29f,.41f,4,1.26f,.29f,2.38f,1.42f,r.stone,true,"Autumn span");
                    r.B(.08f,-1.6f,6.45f,4,8.23f,1.6f,3.91f,1.45f,r.stone,true,"Foundation"); return;
                case 5: Seed(r, 1, x, -1.39f, coupled); Seed(r, 2, x, 4.31f, coupled); break;
                case 6: Seed(r, 1, x, -4.81f, coupled); Seed(r, 2, -1.31f, 4.34f, coupled); break;
                // Chamber 7 raises seed 1, exit and memoryAt to 1.179, the height of the top tread
                // built below, and also returns before the shared foundation.
                case 7:
                    Seed(r, 1, 0, 5.88f, coupled, 1.1790f);
                    r.exit = new Vector4(0, 1.1790f, 7.86f, coupled);
                    r.memoryAt = new Vector4(5.01f, 1.1790f, 7.71f, coupled);
                    r.B(0,-1.81f,-3.12f,1.5f,10.4f,1.81f,7.21f,5.59f,r.stone,true,"Foundation");
                    // Nine treads, i from 1 to 9, each .131 higher and .52 further along z. The
                    // last has h = 9 × .131 = 1.179 at z 1.01 + 9 × .52 = 5.69, just short of seed
                    // 1 at z 5.88.
                    for (int i = 1; i < 10; i++) { float h = i * .131f; r.B(0,h*.5f,1.01f+i*.52f,coupled,1.335f,h*.5f,.262f,1.42f,r.stone,true,"Astral tread"); }
                    r.B(0,-.46f,8.28f,coupled,10.42f,1.639f,2.33f,1.44f,r.stone,true,"Foundation");
                    return;
                case 8: Seed(r, 1, 0, -4.81f, coupled); r.memoryAt = new Vector4(4.82f, 0, 6.12f, coupled); break;
                case 9: Seed(r, 1, x, -4.81f, coupled); Seed(r, 2, x, 2.43f, coupled); break;
                case 10: Seed(r, 1, 0, -1.39f, coupled); Seed(r, 2, 0, 4.31f, coupled); r.memoryAt = new Vector4(4.73f, 0, 5.11f, coupled); break;
                case 11: Seed(r, 1, x, -1.39f, coupled); break;
                // Chambers 12 and 16 move both points to z 5.47: the memory point to x -1.05 on
                // the left and the exit to x 5.57.
                case 12: Seed(r, 1, x, -1.39f, coupled); Seed(r, 2, x, 4.31f, coupled); r.memoryAt = new Vector4(-1.05f, 0, 5.47f, coupled); r.exit = new Vector4(5.57f, 0, 5.47f, coupled); break;
                // These two chambers share seeds, but their coupled values differ: -3 for 13 and 3
                // for 14.
                case 13: case 14: Seed(r, 1, x, -4.81f, coupled); Seed(r, 2, -1.31f, 4.34f, coupled); break;
                case 15: Seed(r, 1, x, -1.39f, coupled); Seed(r, 2, x, 4.31f, coupled); break;
                case 16: Seed(r, 1, x, -4.81f, coupled); Seed(r, 2, x, 2.43f, coupled); r.memoryAt = new Vector4(-1.05f, 0, 5.47f, coupled); r.exit = new Vector4(5.57f, 0, 5.47f, coupled); break;
            }
            // Shared foundation for every chamber that did not return. Its fourth argument is
            // coupled halved: 1.5 for coupled 3, -1.5 for -3.
            r.B(0,-1.84f,0,coupled*.5f,10.43f,1.84f,10.35f,5.58f,r.stone,true,"Foundation");
        }

        public static void Describe(Realm r)
        {
            // Story wraps the memory in curly quotes itself, so the memory argument should carry
            // none.
            void Story(string story, string memory) { r.story = story; r.memory = "“" + memory + "”"; }
            // Label overwrites an existing step; every index used below, up to 4 for chamber 16,
            // must already exist in r.steps.
            void Label(int index, string title, string instruction) { r.steps[index].name = title; r.steps[index].instruction = instruction; }
            // Chambers set from one label (chambers 4 and 8) to five (chamber 16); steps past the
            // last label keep their earlier text.
            switch (r.chamber)
            {
                case 0: Story("Four kinds of leaves fell here on the same morning. Each tree is following the weather in its own fold.", "We left in winter. Our footsteps passed under a tree in flower.");
                    Label(0, "Find the season mark", "Follow the path to the emblem beneath the trees."); Label(1, "Align the four leaves", "Hold C to W +3. Press ], Shift + ] and F."); break;
                case 1: Story("The lens shows two stars of different ages at the same distance.", "The older light had been on its way since before the lens was cut.");
                    Label(0, "Release the alabaster frame", "Follow the path and press F beside the pale lens."); Label(1, "Find the light beyond the lens", "Hold Z to W −3 and walk to the next mark."); Label(2, "Bring the stars into alignment", "Continue along the path, then press . and F."); break;
                case 2: Story("In one fold these branches are bare. An echo from the other fold is still waiting for them to bloom.", "A leaf fell onto the open page before the tree had put out its buds.");
                    Label(0, "Leave an echo among the buds", "Follow the path and press F."); Label(1, "Answer the first bloom", "Hold C to W +3, follow the path and press ] and F."); Label(2, "Open the way through spring", "Reset B. Follow the path and press F at the final mark."); break;
                case 3: Story("At noon the sundial shows a second shadow. It belongs to the sun on the other side of the meridian.", "There was a second noon between the first two strokes of the bell.");
                    Label(0, "Set the noon bearing", "At the first mark, press ] and F."); Label(1, "Turn both summer axes", "Reset B. Hold Z to W −3. Press ], . and F."); break;
                case 4: Story("The empty abutments here are cold. The bridge a short way along W still has warm stone and copper leaves.", "The leaves fell. A few of them stopped halfway across.");
                    Label(0, "Release the autumn span", "Press F at the near mark, hold C to W +4, and cross the bridge."); break;
                case 5: Story("The winter star shines through every season. Here you can see the frame that keeps it in place.", "The snow fell across the star and came through warm.");
                    Label(0, "Discover the winter star", "Follow the path to the first mark."); Label(1, "Leave an echo under the star", "Hold C to W +3 and walk ahead. Press F."); Label(2, "Set the winter bearing", "Continue ahead and press . twice, then F."); break;
                case 6: Story("The choir was built with a pair of pipes for each season. One came back with the pitch of a fifth season.", "The choir kept singing after its last player had left.");
                    Label(0, "Lift the choir reed", "Follow the path and press F beside the first pipes."); Label(1, "Return the reed across W", "Hold Z to W −3 and press F at the next mark."); Label(2, "Open the choir's far gate", "Follow the path forward and right, then press F."); break;
                case 7: Story("The upper part of the stair looks down on an older sky. The brass rail is still warm where it enters that fold.", "At the top of the stair, we could see stars below our feet.");
                    Label(0, "Lift the stair's compass", "Follow the path and press F at the foot of the stair."); Label(1, "Carry it to the landing", "Hold C to W +3, climb the stair and press F at the upper marker."); break;
                case 8: Story("The roofless cloister shelters an entire view of the sky. Its instrument is fixed to an orientation instead of a wall.", "We stepped outside and heard the sound of a door close inside the sky.");
                    Label(0, "Find the cloister's hidden bearing", "Hold C to W +3. Press ], . and F to align the instrument."); break;
                case 9: Story("The old observatory cut the moon from alabaster. One of its rings moves when someone on the other side of the court looks up.", "We closed the shutters and the moon stayed visible in the window.");
                    Label(0, "Leave an echo beside the moon", "Follow the path and press F."); Label(1, "Answer across the moon's rings", "Hold Z to W −3. Press ] and F."); Label(2, "Open the moon gallery", "Reset B, follow the path and press F."); break;
                case 10: Story("A surveyed line runs across the gallery. At its far end two mountain ranges settle onto the same horizon.", "The line continued into the view long after the brass ended.");
                    Label(0, "Set the near sightline", "Follow the path. Press Shift + ] and F."); Label(1, "Join the two horizons", "Reset B, hold C to W +3, then follow the path. Press ], . and F."); Label(2, "Level the far sightline", "Reset B. Follow the path and press Shift + ] and F."); break;
                case 11: Story("Each ring measures a different kind of year. They drift apart by the width of a month whenever the sky changes.", "There was a spare month in which nothing ripened.");
                    Label(0, "Release the calendar rings", "Follow the path and press F."); Label(1, "Lift the missing month", "Hold Z to W −3, walk ahead and press F."); break;
                case 12: Story("The cistern catches the rain one fold before it falls. A whole storm is suspended over a still bowl.", "One drop struck the bowl in the morning. The ground heard it after dark.");
                    Label(0, "Discover the first drop", "Follow the paving toward the cistern."); Label(1, "Leave an echo under the cloud", "Hold C to W +3, continue ahead and press F."); Label(2, "Call the rain into this fold", "Continue up the trail, then press . twice and F."); Label(3, "Recover the rain keeper's note", "Reset B. Walk ahead and turn right toward the cistern's far mark."); break;
                case 13: Story("Both instruments show the same stars. The copper diagram was drawn in summer and the blue one in winter.", "The twins kept pointing at the same light until we understood they were drawing from different sides.");
                    Label(0, "Lift the summer point", "Follow the path and press F."); Label(1, "Carry it to the winter chart", "Hold Z to W −3 and press F at the other mark."); Label(2, "Join the two charts", "Walk ahead and right, then press F at the far mark."); break;
                case 14: Story("The gilded figure loops around a bend the eye can only follow for half a turn.", "The goldsmith tied the ends together before she had found either of them.");
                    Label(0, "Lift the free strand", "Follow the path and press F."); Label(1, "Join it to the other loop", "Hold C to W +3 and press F."); Label(2, "Turn the joined figure", "Walk ahead and right. Press Shift + ] and F."); break;
                case 15: Story("The last gear has teeth cut by each of the four seasons. Its missing tooth marks the way back into the world.", "The gear stopped and we heard all the earlier chambers at once.");
                    Label(0, "Release the seasonal gear", "Follow the path and press F."); Label(1, "Find the missing tooth", "Hold Z to W −3 and walk to the next mark."); Label(2, "Set the last bearing", "Continue along the path, then press . and F."); break;
                case 16: Story("The concord holds four skies around one world. Each earlier chamber left a small mark on its surface.", "We took the long way home. All the places we had passed were still turning.");
                    Label(0, "Leave an echo for the four skies", "Follow the path and press F."); Label(1, "Answer the concord's echo", "Hold C to W +3. Press ] and F."); Label(2, "Unseal the return", "Reset B. Follow the path and press F."); Label(3, "Leave a guardian at the world", "Walk ahead and right, then press F at the next mark."); Label(4, "Align the whole world", "Continue to the gate. Press ], . twice and F. Reset B before leaving."); break;
            }
            // The hint is read after the labels are written, so for numbers outside 0 to 16 it
            // repeats whatever step 0 already held.
            r.hint = r.steps[0].instruction;
        }
    }
}
