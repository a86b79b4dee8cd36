/*
 * Builds and describes realms 34 to 37. Build clears boxes and picks the start. For 34 to 36 it
 * sets the exit, memoryAt and seeds, then falls through to one shared foundation call. Realm 37
 * instead makes three calls of its own around a crossing at w 3 and returns. Describe writes the
 * story, an explicit hint, the memory and the step labels for the same four indexes and does
 * nothing for any other.
 */
using UnityEngine;

namespace Peltarix {
    internal static class VesperEntryPlan {
        const float Aisle=-5.2f;
        public static void Build(Realm r){
            r.boxes.Clear();
            // Only realm 37 starts at x 0, in line with its seeds and exit; the others start on
            // the aisle at x -5.2.
            r.start=new Vector4(r.index==37?0:Aisle,0,-8.35f,0);
            switch(r.index){
                case 34:
                    r.exit=new Vector4(Aisle,0,8.09f,3); r.memoryAt=new Vector4(4.87f,0,5.48f,3);
                    // Realm 34 sets only two seeds, the second already at w 3. Its exit stays on
                    // the aisle x at w 3.
                    r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0); r.seeds[1]=new Vector4(Aisle,.85f,1.71f,3); break;
                case 35:
                    r.exit=new Vector4(6.22f,0,3.85f,-3); r.memoryAt=new Vector4(7.66f,0,7.9f,-3);
                    // Realm 35's seeds[1] has the same x and z as seeds[0] and differs only in w:
                    // -3 against 0.
                    r.seeds[0]=new Vector4(Aisle,.85f,-4.81f,0); r.seeds[1]=new Vector4(Aisle,.85f,-4.81f,-3); r.seeds[2]=new Vector4(-.66f,.85f,3.85f,-3); break;
                case 36:
                    r.exit=new Vector4(5.62f,0,7.51f,3); r.memoryAt=new Vector4(7.92f,0,2.34f,3);
                    r.seeds[0]=new Vector4(Aisle,.85f,-4.81f,0); r.seeds[1]=new Vector4(Aisle,.85f,-1.04f,3); r.seeds[2]=new Vector4(-1.18f,.85f,4.23f,3); break;
                case 37:
                    r.exit=new Vector4(0,0,8.04f,3); r.memoryAt=new Vector4(6.89f,0,5.33f,3);
                    r.seeds[0]=new Vector4(0,.85f,-4.81f,0); r.seeds[1]=new Vector4(0,.85f,3.24f,3);
                    r.B(-.41f,-1.82f,-6.13f,1.53f,5.84f,1.82f,4.17f,3.22f,r.stone,true,"Foundation");
                    // The crossing lies at x 0 and w 3, the depth used by seeds[1] and the exit.
                    // The foundation calls on either side of it pass 1.53 and 3 as their fourth
                    // arguments.
                    r.B(0,-.27f,.27f,3,1.35f,.27f,2.23f,1.44f,r.stone,true,"Vesper crossing");
                    r.B(.18f,-1.79f,6.46f,3,9.98f,1.79f,3.96f,1.47f,r.stone,true,"Foundation"); return;
            }
            // For 34 to 36 the fourth argument is half the exit depth: 34 and 36 give 1.5, and 35,
            // with exit.w -3, gives -1.5. Any index outside 34 to 37 also arrives here, using
            // whatever exit.w the realm already held.
            r.B(0,-1.83f,0,r.exit.w*.5f,10.41f,1.83f,10.36f,5.61f,r.stone,true,"Foundation");
        }
        /// <summary>
        /// The switch has no default branch, so an unmatched index leaves story, hint, memory and
        /// steps unchanged.
        /// </summary>
        public static void Describe(Realm r){switch(r.index){
            case 34:
                r.story="The clockmaker reached the horologium three times before any of the clocks agreed she had arrived. Her last dial is still running in another depth.";
                r.hint="Discover the clockmaker’s pin. In this realm C moves toward positive W and Z toward negative W with the view reset.";
                r.memory="“We heard the new clock chiming before its first gear had been cast.”";
                Label(r,0,"Find the clockmaker’s pin","Walk along the brick path until the pin is collected.");
                Label(r,1,"Set the arrival dial","With the view reset, hold C to move to W +3. Walk forward to the dial, press ], then F."); break;
            case 35:
                r.story="The copper rings chart stars you can see only from another side of the observatory. One ring responds to an echo that has already faded from the first court.";
                r.hint="Find the ring pin, leave an echo at W −3, and tune the copper orrery with ZW +90°.";
                r.memory="“The smallest star in the orrery cast the longest shadow in the room.”";
                Label(r,0,"Find the orrery pin","Follow the brick path until the pin is collected.");
                Label(r,1,"Leave an echo beside the other rings","With the view reset, hold Z to move to W −3, then press F.");
                Label(r,2,"Tune the outer ring","Walk forward and then right. Press . twice for ZW +90°, then F at the ring."); break;
            case 36:
                r.story="The library sorted leaves by the day they fell. In the hidden gallery an unopened book still keeps a red leaf from a year the horologium never counted.";
                r.hint="Bring the leaf book to W +3, set it on its desk, then open the archive gate.";
                r.memory="“The leaves were dry on the shelves. Every morning we found new ones inside the books.”";
                Label(r,0,"Lift the leaf book","Follow the brick path to the book and press F.");
                Label(r,1,"Return it to the archive desk","Hold C to W +3 with the view reset. Walk between the shelves and press F at the desk.");
                Label(r,2,"Open the archive gate","Walk forward and right along the gallery. Press F at the copper seal."); break;
            case 37:
                r.story="A bell hangs in the ravine where the tower used to stand. Its clapper waits on the near island. The wooden span reaches the bell only across W.";
                r.hint="Lift the clapper. Move to W +3 before crossing the bridge beneath the hanging bell.";
                r.memory="“We stood beneath the bell and heard footsteps on stairs that were no longer there.”";
                Label(r,0,"Lift the bell clapper","Walk to the bronze clapper and press F.");
                Label(r,1,"Carry it across the ravine","With the view reset, hold C to reach W +3. Walk across the bridge and press F at the bell’s cradle."); break;
        }}
        /// <summary>
        /// Writes the name and instruction of step i. Realms 35 and 36 label three steps, and 34
        /// and 37 label two.
        /// </summary>
        static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
    }
}
