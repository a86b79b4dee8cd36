/*
 * Lays out and narrates the vault realms, indices 42 to 45, in the same way as the other Vesper
 * plans. Build clears the Realm's boxes, sets the start, exit, memory and seed points, and adds
 * one foundation whose fourth argument is half the exit's W. Describe writes the story, memory,
 * step labels and hint. Realm 42 alone starts and seeds on X 0 instead of the aisle, and realms 42
 * and 45 set only two seeds, leaving r.seeds[2] untouched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Linq;

namespace Peltarix {
internal static class VesperVaultPlan {
    const float Aisle = -5.2f;
    public static void Build(Realm r) {
        // X 0 for realm 42 lines the start up with its seeds, which both sit at X 0 and Z −4.8.
        r.boxes.Clear(); r.start = new Vector4(r.index==42?0:Aisle,0,-8.35f,0);
        // For 42 and 44 the exit is at W +3, so the foundation call after the switch gets 1.5; for
        // 43 and 45 it is at W −3, which gives −1.5.
        switch(r.index) {
        case 42: r.exit=new Vector4(0,0,7.84f,3); r.memoryAt=new Vector4(7.08f,0,4.72f,3); r.seeds[0]=new Vector4(0,.85f,-4.8f,0); r.seeds[1]=new Vector4(0,.85f,-4.8f,3); break;
        case 43: r.exit=new Vector4(5.65f,0,7.5f,-3); r.memoryAt=new Vector4(7.92f,0,2.81f,-3); r.seeds[0]=new Vector4(Aisle,.85f,-4.81f,0); r.seeds[1]=new Vector4(Aisle,.85f,-1.3f,-3); r.seeds[2]=new Vector4(-1.47f,.85f,4.24f,-3); break;
        case 44: r.exit=new Vector4(5.16f,0,7.69f,3); r.memoryAt=new Vector4(7.97f,0,3.08f,3); r.seeds[0]=new Vector4(Aisle,.85f,-4.81f,0); r.seeds[1]=new Vector4(Aisle,.85f,-4.81f,3); r.seeds[2]=new Vector4(Aisle,.85f,2.5f,3); break;
        case 45: r.exit=new Vector4(4.92f,0,7.74f,-3); r.memoryAt=new Vector4(7.36f,0,4.83f,-3); r.seeds[0]=new Vector4(Aisle,.85f,-4.81f,0); r.seeds[1]=new Vector4(Aisle,.85f,-.48f,-3); break;
        } r.B(0,-1.86f,0,r.exit.w*.5f,10.43f,1.86f,10.36f,5.58f,r.stone,true,"Foundation"); }
    public static void Describe(Realm r) {
        switch(r.index) {
        case 42:
            r.story="When the tower folded, its bell and roof fell in different directions. The bell frame can only be heard from a depth where the rope is gone.";
            r.memory="“We climbed three flights. On the way down there were only two.”";
            // Realm 42 has one step, so only steps[0] is labelled.
            Label(r,0,"Tune the belfry latch","Hold C to W +3, then press ], . and F at the latch.");break;
        case 43:
            r.story="The brass circle marked the hour at which the city changed its name. Its pointer still follows a line through the other meridian.";
            r.memory="“They moved the marker to a quieter street. The hour moved with it.”";
            Label(r,0,"Lift the meridian pointer","Follow the stones and press F at the pointer."); Label(r,1,"Return it to the brass circle","Hold Z to W −3. Walk to the socket and press F."); Label(r,2,"Open the meridian gate","Continue forward and right. Press F at the bronze control.");break;
        case 44:
            r.story="The conservatory’s finest sand flowed through an hourglass shaped like a seed. At W +3 the upper bulb still holds every grain it lost.";
            r.memory="“We carried the sand outside. The glass never stopped running.”";
            Label(r,0,"Lift the glassmaker’s weight","Follow the path and press F beside the weight."); Label(r,1,"Return the weight across W","Hold C to W +3 and press F at the glassmaker’s cradle."); Label(r,2,"Tune the hourglass lens","Follow the glass aisle and press F with both axes reset.");break;
        case 45:
            r.story="Rain drummed on the rotunda until the roof was repaired. It still falls into a basin no one can see from the dry room.";
            r.memory="“The rain had stopped an hour before the puddles heard about it.”";
            Label(r,0,"Release the rain shutter","Follow the wet flags and press F at the shutter."); Label(r,1,"Find the other basin","Hold Z to W −3. Walk under the rotunda until the hidden basin is discovered.");break;
        }
        // The hint mirrors the first step's guide and is set after all labels are written.
        r.hint=r.steps[0].instruction;
    }
    /// <summary>
    /// Writes into an existing step; an index past the end of r.steps throws.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){ r.steps[i].name=title; r.steps[i].instruction=guide; }
}
}
