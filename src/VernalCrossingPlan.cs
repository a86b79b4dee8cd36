/*
 * Sets positions and foundation calls for realms 11, 12 and 13, then writes their story, hint,
 * memory and steps. Build tests 11 and 12 and returns from each. Every other index takes the third
 * layout, which has a timber crossing at w 4 between two foundation sections. Describe writes each
 * hint as its own sentence rather than copying a step instruction, and handles only 11 to 13.
 */
using UnityEngine;

namespace Peltarix {
    internal static class VernalCrossingPlan {
        const float Aisle=-5.2f;
        public static void Build(Realm r){
            // Every realm here starts on the aisle at x -5.2 and z -8.35, in depth w 0.
            r.boxes.Clear(); r.start=new Vector4(Aisle,0,-8.35f,0);
            if(r.index==11){
                r.exit=new Vector4(3.8f,0,7.32f,-3); r.memoryAt=new Vector4(6.5f,0,-.52f,-3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.75f,0); r.seeds[1]=new Vector4(Aisle,.85f,-4.75f,-3);
                // The foundation's fourth argument, -1.5, is half of the exit's w -3.
                r.B(0,-1.75f,.1f,-1.5f,10.38f,1.75f,10.36f,5.54f,r.stone,true,"Foundation"); return;
            }
            if(r.index==12){
                r.exit=new Vector4(5.9f,0,4.25f,3); r.memoryAt=new Vector4(-1.7f,0,4.25f,3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0); r.seeds[1]=new Vector4(Aisle,.85f,-4.8f,3); r.seeds[2]=new Vector4(Aisle,.85f,1.93f,3);
                // Here the fourth argument is 1.5, half the exit's w 3. memoryAt shares the exit's
                // z of 4.25 but lies on the far side in x.
                r.B(0,-1.8f,0,1.5f,10.4f,1.8f,10.25f,5.54f,r.stone,true,"Foundation"); return;
            }
            // Any index other than 11 or 12 reaches this layout, including indexes that Describe
            // has no case for.
            r.exit=new Vector4(5.8f,0,7.8f,4); r.memoryAt=new Vector4(7.7f,0,4.3f,4);
            r.seeds[0]=new Vector4(Aisle,.85f,-4.9f,0); r.seeds[1]=new Vector4(Aisle,.85f,2.75f,4); r.seeds[2]=new Vector4(-1.8f,.85f,5.1f,4);
            r.B(-4.82f,-1.72f,-6.24f,1.63f,4.85f,1.72f,4.13f,3.62f,r.stone,true,"Foundation");
            // The crossing is centred on the aisle x at w 4, the depth of seeds[1] and the exit.
            // The two foundation calls around it are centred at z -6.24 and 6.35.
            r.B(Aisle,-.22f,.11f,4,1.21f,.22f,2.22f,1.4f,r.stone,true,"Timber crossing");
            r.B(.57f,-1.75f,6.35f,4,9.18f,1.75f,4.02f,1.51f,r.stone,true,"Foundation");
        }
        public static void Describe(Realm r){switch(r.index){
            case 11:
                r.story="The dawnkeepers grew a peach orchard under glass. When the first blossom opened too early, they stored its warmth on the far side of the conservatory.";
                r.hint="Release the bronze seal. The lantern waits at W −3, where the morning glass still catches the sun.";
                r.memory="“One room for the frost, one room for the sun. I can never keep straight which one the bees are in.”";
                Label(r,0,"Release the dawn seal","Follow the pale stones and press F beside the bronze seal.");
                // Realm 11's step text names W −3, matching seeds[1] and the exit at w -3 in
                // Build.
                Label(r,1,"Recover the dawn lantern","Press ] to turn XW +90°. Walk left to W −3 and press F. Reset with B."); break;
            case 12:
                r.story="The abbey’s records once followed the living roots below the courtyard. In the hidden archive, the last page describes a tree that remembers the hands that planted it.";
                r.hint="Recover the catalogue, carry your echo across W, then sound the reading vault with a quarter turn in ZW.";
                r.memory="“We used to file the records by year. The roots insisted on filing them by rain.”";
                Label(r,0,"Find the living catalogue","Follow the slabs to the light near the entrance.");
                Label(r,1,"Leave your echo in the hidden archive","Press ] and walk right to W +3. Press F to leave your echo.");
                Label(r,2,"Tune the reading vault","Press B. Follow the central aisle to the lectern. Press . twice, then F.");
                Label(r,3,"Recover the last page","Press B and follow the slabs forward, then right toward the cabinet. The page is collected when you reach it."); break;
            case 13:
                r.story="A landslip took the trellis and the roof above it. The bridge that was planted beside it still stands in another depth, where the vines carry their seed baskets over the drop.";
                r.hint="Lift the grafting vessel. The intact crossing is at W +4. Place the vessel on the far side, then release the trellis gate.";
                r.memory="“The beams had already fallen when the gardener came home. She walked across them anyway, carrying her basket at her hip.”";
                Label(r,0,"Lift the grafting vessel","Follow the flagstones to the vessel and press F.");
                Label(r,1,"Carry it over the missing span","Press ] and walk right to W +4. Press B and cross the intact bridge. Press F at the cradle.");
                Label(r,2,"Release the trellis gate","Follow the far platform to the right and press F at the bronze seal."); break;
        }}
        /// <summary>
        /// Writes the title and guide of step i. Realm 11 labels two steps, 12 labels four and 13
        /// labels three, each starting from step 0.
        /// </summary>
        static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
    }
}
