/*
 * Sets positions and text for realms 14 and 15, plus a final layout used by every other index.
 * Build chooses the exit, memoryAt and three seeds, then always makes one foundation call whose w
 * argument is half the exit depth. Describe follows the same three-way split with early returns,
 * so any index that is neither 14 nor 15 gets the five-step closing text.
 */
using UnityEngine;

namespace Peltarix {
    internal static class VernalFinalePlan {
        const float Aisle=-5.2f;
        public static void Build(Realm r){
            r.boxes.Clear(); r.start=new Vector4(Aisle,0,-8.35f,0);
            if(r.index==14){
                r.exit=new Vector4(6.2f,0,3.7f,-3); r.memoryAt=new Vector4(-7.76f,0,5.72f,-3);
                // Realm 14 is the only one here with its exit at w -3, so its foundation call
                // receives -1.5; 15 and the rest receive 1.5.
                r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0); r.seeds[1]=new Vector4(Aisle,.85f,-1.1f,-3); r.seeds[2]=new Vector4(1.79f,.85f,3.7f,-3);
            } else if(r.index==15){
                r.exit=new Vector4(4.78f,0,6.73f,3); r.memoryAt=new Vector4(7.69f,0,3.68f,3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0); r.seeds[1]=new Vector4(Aisle,.85f,-4.8f,3); r.seeds[2]=new Vector4(Aisle,.85f,2.17f,3);
            } else {
                // Fallback for any index other than 14 or 15. It puts memoryAt at x .65, between
                // the aisle seeds and the exit rather than past the exit.
                r.exit=new Vector4(6.09f,0,7.57f,3); r.memoryAt=new Vector4(.65f,0,4.25f,3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0); r.seeds[1]=new Vector4(Aisle,.85f,-4.8f,3); r.seeds[2]=new Vector4(Aisle,.85f,1.27f,3);
            }
            // Shared by all three branches. With exit.w at 3 the fourth argument is 1.5.
            r.B(0,-1.88f,0,r.exit.w*.5f,10.42f,1.88f,10.38f,5.65f,r.stone,true,"Foundation");
        }
        /// <summary>
        /// Each branch writes its own hint rather than copying a step instruction.
        /// </summary>
        public static void Describe(Realm r){
            if(r.index==14){
                r.story="The wind broke the compass into eight petals. Some point toward a hillside the wind has never touched.";
                r.hint="Bring the compass petal across W −3, then align the restored dial with XW +90°.";
                r.memory="“It pointed north until the day the north wind came through the floor.”";
                Label(r,0,"Lift the fallen compass petal","Follow the pale stones and press F by the petal.");
                Label(r,1,"Return it to the dial across W","Press ], walk left to W −3, then press B. Walk to the cradle and press F.");
                Label(r,2,"Align the petal meridian","Follow the walk forward and right to the meridian. Press ] for XW +90°, then F."); return;
            }
            if(r.index==15){
                r.story="In the lower garden, a spring runs beneath the sleeping fountain. The water begins to move when the spring meets moonlight in the other slice.";
                r.hint="Release the sluice, recover the hidden spring, and match the water’s angle in ZW.";
                r.memory="“When the moon is quiet you can see the fountain moving on the side where the water never fell.”";
                Label(r,0,"Release the sleeping sluice","Follow the flagstones to the sluice and press F.");
                Label(r,1,"Find the spring at W +3","Press ] and walk right to W +3 until the spring lights.");
                Label(r,2,"Tune the water to moonlight","Press B and follow the aisle beside the pools. Press . once for ZW +45°, then F."); return;
            }
            // The closing text labels steps 0 to 4, so steps must hold five entries whenever the
            // index is neither 14 nor 15.
            r.story="The gates of the Vernal Abbey have stood in separate depths since the last frost. They open together when the two echoes and the final turning are heard in one place.";
            r.hint="Wake both echoes, open the nave, and align both axes at the far rose gate.";
            r.memory="“When the abbey woke, we heard it first in the room where we had left no one.”";
            Label(r,0,"Leave the first echo","Follow the stones to the first echo seal and press F.");
            Label(r,1,"Answer from the opposite nave","Press ] and walk right to W +3. Press F with XW still at +90°.");
            Label(r,2,"Release the central nave","Press B, then walk forward through the first large arch. Press F at the nave seal.");
            Label(r,3,"Leave a guardian at the rose court","Follow the paving forward and to the right. Press F to leave a second echo.");
            Label(r,4,"Make the final turning","At the far gate press ], then . twice for XW +90° and ZW +90°. Press F, then press F again to depart.");
        }
        static void Label(Realm r,int i,string title,string instruction){r.steps[i].name=title;r.steps[i].instruction=instruction;}
    }
}
