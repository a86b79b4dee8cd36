/*
 * Lays out and narrates the rime realms numbered 59 to 67. Build clears the realm's boxes and
 * places the start, the seed markers, the exit and the memory point for the realm's index. It then
 * ends with a call to r.B whose fourth argument follows the exit's W. Describe fills the story,
 * the memory line and the step titles and instructions for the same indices, then copies the first
 * step's instruction into the hint. Both read only r.index and write into the realm, so neither
 * depends on the other having run.
 */
using UnityEngine;
namespace Peltarix{
internal static class RimeLandmarkPlan
{
    /// <summary>
    /// X of the side lane used by the start and by most seed markers; realms 59 and 62 use x 0
    /// instead.
    /// </summary>
    const float Lane=-5.2f;
    /// <summary>
    /// Every seed sits at height 0.85, and only x, z and W vary; for example, Seed(Lane,-4.81f,3)
    /// gives (-5.2, 0.85, -4.81, 3).
    /// </summary>
    static Vector4 Seed(float x,float z,float w)=>new Vector4(x,0.85f,z,w);
    public static void Build(Realm r)
    {
        // Clearing first means no box from an earlier build of this realm survives a rebuild.
        r.boxes.Clear();
        // Realms 59 and 62 start on the centre line at x 0, matching their first seeds; every
        // other index starts at x -5.2, and all start at z -8.35 and W 0.
        r.start=new Vector4(r.index==59||r.index==62?0f:Lane,0,-8.35f,0);
        // An index outside 59 to 67 matches no case and keeps its previous seeds, exit and memory
        // point, but still reaches the closing call below.
        switch(r.index)
        {
            // Every case puts seed 0 at W 0 and its other seeds, exit and memory point at one
            // shared W of +3 or −3; realms 59 and 62 write only seeds 0 and 1, the rest also write
            // seeds[2].
            case 59: r.seeds[0]=Seed(0,-4.81f,0);r.seeds[1]=Seed(0,-4.81f,3);r.exit=new Vector4(0,0,7.71f,3);r.memoryAt=new Vector4(6.61f,0,6.06f,3);break;
            case 60: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.28f,-3);r.seeds[2]=Seed(-1.31f,4.32f,-3);r.exit=new Vector4(5.5f,0,7.66f,-3);r.memoryAt=new Vector4(7.45f,0,3.86f,-3);break;
            case 61: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-4.81f,3);r.seeds[2]=Seed(Lane,2.44f,3);r.exit=new Vector4(5.39f,0,7.68f,3);r.memoryAt=new Vector4(7.39f,0,4.61f,3);break;
            case 62: r.seeds[0]=Seed(0,-4.81f,0);r.seeds[1]=Seed(0,-4.81f,-3);r.exit=new Vector4(0,0,8.01f,-3);r.memoryAt=new Vector4(6.59f,0,6.54f,-3);
                // Realm 62 makes three calls of its own and returns, so it skips the shared call
                // at the end of Build; the middle call carries the label "Rime causeway".
                r.B(0,-1.85f,-6.27f,-1.5f,7,1.85f,4.17f,3.8f,r.stone,true,"Foundation");r.B(0,-.25f,.23f,-3,1.23f,.25f,2.4f,1.4f,r.stone,true,"Rime causeway");r.B(.15f,-1.85f,6.48f,-3,10.2f,1.85f,3.97f,1.45f,r.stone,true,"Foundation");return;
            // Realms 63 and 67 put the memory point at the exit's z but near x 0, while the other
            // realms put it near the right edge at x 6.6 to 7.6.
            case 63: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-2.01f,3);r.seeds[2]=Seed(Lane,2.39f,3);r.memoryAt=new Vector4(-.72f,0,5.56f,3);r.exit=new Vector4(5.49f,0,5.56f,3);break;
            case 64: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.34f,-3);r.seeds[2]=Seed(Lane,4.31f,-3);r.exit=new Vector4(5.43f,0,7.71f,-3);r.memoryAt=new Vector4(7.28f,0,3.4f,-3);break;
            case 65: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-4.81f,3);r.seeds[2]=Seed(Lane,2.11f,3);r.exit=new Vector4(5.46f,0,7.7f,3);r.memoryAt=new Vector4(7.42f,0,3.46f,3);break;
            case 66: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-4.81f,-3);r.seeds[2]=Seed(Lane,2.27f,-3);r.exit=new Vector4(5.33f,0,7.66f,-3);r.memoryAt=new Vector4(7.62f,0,4.41f,-3);break;
            case 67: r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.39f,3);r.seeds[2]=Seed(Lane,2.45f,3);r.memoryAt=new Vector4(-1.12f,0,5.47f,3);r.exit=new Vector4(5.67f,0,5.47f,3);break;
        }
        // Reached by every index except 62; the fourth argument is half the exit's W, so an exit
        // at W +3 gives 1.5 and one at W −3 gives −1.5.
        r.B(0,-1.85f,0,r.exit.w*.5f,10.42f,1.85f,10.36f,5.58f,r.stone,true,"Foundation");
    }

    /// <summary>
    /// Step counts for indices 59 to 67 are 1, 3, 3, 2, 4, 3, 3, 3 and 5, so for realm 67 r.steps
    /// needs at least five entries.
    /// </summary>
    public static void Describe(Realm r)
    {
        // An index outside 59 to 67 changes no story, memory or step text here, so the hint below
        // copies whatever step 0 already held.
        switch(r.index)
        {
            case 59:
                r.story="When snow blinded the dome, the astronomer moved the aperture one slice to the side. The last observation is still waiting there.";
                r.memory="“The storm never cleared. We saw the star anyway.”";
                // Realm 59 labels only step 0, so its hint is exactly this instruction.
                Label(r,0,"Open the hidden aperture","Hold C to W +3 at the first marker. Press ], then . and F.");
                break;
            case 60:
                r.story="The reliquary thawed once each century. For a single hour its frozen seed was visible through a window in the other courtyard.";
                r.memory="“The cedar was older than the ice. Its scent came through first.”";
                Label(r,0,"Release the cedar clasp","Follow the path and press F at the first clasp.");
                Label(r,1,"Find the other reliquary","Hold Z to W −3 and follow the flags to find the chest.");
                Label(r,2,"Answer the seed in the ice","Continue forward and right. Press . and F at the silver marker.");
                break;
            case 61:
                r.story="The weavers stretched the warp through one winter and crossed it with thread from another. The finished cloth casts two shadows.";
                r.memory="“Leave the blue thread hanging. It still leads to the workshop.”";
                Label(r,0,"Leave an echo at the loom","Follow the path and press F beside the loom.");
                Label(r,1,"Answer across the warp","Hold C to W +3. Press ] and F.");
                Label(r,2,"Release the woven gate","Press B, walk to the end of the lane, then press F.");
                break;
            case 62:
                r.story="The narrow bridge survived the winter in which the ice split cleanly. Below it, other winters are still cracking.";
                r.memory="“I heard the ice split on the way home. When I turned, there was snow on the bridge again.”";
                Label(r,0,"Turn the first crevasse mark","Follow the stones. Press ] and F at the first mark.");
                Label(r,1,"Set the crossing in the other fold","Reset with B, hold Z to W −3, then press ], . and F. Reset before crossing.");
                break;
            case 63:
                r.story="The longhouse has no window facing the sky. During the longest night its hearth showed the way between the two rooms.";
                r.memory="“We kept one coal in the ashes until the stars came back.”";
                Label(r,0,"Open the longhouse shutter","Press F at the first shutter.");
                Label(r,1,"Lift the last coal","Hold C to W +3. Follow the centre of the longhouse and press F.");
                Label(r,2,"Return the coal to the hearth","Follow the aisle to the far hearth and press F.");
                Label(r,3,"Find the watchkeeper’s note","Leave the longhouse and follow the terrace to the right.");
                break;
            case 64:
                r.story="Meltwater collected in the bell until it was too heavy to swing. Its echo is still clear on the far side of the thaw.";
                r.memory="“The first thing we heard in spring was a bell that did not move.”";
                Label(r,0,"Find the first thaw mark","Follow the flags to the mark under the bell.");
                Label(r,1,"Leave an echo in the thaw court","Hold Z to W −3 and press F at the next mark.");
                Label(r,2,"Ring the other bell","Follow the court. Press . twice, then F.");
                break;
            case 65:
                r.story="The basin reflects a sky that the terrace lost to winter. Elowen can see the second horizon by carrying its frost to the other side.";
                r.memory="“The clouds in the basin were moving east. Above us they stood still.”";
                Label(r,0,"Lift the piece of frost","Press F by the near basin.");
                Label(r,1,"Set it in the other mirror","Hold C to W +3 and press F.");
                Label(r,2,"Release the reflected gate","Follow the path to the far seal and press F.");
                break;
            case 66:
                r.story="The watch tower once received messages at dawn. The raven carved on the roof still looks toward the winter in which its last letter was sent.";
                r.memory="“The message was late by a year, or early by a day.”";
                Label(r,0,"Lift the raven’s message","Press F at the first tower marker.");
                Label(r,1,"Return the message in the far fold","Hold Z to W −3 and press F.");
                Label(r,2,"Align the lookout lens","Continue along the flags. Press ] and F at the last marker.");
                break;
            case 67:
                r.story="The crown was forged for a winter that never ended. Each glass tip holds a night the mountain remembers. At the gate, align both axes to release the thaw.";
                r.memory="“We left the crown in the snow. A tide came in where there had been a mountain.”";
                Label(r,0,"Open the coronation terrace","Follow the flags and press F at the first seal.");
                Label(r,1,"Find the crown in the hidden court","Hold C to W +3 and walk to the second mark.");
                Label(r,2,"Set the crown’s first alignment","Follow the aisle and press . and F.");
                Label(r,3,"Leave a guardian in the snow","Press B, then continue forward and right. Press F at the guardian mark.");
                Label(r,4,"Turn both axes at the last gate","Press ], then . twice, then F. Press B and F to depart.");
                break;
        }
        // Runs after the switch so the hint is the freshly written first instruction; for realm 64
        // it becomes "Follow the flags to the mark under the bell."
        r.hint=r.steps[0].instruction;
    }

    /// <summary>
    /// Writes both the title and the instruction of step i, so i must lie within r.steps.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
}
}
