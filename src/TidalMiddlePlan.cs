/*
 * Lays out and describes realms 72 to 75. Build branches on the index with if statements. Realms
 * 72 and 75 set their positions, make their own sequence of B calls and return, while 73, 74 and
 * any other index fall through to one shared foundation call sized by the exit depth. Describe
 * writes the matching story, memory and steps, then copies step 0's instruction into the hint.
 */
using UnityEngine;

namespace Peltarix {
    internal static class TidalMiddlePlan {
        const float Lane=-5.2f;
        /// <summary>
        /// The optional y is added on top of the .85 seed height so a seed can sit on raised
        /// ground; Seed(0,5.85f,-3,1.23f) gives y 2.08.
        /// </summary>
        static Vector4 Seed(float x,float z,float w,float y=0)=> new Vector4(x,.85f+y,z,w);
        public static void Build(Realm r){
            r.boxes.Clear();
            // Realms 72 and 75 start on x 0; the rest start on the lane at x -5.2.
            r.start=new Vector4(r.index==72||r.index==75?0:Lane,0,-8.35f,0);
            int i=r.index;
            if(i==72){
                // Realm 72 has one seed and exits at w 4, the depth its step text asks for (C to W
                // +4).
                r.seeds[0]=Seed(0,-4.81f,0); r.exit=new Vector4(0,0,8.04f,4); r.memoryAt=new Vector4(6.67f,0,6.56f,4);
                r.B(0,-1.74f,-6.23f,1.84f,7.03f,1.74f,4.24f,3.71f,r.stone,true,"Foundation");
                r.B(0,-.29f,.23f,4,2.42f,.29f,2.4f,1.42f,r.stone,true,"Tidal archive bridge");
                r.B(.17f,-1.74f,6.47f,4,10.2f,1.74f,3.96f,1.47f,r.stone,true,"Foundation"); return;
            }
            if(i==73){
                // Realms 73 and 74 only set positions and then reach the shared call. Realm 73
                // exits at w -3, which gives an argument of -1.5, and 74 exits at w 3, which gives
                // 1.5.
                r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,-3); r.seeds[2]=Seed(Lane,2.51f,-3); r.exit=new Vector4(5.37f,0,7.72f,-3); r.memoryAt=new Vector4(7.39f,0,5.18f,-3);
            } else if(i==74){
                r.seeds[0]=Seed(Lane,-4.81f,0); r.seeds[1]=Seed(Lane,-4.81f,3); r.seeds[2]=Seed(-1.22f,4.39f,3); r.exit=new Vector4(5.42f,0,7.69f,3); r.memoryAt=new Vector4(7.58f,0,3.68f,3);
            } else if(i==75){
                // Realm 75 raises seeds[1], the exit and memoryAt to y 1.23, the height reached by
                // the last tread built below.
                r.seeds[0]=Seed(0,-4.81f,0); r.seeds[1]=Seed(0,5.85f,-3,1.23f); r.exit=new Vector4(0,1.23f,7.91f,-3); r.memoryAt=new Vector4(4.98f,1.23f,7.71f,-3);
                r.B(0,-1.76f,-3.12f,-1.5f,10.4f,1.76f,7.21f,5.59f,r.stone,true,"Foundation");
                // Nine treads, s from 1 to 9, each .52 further in z and .137 taller. For s=1, h is
                // .137 and z is 1.53; for s=9, h is 1.233 and z is 5.69. The same h*.5 is passed
                // as both the second and the sixth argument.
                for(int s=1;s<10;s++){ float h=s*.137f; r.B(0,h*.5f,1.01f+s*.52f,-3,1.34f,h*.5f,.261f,1.42f,r.stone,true,"Pearl tread"); }
                r.B(0,-.46f,8.28f,-3,10.42f,1.69f,2.33f,1.44f,r.stone,true,"Foundation"); return;
            }
            // Reached by 73, 74 and any index not handled above. An unmatched index uses whatever
            // exit.w the realm already held.
            r.B(0,-1.75f,0,r.exit.w*.5f,10.42f,1.75f,10.34f,5.58f,r.stone,true,"Foundation");
        }
        public static void Describe(Realm r){
            switch(r.index){
                case 72:
                    r.story="Salt turned the windows blue and the pages green. The archive keeper stored a dry footbridge in a fold that the flood had never reached.";
                    r.memory="“The soaked pages dried when we crossed. I could still hear the waves between them.”";
                    Label(r,0,"Release the archive passage","Press F at the archive seal. Hold C to W +4 and cross between the shelves."); break;
                case 73:
                    r.story="The conductor stepped away before the last note. The programme still waits in the terrace where the orchestra was playing when the water came in.";
                    r.memory="“The applause sounded as if it had come from under the floor.”";
                    Label(r,0,"Lift the opera programme","Press F beside the first programme marker.");
                    Label(r,1,"Return it to the other stage","Hold Z to W −3 and press F at the stage marker.");
                    Label(r,2,"Release the stage gate","Walk through the arch and press F at the far control."); break;
                case 74:
                    r.story="The traders still price their wares in copper. In the other exchange, the same copper has turned the color of the sea.";
                    r.memory="“She gave me change in a currency that would not exist until the tide went out.”";
                    Label(r,0,"Lift the copper token","Follow the stalls and press F by the first token.");
                    Label(r,1,"Return it to the green exchange","Hold C to W +3. Press F at the other counter.");
                    Label(r,2,"Align the merchant’s mark","Go forward, then right. Press ] and F at the marker."); break;
                case 75:
                    r.story="Every pearl in the stair came from the lagoon. The upper steps can still be climbed in the winter when the lagoon was dry.";
                    r.memory="“When the tide went out, the stair grew another step.”";
                    Label(r,0,"Unseal the pearl stair","Follow the paving and press F at the first seal.");
                    Label(r,1,"Discover the upper landing","Hold Z to W −3, climb the stair and step into the upper landing."); break;
            }
            // Assigned last so it copies the first step's instruction written above. An index
            // other than 72 to 75 leaves steps[0] as it was.
            r.hint=r.steps[0].instruction;
        }
        static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
    }
}
