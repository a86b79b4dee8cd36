/*
 * Lays out and narrates the solstice interior realms 21 to 24. Build clears the boxes, sets the
 * start on the aisle, sets the exit, memory point and seeds for each index, and ends with the r.B
 * call whose fourth argument is half the exit's W. Describe writes the story, hint, memory and
 * step labels for the same four indices. Neither switch has a default, so for any other index
 * Build only clears, sets the start and calls with the exit it already held, and Describe changes
 * nothing.
 */
using UnityEngine;
namespace Peltarix{
internal static class SolsticeInteriorPlan
{
    /// <summary>
    /// X of the aisle shared by the start and by every first seed.
    /// </summary>
    const float Aisle=-5.2f;

    public static void Build(Realm r)
    {
        r.boxes.Clear();
        // The start is the same for every index, including ones that no case matches.
        r.start=new Vector4(Aisle,0,-8.35f,0);
        switch(r.index)
        {
            case 21:
                // Realm 21 places just one seed, and its exit and memory point sit on the W −3
                // side.
                r.exit=new Vector4(4.9f,0,7.84f,-3);r.memoryAt=new Vector4(7.38f,0,4.6f,-3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.76f,0);
                break;
            case 22:
                // Realm 22 is the only one on the W +3 side, and its memory point lies at the left
                // edge, x −7.43.
                r.exit=new Vector4(6.03f,0,7.5f,3);r.memoryAt=new Vector4(-7.43f,0,6.79f,3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0);
                r.seeds[1]=new Vector4(Aisle,.85f,-1.15f,3);
                r.seeds[2]=new Vector4(-.31f,.85f,4.21f,3);
                break;
            case 23:
                r.exit=new Vector4(5.75f,0,7.46f,-3);r.memoryAt=new Vector4(8.49f,0,3.03f,-3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.81f,0);
                r.seeds[1]=new Vector4(Aisle,.85f,-1.56f,-3);
                r.seeds[2]=new Vector4(-1.53f,.85f,4.04f,-3);
                break;
            // Realm 24 has two seeds, and its second stays on the aisle at W −3.
            case 24:
                r.exit=new Vector4(5.27f,0,7.48f,-3);r.memoryAt=new Vector4(8.06f,0,3.71f,-3);
                r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0);
                r.seeds[1]=new Vector4(Aisle,.85f,-2.18f,-3);
                break;
        }
        // The fourth argument is −1.5 for the W −3 exits and 1.5 for realm 22.
        r.B(0,-1.82f,0,r.exit.w*.5f,10.43f,1.82f,10.35f,5.57f,r.stone,true,"Foundation");
    }

    public static void Describe(Realm r)
    {
        // Step counts for indices 21 to 24 are 1, 3, 3 and 2, equal to the seeds Build places for
        // each, so r.steps must hold up to three entries.
        switch(r.index)
        {
            case 21:
                r.story="The bathhouse held a mirror that stayed cool even when the room steamed. On the far side of W, it shows the pool as it looked before the water was drawn.";
                // The hint is written directly rather than copied from step 0, and realm 21's step
                // 0 instruction repeats the W −3 note.
                r.hint="Release the bronze bath seal. The open passage lies at W −3.";
                r.memory="“The bathhouse closed at dusk, but the mirror kept a warm square of light until morning.”";
                Label(r,0,"Release the bathhouse seal","Follow the damp flagstones to the seal and press F. The other bathhouse is at W −3.");
                break;
            case 22:
                r.story="Caravans found the blue arches by following the smell of baked clay after dark. A keeper set a lamp in an alcove that only opened when the courtyard folded.";
                r.hint="Carry the caravan lamp to its niche at W +3. Align the final lens by the blue arcade.";
                r.memory="“The last travelers arrived without footprints. They still remembered to take off their sandals.”";
                Label(r,0,"Lift the caravan lamp","Follow the blue tile to the lamp and press F.");
                Label(r,1,"Carry it to the lit alcove","Press ] and walk right to W +3. Reset with B, walk forward, then press F at the alcove.");
                Label(r,2,"Align the courtyard lens","Follow the tiles forward and right. Press ] for XW +90°, then F at the lens.");
                break;
            case 23:
                r.story="The observatory could see a ridge that no traveler could reach. When the lens gathered too much light, the ridge moved to a direction the astronomer had not named.";
                r.hint="Release the shutter, recover the prism at W −3, and tune the telescope at ZW +45°.";
                r.memory="“What came through the telescope was not a star. It was a little road laid out in the dark.”";
                Label(r,0,"Release the observatory shutter","Follow the pale stone to the shutter and press F.");
                Label(r,1,"Recover the optical prism","Press ] and walk left to W −3. Press B and walk toward the prism until it is collected.");
                Label(r,2,"Tune the dune telescope","Follow the pale stone forward and right. Press . for ZW +45°, then F.");
                break;
            case 24:
                r.story="The cistern is shallow in summer, except where the old well turns into W. An echo dropped into one opening returns from a darker place.";
                r.hint="Leave an echo, then answer at the mouth of the hidden well at W −3.";
                r.memory="“There were two lanterns burning down there. We had lowered only one.”";
                Label(r,0,"Leave an echo by the old well","Walk along the flagstones and press F at the seal.");
                Label(r,1,"Answer from the amber well","Press ] and walk left to W −3. Keep the turn, walk forward, and press F at the answering seal.");
                break;
        }
    }

    /// <summary>
    /// Writes the title and the instruction into step i, so i must lie within r.steps.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
}
}
