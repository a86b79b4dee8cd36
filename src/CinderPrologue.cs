/*
 * Lays out and captions the special Cinder chambers, realm indices 85–92, replacing their geometry
 * and step text. Each plan's Build clears the realm's boxes, places the start, seeds, exit and
 * memory point for the index, and adds foundation or stair blocks through r.B. Describe writes the
 * story and memory text and renames the existing steps through Label, so r.steps must already hold
 * every step it labels. For each index, the number of seeds set in Build equals the number of
 * steps Describe labels.
 */
using UnityEngine;

namespace Peltarix
{
    // Cinder Crossing occupies 89–92; its entry slices occupy 85–88.
    internal static class CinderCrossingPlan
    {
        /// <summary>
        /// This X offset is a side lane, used by starts and seeds that do not sit on the centre
        /// line.
        /// </summary>
        const float Lane=-5.2f;
        /// <summary>
        /// Raises every seed 0.85 above its floor height plus y. Chronicle.Quests subtracts the
        /// same 0.85 when it turns seeds into step positions.
        /// </summary>
        static Vector4 Seed(float x,float z,float w,float y=0)=>new Vector4(x,.85f+y,z,w);
        public static void Build(Realm r)
        {
            r.boxes.Clear();
            // Only 89 and 92 start on the centre line, and in each case the start lines up with
            // the first seed's X.
            r.start=new Vector4(r.index==89||r.index==92?0:Lane,0,-8.35f,0);
            switch(r.index)
            {
                case 89: // Oldest causeway: three blocks.
                    // Only one seed is set here, and Describe labels only step 0. The exit and
                    // memory point lie in slice W = 4.
                    r.seeds[0]=Seed(0,-4.81f,0,0); r.exit=new Vector4(0,0,8.03f,4); r.memoryAt=new Vector4(6.57f,0,6.71f,4);
                    r.B(0,-1.83f,-6.2f,1.84f,7.1f,1.83f,4.23f,3.71f,r.stone,true,"Foundation");
                    r.B(0,-.27f,.28f,4f,1.31f,.27f,2.43f,1.41f,r.stone,true,"Cinder causeway");
                    r.B(.16f,-1.83f,6.48f,4,10.21f,1.83f,3.94f,1.47f,r.stone,true,"Foundation");
                    break;
                // Chambers 90 and 91 each set three seeds and get three labels, moving to W = −3
                // and W = +3 respectively.
                case 90: r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-1.36f,-3); r.seeds[2]=Seed(-1.3f,4.36f,-3); r.exit=new Vector4(5.45f,0,7.68f,-3); r.memoryAt=new Vector4(7.48f,0,4.09f,-3); break;
                case 91: r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,3); r.seeds[2]=Seed(Lane,2.46f,3); r.exit=new Vector4(5.49f,0,7.7f,3); r.memoryAt=new Vector4(7.53f,0,4.28f,3); break;
                case 92: // Furnace landing rises to a higher slab.
                    // The landing height 1.278 equals the top tread's rise, because the loop ends
                    // at k = 9 and 9 × 0.142 = 1.278. seeds[1], the exit and the memory point all
                    // sit on that level.
                    r.seeds[0]=Seed(0,-4.81f,0); r.seeds[1]=Seed(0,5.88f,3,1.278f); r.exit=new Vector4(0,1.278f,7.87f,3); r.memoryAt=new Vector4(5.01f,1.278f,7.71f,3);
                    r.B(0,-1.81f,-3.12f,1.5f,10.4f,1.81f,7.21f,5.59f,r.stone,true,"Foundation");
                    // Nine treads climb by t = k × 0.142 while stepping 0.52 forward in Z. For
                    // example, k = 1 gives 0.071 for both half-height arguments and a Z of 1.53.
                    for(int k=1;k<10;k++){float t=k*.142f;r.B(0,t*.5f,1.01f+k*.52f,3,1.36f,t*.5f,.261f,1.42f,r.stone,true,"Furnace tread");}
                    r.B(0,-.43f,8.28f,3,10.42f,1.708f,2.33f,1.44f,r.stone,true,"Foundation");
                    break;
            }
            // 89 and 92 build their own foundations above. Every other index gets one slab centred
            // at half the exit's W, for example −1.5 for chamber 90.
            if(r.index!=89&&r.index!=92)r.B(0,-1.82f,0,r.exit.w*.5f,10.42f,1.82f,10.35f,5.58f,r.stone,true,"Foundation");
        }
        public static void Describe(Realm r)
        {
            switch(r.index)
            {
                case 89: r.story="The oldest bridge carries fresh basalt blocks. In a later year the lava rose through its joints and swept the middle away."; r.memory="“I saw the bridge break, then took the road that led to yesterday.”"; Label(r,0,"Release the older causeway","Press F at the first seal. Hold C to W +4. Follow the bridge between the chains."); break;
                case 90: r.story="The reliquary was cast while the city burned. It still holds a little heat from a room that no longer stands."; r.memory="“The lid had gone cold. Through the other opening we could see the bronze glowing.”"; Label(r,0,"Release the reliquary clasp","Press F at the first clasp."); Label(r,1,"Find the other chest","Hold Z to W −3 and walk to the hidden reliquary."); Label(r,2,"Answer the last heat","Follow the flagstones forward and right. Press . and F."); break;
                case 91: r.story="The smiths struck their anvils in turns. When the forge fell silent, its last chord was still ringing across the other depth."; r.memory="“They called it the evening bell, even after the bells had melted.”"; Label(r,0,"Leave an echo at the first anvil","Follow the path and press F beside the first anvil."); Label(r,1,"Answer the other forge","Hold C to W +3. Press ] and F."); Label(r,2,"Release the far arch","Reset with B. Walk to the far control and press F."); break;
                case 92: r.story="The furnace steps were hammered out at dawn. The second flight belongs to the other side of the furnace wall."; r.memory="“At the landing, the smoke rose toward a room we could not see.”"; Label(r,0,"Set the stair’s first bearing","Follow the flags and press F with the axes reset."); Label(r,1,"Align the upper furnace lens","Hold C to W +3, climb the stairs, then press ], . and F at the upper lens."); break;
            }
            // This runs after the Label calls, so the hint shows the rewritten first instruction.
            // An index outside 89–92 keeps whatever step text was already there.
            r.hint=r.steps[0].instruction;
        }
        /// <summary>
        /// Replaces only step i's title and instruction, keeping its position, rite, angles and
        /// effect. i must be below r.steps.Count.
        /// </summary>
        static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
    }
    internal static class CinderEntryPlan
    {
        const float Lane=-5.2f;
        /// <summary>
        /// Unlike the crossing plan's Seed, this one has no extra rise, so every entry seed sits
        /// exactly 0.85 above its floor.
        /// </summary>
        static Vector4 Seed(float x,float z,float w)=>new Vector4(x,.85f,z,w);
        public static void Build(Realm r)
        {
            r.boxes.Clear();
            // Only 85 starts on the centre line; the other entry chambers start in the lane.
            r.start=new Vector4(r.index==85?0:Lane,0,-8.35f,0);
            switch(r.index)
            {
                // Two seeds are set here and for 88, and three for 86 and 87. Each exit and memory
                // point lies in the slice at W = ±3 that the later steps reach.
                case 85: r.seeds[0]=Seed(0,-4.81f,0); r.seeds[1]=Seed(0,-4.81f,3); r.exit=new Vector4(0,0,7.77f,3); r.memoryAt=new Vector4(6.62f,0,6.11f,3); break;
                case 86: r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-1.37f,-3); r.seeds[2]=Seed(-1.33f,4.33f,-3); r.exit=new Vector4(5.4f,0,7.7f,-3); r.memoryAt=new Vector4(7.42f,0,4.1f,-3); break;
                case 87: r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-1.39f,3); r.seeds[2]=Seed(Lane,4.31f,3); r.exit=new Vector4(5.48f,0,7.69f,3); r.memoryAt=new Vector4(7.59f,0,4.33f,3); break;
                case 88: r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,-3); r.exit=new Vector4(5.44f,0,7.67f,-3); r.memoryAt=new Vector4(8.21f,0,6.51f,-3); break;
            }
            // Entry chambers have no extra blocks. Every one gets a single foundation centred
            // at half the exit's W, for example W = -1.5 when the exit sits at -3.
            r.B(0,-1.84f,0,r.exit.w*.5f,10.42f,1.84f,10.36f,5.58f,r.stone,true,"Foundation");
        }
        public static void Describe(Realm r)
        {
            switch(r.index)
            {
                case 85: r.story="The processional road was swept every morning. After the mountain opened, the ash began falling onto the older road one slice away."; r.memory="“We wore our good coats for the procession. They came back the color of the mountain.”"; Label(r,0,"Find the mark beneath the ash","Follow the flags to discover the first processional mark."); Label(r,1,"Align the ash lens","Hold C to W +3, press Shift + ] and then F."); break;
                case 86: r.story="A lens chipped out of volcanic glass survived the first eruption. The obsidian keeps a picture of the day in which its metal frame was made."; r.memory="“We polished the glass and found fingerprints on the other side.”"; Label(r,0,"Open the bronze frame","Follow the flags and press F at the first seal."); Label(r,1,"Lift the missing lens fragment","Hold Z to W −3. Follow the path and press F."); Label(r,2,"Return the fragment to its frame","Continue forward and right, then press F at the frame."); break;
                case 87: r.story="The foundry closed before the last pour cooled. Its workers still hear a second ladle being lowered into the same pot."; r.memory="“One of the crucibles was cold. We could hear the bronze in it anyway.”"; Label(r,0,"Find the foundry mark","Follow the paving to discover the first mark."); Label(r,1,"Leave an echo beside the other crucible","Hold C to W +3. Walk to the second mark and press F."); Label(r,2,"Answer the other pour","Follow the lane, then press . twice and F."); break;
                case 88: r.story="The offering had to be carried while it was still hot. The bowl beside the gate holds the flame that reached the other fold."; r.memory="“The bowl was cold. Its reflection was warm enough to burn.”"; Label(r,0,"Lift the offered ember","Follow the flags and press F at the ember."); Label(r,1,"Carry it to the other bowl","Hold Z to W −3 and press F at the other marker. Follow the paving to the gate."); break;
            }
            // Copied after relabelling so it shows the new first instruction.
            r.hint=r.steps[0].instruction;
        }
        /// <summary>
        /// Same contract as the crossing plan's Label: step i must already exist.
        /// </summary>
        static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
    }
}
