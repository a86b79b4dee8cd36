/*
 * Lays out and narrates the final Vesper realms, indices 46 to 50, by writing straight into the
 * shared Realm object. Build clears its box list, fixes the start point, picks seed, memory and
 * exit positions for the index, then adds one foundation box. Describe fills in the story and
 * memory text and the step labels for the same index, then copies the first step's guide into the
 * hint. An index outside 46–50 leaves seeds, exit, memory and step text as they were, yet still
 * gets the foundation box and a hint.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Linq;

namespace Peltarix {
internal static class VesperFinalePlan {
    /// <summary>
    /// Shared X of the aisle where most seeds sit; the start point also uses it.
    /// </summary>
    const float Aisle = -5.2f;
    /// <summary>
    /// Seeds always sit at height .85 on Y, and only X, Z and the W slice vary: Seed(Aisle,1.32f,3)
    /// gives (-5.2, .85, 1.32, 3).
    /// </summary>
    static Vector4 Seed(float x, float z, float w){ return new Vector4(x,.85f,z,w); }
    public static void Build(Realm r){
        // a flips the foundation's W offset for 47 and 49, the two realms whose exits lie at W −3;
        // the others go to W +3. Seeds are written by index, so r.seeds must already hold at least
        // three entries.
        r.boxes.Clear(); r.start = new Vector4(Aisle,0,-8.35f,0); int a=(r.index==47||r.index==49)?-1:1;
        switch(r.index){
        case 46: r.seeds[0]=Seed(Aisle,-4.81f,0); r.seeds[1]=Seed(Aisle,-4.81f,3); r.seeds[2]=Seed(Aisle,1.32f,3); r.memoryAt=new Vector4(-.87f,0,4.43f,3); r.exit=new Vector4(5.75f,0,4.43f,3); break;
        case 47: r.seeds[0]=Seed(Aisle,-4.81f,0); r.seeds[1]=Seed(Aisle,-4.81f,-3); r.seeds[2]=Seed(Aisle,2.47f,-3); r.memoryAt=new Vector4(6.98f,0,2.44f,-3); r.exit=new Vector4(5.29f,0,7.71f,-3); break;
        case 48: r.seeds[0]=Seed(Aisle,-4.81f,0); r.seeds[1]=Seed(Aisle,-2f,3); r.seeds[2]=Seed(-.45f,3.53f,3); r.memoryAt=new Vector4(6.98f,0,3.85f,3); r.exit=new Vector4(5.34f,0,7.76f,3); break;
        case 49: r.seeds[0]=Seed(Aisle,-4.81f,0); r.seeds[1]=Seed(Aisle,-1.45f,-3); r.seeds[2]=Seed(Aisle,4.24f,-3); r.memoryAt=new Vector4(6.8f,0,2.47f,-3); r.exit=new Vector4(5.5f,0,7.67f,-3); break;
        case 50: r.seeds[0]=Seed(Aisle,-4.81f,0); r.seeds[1]=Seed(Aisle,-4.81f,3); r.seeds[2]=Seed(Aisle,1.32f,3); r.memoryAt=new Vector4(-1.15f,0,5.49f,3); r.exit=new Vector4(6.08f,0,5.49f,3); break;
        }
        // The fourth argument equals half the exit's W in every listed case: 3 gives 1.5, and −3
        // gives −1.5 through a. It runs after the switch, so every index gets it.
        r.B(0,-1.84f,0,1.5f*a,10.42f,1.84f,10.33f,5.57f,r.stone,true,"Foundation"); }
    public static void Describe(Realm r){
        switch(r.index){
        case 46:
            r.story="The book used to predict the weather. Once it was left open in a different slice, it started predicting the weather that had already passed.";
            r.memory="“The most beautiful day of the year is missing. It is the one we all remember.”";
            // Steps 0 to 3 are labelled here and up to 4 for realm 50, so r.steps needs that many
            // entries or the write throws.
            Label(r,0,"Leave an echo at the writing table","Walk to the first folio and press F."); Label(r,1,"Read the other margin","Hold C to W +3, press ] and then F."); Label(r,2,"Lift the almanac seal","Reset with B, follow the aisle and press F.");
            Label(r,3,"Find the missing page","Walk forward, then turn right across the terrace to find the missing page."); break;
        case 47:
            r.story="The two clockmakers made their escapements to the same drawing. Each clock still insists that the other strikes first.";
            r.memory="“They agreed that neither clock was wrong. That was the last thing they agreed on.”";
            Label(r,0,"Align the first escapement","Press ] for 90°, Shift + ] for 45° and then F."); Label(r,1,"Set the second escapement","Press B and hold Z to W −3. Press ], . and F."); Label(r,2,"Listen for the shared beat","Press B and move forward. Press Shift + ] and F."); break;
        case 48:
            r.story="The oven was lit to burn an unwanted manuscript. It warms the room in which the book was copied, and leaves the room where it burned cold.";
            r.memory="“The last surviving page is the one the fire began with.”";
            Label(r,0,"Release the scriptorium shutter","Follow the path and press F by the first furnace marker."); Label(r,1,"Lift the singed folio","Hold C to W +3 and walk forward. Press F to take the folio."); Label(r,2,"Bring it to the receiving desk","Walk forward and then right toward the receiving desk. Press F."); break;
        case 49:
            r.story="All the merchants have packed away their stalls except one. She has not decided whether the afternoon is over.";
            r.memory="“We left an apple on the counter in case anyone came after winter.”";
            Label(r,0,"Find the merchant’s last note","Follow the pennants to find the note beside the stall."); Label(r,1,"Leave an echo at the fruit counter","Hold Z to W −3. Follow the flags and press F at the counter."); Label(r,2,"Sound the market chime","Continue down the lane. Press . twice for ZW +90°, then F."); break;
        case 50:
            r.story="The city lost its hours one at a time. When the clocks stopped, residents discovered they could walk from one year to the next by taking the right street.";
            r.memory="“I forgot my keys and went back. By then the city was young again.”";
            Label(r,0,"Lift the city’s last hour","Follow the stones and press F beside the fallen hour."); Label(r,1,"Restore it to the city’s other fold","Hold C to W +3 and press F."); Label(r,2,"Release the final terrace","Continue up the lane and press F at the control."); Label(r,3,"Leave a guardian at the terrace","Walk forward, then right. Press F to leave an echo."); Label(r,4,"Perform the last turning of Vesper","At the arch press B, ], . twice and F. Reset with B to depart."); break;
        }
        // This is copied after the switch, so the hint always opens on the first step's guide. For
        // an unlisted index it is whatever step 0 already held.
        r.hint=r.steps[0].instruction;
    }
    /// <summary>
    /// Sets the title and guide of step i in place; the number of steps is never changed.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){ r.steps[i].name=title; r.steps[i].instruction=guide; }
}
}
