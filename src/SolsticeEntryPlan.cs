/*
 * Lays out and narrates the solstice entry realms 17, 18 and 19, and any other index falls through
 * to a fourth shared layout and text. Build clears the boxes, fixes the start on the aisle, and
 * places the seeds, exit and memory point. It ends with the r.B call whose fourth argument follows
 * the exit's W. Describe sets the story, hint, memory and step labels along the same branches;
 * realm 17 and the fallback get two steps, and realms 18 and 19 get three.
 */
using UnityEngine;
namespace Peltarix{
internal static class SolsticeEntryPlan
{
    /// <summary>
    /// X of the aisle shared by the start and by every first seed.
    /// </summary>
    const float Aisle=-5.2f;
    public static void Build(Realm r)
    {
        r.boxes.Clear();
        // Unlike the rime plans, every realm here starts at x −5.2, z −8.35, W 0.
        r.start=new Vector4(Aisle,0,-8.35f,0);
        if(r.index==17){
            // Realm 17 puts its memory point at the left edge, x −7.92, while 18, 19 and the
            // fallback put it near the right edge.
            r.exit=new Vector4(4.86f,0,7.58f,3);r.memoryAt=new Vector4(-7.92f,0,5.38f,3);
            r.seeds[0]=new Vector4(Aisle,.85f,-4.8f,0);
            r.seeds[1]=new Vector4(Aisle,.85f,.52f,3);
        }else if(r.index==18){
            r.exit=new Vector4(4.83f,0,7.36f,3);r.memoryAt=new Vector4(7.82f,0,1.23f,3);
            r.seeds[0]=new Vector4(Aisle,.85f,-4.76f,0);
            r.seeds[1]=new Vector4(Aisle,.85f,-4.76f,3);
            r.seeds[2]=new Vector4(-1.70f,.85f,3.12f,3);
        }else if(r.index==19){
            // Realm 19 is the only branch on the W −3 side; its seeds 1 and 2, exit and memory
            // point all share that W.
            r.exit=new Vector4(5.74f,0,7.72f,-3);r.memoryAt=new Vector4(7.88f,0,-2.84f,-3);
            r.seeds[0]=new Vector4(Aisle,.85f,-4.86f,0);
            r.seeds[1]=new Vector4(Aisle,.85f,-1.35f,-3);
            r.seeds[2]=new Vector4(-1.20f,.85f,4.20f,-3);
        }else{
            r.exit=new Vector4(5.53f,0,7.32f,3);r.memoryAt=new Vector4(8.25f,0,2.88f,3);
            r.seeds[0]=new Vector4(Aisle,.85f,-4.72f,0);
            r.seeds[1]=new Vector4(Aisle,.85f,1.12f,3);
        }
        // The fourth argument is half the exit's W: 1.5 for the W +3 branches and −1.5 for realm
        // 19.
        r.B(0,-1.76f,0,r.exit.w*.5f,10.4f,1.76f,10.35f,5.68f,r.stone,true,"Foundation");
    }

    /// <summary>
    /// Unlike the Rime plans, each branch sets the hint explicitly rather than copying the first
    /// step.
    /// </summary>
    public static void Describe(Realm r)
    {
        // The branches match Build's, so any index other than 17 to 19 gets the palm text, which
        // pairs with the fallback layout.
        if(r.index==17){
            r.story="The southern courts kept a piece of the morning in each glazed brick. When the door turned, those mornings began to rise at different hours.";
            r.hint="Find the sapphire emblem. The entrance lens waits at W +3 and needs XW +45°.";
            r.memory="“The builders never called it blue. They called it the color of the hour before the sun.”";
            Label(r,0,"Discover the sapphire emblem","Follow the glazed path until you collect the emblem.");
            // Step 1 is the last one for realm 17, so r.steps needs two entries here and three for
            // realms 18 and 19.
            Label(r,1,"Tune the entrance lens","Press ], walk right to W +3, then press B. Walk under the vault. Press Shift + ] for XW +45°, then F.");
        }else if(r.index==18){
            r.story="The water seller made the same journey every afternoon. Only her last jug reached the market on both sides of W.";
            r.hint="Set the roadside lens, answer its matching lens at W +3, then align the courtyard lens.";
            r.memory="“If the stall is closed, leave a blue jug under the shade. I will find it from the other street.”";
            Label(r,0,"Align the road lens","Follow the pavers to the lens. Press ] for XW +90°, then F.");
            Label(r,1,"Answer from the shaded road","Keep the XW turn and walk right to W +3. Press . for ZW +45°, then F.");
            Label(r,2,"Restore the market lens","Press B. Follow the road forward and right to the lens. Press Shift + ] for XW +45°, then F.");
        }else if(r.index==19){
            r.story="The sundial fell into a cistern. Its gnomon still casts a shadow on the part of the dial that stayed dry across W.";
            r.hint="Open the old sluice. Recover its bronze weight at W −3 and carry it around the sunken dial.";
            r.memory="“The water reached the three o’clock mark. I do not remember seeing the hour itself go under.”";
            Label(r,0,"Open the cistern sluice","Follow the pale path to the control and press F.");
            Label(r,1,"Lift the submerged bronze weight","Press ], walk left to W −3, and press B. Walk to the weight and press F.");
            Label(r,2,"Return the weight to the dry dial","Continue forward and right around the pool. Press F to deliver the weight.");
        }else{
            r.story="When the last date palm died, its keepers cast each leaf in bronze. Its reflection carried on growing over a courtyard that has no sun.";
            r.hint="Find the first bronze frond, then leave an echo by the cast palm at W +3.";
            r.memory="“The old tree gives good shade. I would not have believed it could remember that much.”";
            Label(r,0,"Find the first bronze frond","Walk along the glazed tiles until the lost frond is collected.");
            Label(r,1,"Leave an echo beside the cast palm","Press ], walk right to W +3, and press B. Walk to the shade and press F.");
        }
    }

    /// <summary>
    /// Writes the title and the instruction into step i, so i must lie within r.steps.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}
}
}
