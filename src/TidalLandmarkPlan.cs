/*
 * Fills in a Realm for indexes 76 to 84. Build sets the start point, the seed positions, the exit
 * and memoryAt as four-component positions whose w matches the W depths named in the step text,
 * then passes foundation sizes to B. Describe writes the story, the memory line and the named,
 * instructed steps for the same index. Both methods branch only on r.index and keep no state of
 * their own, so a realm gets both a layout and its text only when both switches list its index.
 * For any other index neither switch assigns anything, but Build still clears boxes, sets start
 * and makes the final B call, and Describe still copies steps[0]'s instruction into hint.
 */
using UnityEngine;

namespace Peltarix {
    internal static class TidalLandmarkPlan {
        /// <summary>
        /// Shared x of the side lane. Every case but 76 starts here and places most of its seeds
        /// here; 76 uses x 0 instead.
        /// </summary>
        const float Lane=-5.2f;
        /// <summary>
        /// Builds a seed at the fixed height .85 in y, so callers give only x, z and the w depth;
        /// for example Seed(Lane,-4.81f,3) is (-5.2, .85, -4.81, 3).
        /// </summary>
        static Vector4 Seed(float x,float z,float w)=> new Vector4(x,.85f,z,w);
        /// <summary>
        /// Every case puts seeds[0] at w 0 near z -4.81, so the first seed is always in the
        /// starting depth, while later seeds and the exit sit at w 3 or -3. Only the seed slots a
        /// case names are written; higher slots keep whatever the realm already held.
        /// </summary>
        public static void Build(Realm r){
            // Emptied before any case runs, so repeated Build calls on one realm do not carry
            // earlier contents of this list forward.
            r.boxes.Clear();
            // Only realm 76 starts on x 0, in line with its seeds and exit; all others start on
            // the lane at x -5.2. The start is always at z -8.35 in depth w 0, the same depth as
            // seeds[0].
            r.start=new Vector4(r.index==76?0:Lane,0,-8.35f,0);
            switch(r.index){
                case 76:
                    // Realm 76 puts its two seeds at the same x and z, one at w 0 and one at w 3,
                    // so the second is reached by a move in W alone.
                    r.seeds[0]=Seed(0,-4.81f,0); r.seeds[1]=Seed(0,-4.81f,3); r.exit=new Vector4(0,0,7.75f,3); r.memoryAt=new Vector4(6.59f,0,6.28f,3); break;
                case 77:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,-3); r.seeds[2]=Seed(Lane,2.47f,-3); r.exit=new Vector4(5.5f,0,7.68f,-3); r.memoryAt=new Vector4(8.29f,0,6.63f,-3); break;
                case 78:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-1.3f,3); r.seeds[2]=Seed(-1.19f,4.34f,3); r.exit=new Vector4(5.42f,0,7.64f,3); r.memoryAt=new Vector4(7.56f,0,4.09f,3); break;
                case 79:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-1.37f,-3); r.exit=new Vector4(5.48f,0,7.71f,-3); r.memoryAt=new Vector4(7.5f,0,4.91f,-3); break;
                case 80:
                    // Realms 80 and 84 give memoryAt the same z as the exit (5.52 and 5.42) and a
                    // smaller x. In every other case memoryAt lies beyond the exit in x.
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,3); r.seeds[2]=Seed(Lane,2.41f,3); r.memoryAt=new Vector4(-1.02f,0,5.52f,3); r.exit=new Vector4(5.53f,0,5.52f,3);
                    // Realm 80 passes its own foundation values: x offset .61, z -1.82, and a
                    // fourth argument of 1.5, which is exit.w*.5 for its exit at w 3. It then
                    // returns, so the shared call after the switch does not also run for it.
                    r.B(.61f,-1.82f,0,1.5f,8.11f,1.82f,10.37f,5.58f,r.stone,true,"Foundation"); return;
                case 81:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,-3); r.seeds[2]=Seed(Lane,2.42f,-3); r.exit=new Vector4(5.44f,0,7.65f,-3); r.memoryAt=new Vector4(7.28f,0,4.51f,-3); break;
                case 82:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-1.34f,3); r.seeds[2]=Seed(Lane,4.29f,3); r.exit=new Vector4(5.44f,0,7.71f,3); r.memoryAt=new Vector4(7.49f,0,4.4f,3); break;
                case 83:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,-3); r.seeds[2]=Seed(Lane,2.4f,-3); r.exit=new Vector4(5.45f,0,7.69f,-3); r.memoryAt=new Vector4(7.41f,0,4.46f,-3); break;
                case 84:
                    r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,3); r.seeds[2]=Seed(Lane,2.38f,3); r.memoryAt=new Vector4(-1.05f,0,5.42f,3); r.exit=new Vector4(5.6f,0,5.42f,3); break;
            }
            // Shared foundation call for every index that breaks out of the switch or matches no
            // case. Its fourth argument is half the exit depth, so exit.w 3 gives 1.5 and exit.w
            // -3 gives -1.5. For an unmatched index, exit.w is whatever the realm held before.
            r.B(0,-1.73f,0,r.exit.w*.5f,10.42f,1.73f,10.36f,5.58f,r.stone,true,"Foundation");
        }
        /// <summary>
        /// Case 84 labels five steps (0 to 4) and case 80 labels four, so steps must hold at least
        /// that many entries for those realms.
        /// </summary>
        public static void Describe(Realm r){
            switch(r.index){
                case 76:
                    r.story="The lighthouse used to guide ships toward the islands. When the sea folded, its beam began to guide people through the walls of their own houses.";
                    r.memory="“We were three streets inland. The keeper waved at us from the boat.”";
                    // Realm 76 labels only step 0. Any step a case does not label keeps its
                    // previous name and instruction.
                    Label(r,0,"Light the hidden lighthouse","Hold C to W +3 at the first marker. Press ], then . and F."); break;
                case 77:
                    r.story="The tide keeps rearranging the garden. Only the shell planter at the far mark has stood in the same place through every flood.";
                    r.memory="“We planted grass where the water had been. It grew in the other garden first.”";
                    Label(r,0,"Set the garden’s first tide","Follow the flags and press Shift + ] and F.");
                    Label(r,1,"Find the other tide","Reset. Hold Z to W −3. Press ], then . and F.");
                    Label(r,2,"Read the shell planter","Reset and follow the aisle. Press Shift + ] and F at the last lens."); break;
                case 78:
                    r.story="The sluice broke when the river was flowing out to sea. Its timber blade still hangs whole in the depth where the river was coming in.";
                    r.memory="“After the sluice broke, the water remembered which way to run.”";
                    Label(r,0,"Release the sluice catch","Follow the flagstones and press F at the winch mark.");
                    Label(r,1,"Recover the broken pin","Hold C to W +3, follow the path and press F at the pin.");
                    Label(r,2,"Return the pin to the runner","Continue forward and right. Press F at the far runner."); break;
                case 79:
                    r.story="Sea air filled the cloister’s galleries. The farthest column keeps the echo of a prayer that was spoken while the hall still stood under water.";
                    r.memory="“We listened by the window. It was the water that answered.”";
                    Label(r,0,"Find the cloister’s note","Follow the paving to discover the first note.");
                    Label(r,1,"Leave a voice in the other gallery","Hold Z to W −3. Walk through the colonnade and press F."); break;
                case 80:
                    r.story="The boats carried lanterns in memory of the missing islands. Follow the lights into the other regatta and bring the first flame home.";
                    r.memory="“The race was over. The last boat was still crossing the sky.”";
                    Label(r,0,"Lift the first regatta lantern","Follow the flags and press F.");
                    Label(r,1,"Set it on the other quay","Hold C to W +3 and press F.");
                    Label(r,2,"Release the far mooring","Walk to the far marker and press F.");
                    Label(r,3,"Find the boatkeeper’s note","Walk forward and then right along the quay."); break;
                case 81:
                    r.story="The reservoir was dug beneath the marble square. In the other slice its well rises out of the pavement and reflects the whole sky.";
                    r.memory="“The last bucket came up full of stars.”";
                    Label(r,0,"Lift the reservoir’s brass key","Follow the path and press F.");
                    Label(r,1,"Return the key to the other pump","Hold Z to W −3 and press F.");
                    Label(r,2,"Turn the reservoir lens","Continue along the paving. Press Shift + ] and F at the far marker."); break;
                case 82:
                    r.story="The organ has no bellows. Storm air trapped in its bronze pipes sounds a different chord in each depth.";
                    r.memory="“The wind had stopped. Inside the pipe, it was still singing.”";
                    Label(r,0,"Release the air chamber","Follow the paving and press F at the first stop.");
                    Label(r,1,"Find the other pipe bank","Hold C to W +3 and follow the flags to discover the bank.");
                    Label(r,2,"Answer the storm pipes","Walk to the far stop. Press . and F."); break;
                case 83:
                    r.story="The tide reached every floor except the balcony. The last guest left an echo there to watch the water recede.";
                    r.memory="“He kept his shoes dry and forgot that the whole street had gone under.”";
                    Label(r,0,"Leave a balcony echo","Follow the flags and press F.");
                    Label(r,1,"Answer above the other tide","Hold Z to W −3, then press ] and F.");
                    Label(r,2,"Open the dry passage","Reset and walk up the lane. Press F at the far control."); break;
                case 84:
                    r.story="The first ships came home after the fourth tide. Their council raised a compass to mark every direction the sea had found.";
                    r.memory="“We watched the sails return from a direction that was not on the map.”";
                    Label(r,0,"Set the harbour’s first bearing","Follow the flags and press F with both axes reset.");
                    Label(r,1,"Align the second harbour","Hold C to W +3. Press ], . and F.");
                    Label(r,2,"Return the sea compass","Reset and continue along the quay. Press Shift + ] and F.");
                    Label(r,3,"Leave a guardian on the quay","Reset, continue forward and right, then press F.");
                    Label(r,4,"Turn both axes at the departure gate","Press ], then . twice, then F. Reset and press F to depart."); break;
            }
            // Set after the switch so the hint is the first step's instruction just written. For
            // an index with no case, it is whatever steps[0] already held.
            r.hint=r.steps[0].instruction;
        }
        /// <summary>
        /// Writes both the title and the guide of step i, so i must be a valid position in steps.
        /// </summary>
        static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
    }
}
