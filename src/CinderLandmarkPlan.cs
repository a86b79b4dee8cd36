/*
 * Fills in a Realm's layout and text for indices 93 through 101. Build places the start, the
 * seeds, the exit and the memory point, then makes one r.B call. Describe writes the story, the
 * memory line and the step labels. Both branch on r.index and leave any field their switch does
 * not reach as it was, so an index outside 93–101 keeps its earlier seeds, exit, story and labels.
 * Neither method reads what the other writes, so they may run in either order.
 */
using UnityEngine;

namespace Peltarix {
internal static class CinderLandmarkPlan {
    /// <summary>
    /// Shared x for the starting lane. Every index but 93 puts its start and most of its seeds on
    /// it.
    /// </summary>
    const float Lane=-5.2f;
    /// <summary>
    /// All seeds share height 0.85. The caller gives x, z and the w depth.
    /// </summary>
    static Vector4 Seed(float x,float z,float w){return new Vector4(x,0.85f,z,w);}
    public static void Build(Realm r){
        // Boxes are cleared first so that building the same realm again does not pile up copies of
        // the box added at the end.
        r.boxes.Clear();
        // The start always sits at z −8.35 and w 0. Only index 93 begins at x 0 instead of on the
        // lane.
        r.start=new Vector4(r.index==93?0:Lane,0,-8.35f,0);
        // In every case seeds[0] sits at z −4.81 and w 0, while the later seeds, the exit and
        // memoryAt share one w of +3 or −3. Indices 93 and 96 write only two seeds and leave later
        // entries untouched.
        switch(r.index){
        case 93: r.seeds[0]=Seed(0,-4.81f,0);r.seeds[1]=Seed(0,-4.81f,3);r.exit=new Vector4(0,0,7.73f,3);r.memoryAt=new Vector4(6.56f,0,6.28f,3);break;
        case 94: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.39f,-3);r.seeds[2]=Seed(Lane,4.26f,-3);r.exit=new Vector4(5.43f,0,7.66f,-3);r.memoryAt=new Vector4(8.23f,0,6.42f,-3);break;
        case 95: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-4.81f,3);r.seeds[2]=Seed(Lane,2.43f,3);r.exit=new Vector4(5.47f,0,7.69f,3);r.memoryAt=new Vector4(7.57f,0,4.31f,3);break;
        case 96: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.38f,-3);r.exit=new Vector4(5.44f,0,7.66f,-3);r.memoryAt=new Vector4(7.49f,0,4.86f,-3);break;
        case 97: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.36f,3);r.seeds[2]=Seed(Lane,2.46f,3);r.memoryAt=new Vector4(-1.09f,0,5.53f,3);r.exit=new Vector4(5.55f,0,5.53f,3);break;
        case 98: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-4.81f,-3);r.seeds[2]=Seed(Lane,2.43f,-3);r.exit=new Vector4(5.46f,0,7.69f,-3);r.memoryAt=new Vector4(7.47f,0,4.38f,-3);break;
        case 99: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-4.81f,3);r.seeds[2]=Seed(-1.28f,4.35f,3);r.exit=new Vector4(5.44f,0,7.69f,3);r.memoryAt=new Vector4(7.48f,0,4.41f,3);break;
        case 100:r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.35f,-3);r.seeds[2]=Seed(Lane,2.48f,-3);r.exit=new Vector4(5.47f,0,7.72f,-3);r.memoryAt=new Vector4(7.49f,0,4.37f,-3);break;
        case 101:r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.34f,3);r.seeds[2]=Seed(Lane,2.48f,3);r.memoryAt=new Vector4(-1.07f,0,5.49f,3);r.exit=new Vector4(5.57f,0,5.49f,3);break;}
        // This call must follow the switch because it reads exit.w. Its fourth argument is half of
        // that value, so an exit at w 3 gives 1.5 and one at w −3 gives −1.5, midway between the
        // start's w of 0 and the exit's.
        r.B(0,-1.84f,0,r.exit.w*.5f,10.43f,1.84f,10.35f,5.58f,r.stone,true,"Foundation");
    }
    /// <summary>
    /// Each Label writes into an existing steps entry, so r.steps must already hold enough of them:
    /// index 101 fills five, 97 four, 96 two and 93 one.
    /// </summary>
    public static void Describe(Realm r){
        switch(r.index){
        // Guide texts pair C with W +3 and Z with W −3, matching the sign of the exit's w that
        // Build sets for the same index.
        case 93:r.story="On the day of the eclipse, they carved the shadow that stayed on the ground after the sun came back.";
            r.memory="“We could see the edge of the sun. The room on the other side still had daylight.”";
            Label(r,0,"Turn the black sun","Hold C to W +3 at the first mark, then press ], . and F.");break;
        case 94:r.story="The foundry used the meridian to time its pours. The hot bronze stopped flowing at noon in one depth and started again in the other.";
            r.memory="“The pointer reached noon twice. We poured on the second.”";
            Label(r,0,"Find the cast hour mark","Follow the paving to the first mark.");
            Label(r,1,"Leave a voice at the longitude ring","Hold Z to W −3, walk ahead and press F.");
            Label(r,2,"Answer at the last tick","Follow the path, then press . twice and F.");break;
        case 95:r.story="The trees were forged after the gardens burned. Every branch holds a little of the heat that made it.";
            r.memory="“The fruit was metal. When it fell, it sounded like rain.”";
            Label(r,0,"Lift the iron seed","Follow the flags and press F beside the first tree.");
            Label(r,1,"Return it to the other orchard","Hold C to W +3 and press F at the second mark.");
            Label(r,2,"Open the orchard gate","Walk up the aisle and press F at the last control.");break;
        case 96:r.story="The smelters built the walls around the cooling metal. In the other fold, the brickwork surrounds the passage that was there first.";
            r.memory="“In one room I heard the foreman. In the other, I heard him walking away.”";
            Label(r,0,"Lift the smelter’s gauge","Follow the flags and press F at the first marker.");
            Label(r,1,"Return it across the walls","Hold Z to W −3. Walk ahead and press F at the next mark.");break;
        case 97:r.story="Gold ran through the basalt in branching seams. When the stone split, the brightest line stayed whole in only one depth.";
            r.memory="“The fault lit up, like someone had taken a candle down into the mountain.”";
            Label(r,0,"Open the fault gate","Follow the paving and press F at the first control.");
            Label(r,1,"Find the hidden seam","Hold C to W +3 and follow the flags.");
            Label(r,2,"Answer the vein in the stone","Walk to the far mark. Press . and F.");
            Label(r,3,"Find the prospector’s note","Reset, walk forward and turn right to find the note.");break;
        case 98:r.story="The two crucibles were cast from the same mould. Metal was poured into one, and an echo fell into the other.";
            r.memory="“We heard a ladle touch the bottom of the empty pot.”";
            Label(r,0,"Leave an echo by the hot bowl","Follow the path and press F at the near marker.");
            Label(r,1,"Answer the cold bowl","Hold Z to W −3. Press ] and F.");
            Label(r,2,"Open the far gate","Reset and continue along the lane, then press F.");break;
        case 99:r.story="The wind comes out of the vent hot, then cold, then hot again. Each breath travels through a different part of the mountain.";
            r.memory="“We stood beside a crack no wider than a hand. Something beneath it breathed all night.”";
            Label(r,0,"Align the vent’s first breath","Follow the flags. Press ], then Shift + ] and F.");
            Label(r,1,"Align the hidden breath","Reset. Hold C to W +3. Press ], then . and F.");
            Label(r,2,"Tune the last vent lens","Reset, go forward and right, then press Shift + ] and F.");break;
        case 100:r.story="The last coal was placed inside a bronze cage so it could survive the crossing. It still shines brighter on the side where it was first lifted.";
            r.memory="“Someone said it was only a piece of coal. In the dark, it gave us a direction.”";
            Label(r,0,"Open the coal cage","Follow the flags and press F at the near seal.");
            Label(r,1,"Lift the last coal","Hold Z to W −3, walk ahead and press F.");
            Label(r,2,"Return it to the grate","Continue along the path and press F at the last marker.");break;
        case 101:r.story="The city grew back around a forge built from the old pier stones. Elowen brings back the direction in which its fires used to light the streets.";
            r.memory="“The first fire cast a shadow like a tree.”";
            Label(r,0,"Find the founders’ mark","Follow the flags to the buried mark.");
            Label(r,1,"Leave an echo in the new forge","Hold C to W +3, walk ahead and press F.");
            Label(r,2,"Answer the fire across ZW","Continue forward and press . twice, then F.");
            Label(r,3,"Leave a guardian by the forge","Reset, follow the path forward and right, then press F.");
            Label(r,4,"Turn both axes at the forge gate","Press ], then . twice and F. Reset and press F again to depart.");break;}
        // The hint is read from step 0 after the switch, so it shows the first step's guide. An
        // unmatched index copies whatever step 0 already held.
        r.hint=r.steps[0].instruction;
    }
    /// <summary>
    /// Overwrites the name and instruction of step i in place. It adds no steps and does not check
    /// that i is in range.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
}
}
