/*
 * Lays out and narrates the middle Vesper realms, indices 38 to 41, filling the shared Realm in
 * place. Build clears the boxes, sets the start, exit, memory and seed points for the index and
 * adds a foundation. Describe writes the story, memory and step labels and takes the hint from
 * step 0. Realm 38 is the exception: it starts on X 0 rather than the aisle and builds its own
 * three-box layout instead of the shared foundation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Linq;

namespace Peltarix {
internal static class VesperMiddlePlan {
    const float Aisle = -5.2f;
    public static void Build(Realm r) {
        // Only realm 38 starts at X 0; every other index starts on the aisle at Z −8.35, W 0.
        r.boxes.Clear(); r.start = new Vector4(r.index == 38 ? 0 : Aisle,0,-8.35f,0);
        // Cases 39 to 41 fall through to the foundation call after the switch, which passes half
        // of exit.w as its fourth argument: W −3 in 39 gives −1.5, and W +3 in 40 gives 1.5. An
        // index outside 38–41 keeps the previous exit and seeds yet still gets that foundation.
        switch(r.index) {
        case 38:
            r.exit = new Vector4(0, 0, 8.02f, 4); r.memoryAt = new Vector4(6.9f, 0, 4.98f, 4);
            r.seeds[0] = new Vector4(0, .85f, -4.8f, 0);
            // This returns rather than breaks, so the shared foundation below is skipped. These
            // three boxes, the middle one named as the crossing, make up the whole floor of realm
            // 38.
            r.B(-.33f, -1.83f, -6.15f, 1.84f, 6.41f, 1.83f, 4.15f, 3.75f, r.stone, true, "Foundation"); r.B(0, -.27f, .23f, 4, 1.36f, .27f, 2.23f, 1.44f, r.stone, true, "Vesper crossing"); r.B(.25f, -1.79f, 6.44f, 4, 10.02f, 1.79f, 3.98f, 1.47f, r.stone, true, "Foundation"); return;
        case 39: r.exit = new Vector4(4.56f, 0, 7.86f, -3); r.memoryAt = new Vector4(7.54f, 0, 2.89f, -3); r.seeds[0] = new Vector4(Aisle, .85f, -4.81f, 0); r.seeds[1] = new Vector4(Aisle, .85f, -4.81f, -3); r.seeds[2] = new Vector4(Aisle, .85f, 2.12f, -3); break;
        case 40: r.exit = new Vector4(6.45f, 0, 4.23f, 3); r.memoryAt = new Vector4(7.46f, 0, 7.72f, 3); r.seeds[0] = new Vector4(Aisle, .85f, -4.81f, 0); r.seeds[1] = new Vector4(Aisle, .85f, -4.81f, 3); r.seeds[2] = new Vector4(-1.19f, .85f, 4.23f, 3); break;
        // Only two seeds are set for realm 41, so r.seeds[2] keeps whatever value it held before.
        case 41: r.exit = new Vector4(5.39f, 0, 7.56f, -3); r.memoryAt = new Vector4(7.75f, 0, 3.1f, -3); r.seeds[0] = new Vector4(Aisle, .85f, -4.8f, 0); r.seeds[1] = new Vector4(Aisle, .85f, 1.31f, -3); break;
        } r.B(0, -1.83f, 0, r.exit.w * .5f, 10.42f, 1.83f, 10.36f, 5.58f, r.stone, true, "Foundation"); }
    public static void Describe(Realm r) {
        switch(r.index) {
        case 38:
            r.story="The copper bob has swung since the bridge fell. Its return stroke marks the place where the span still stands.";
            r.memory="“Every swing was the same length, but half of them arrived from the wrong direction.”";
            // Realm 38 has a single step, so only steps[0] is written.
            Label(r,0,"Release the pendulum crossing","Press F at the clock control. With the view reset, hold C to W +4, then follow the walnut span.");break;
        case 39:
            r.story="Each red lantern remembers the keeper who lit it. One flame moved across W and left a cold cage behind.";
            r.memory="“When they called for lights out, the darkest lantern was the last one anyone could put out.”";
            Label(r,0,"Leave an echo at the first lantern","Follow the flagstones and press F at the first seal."); Label(r,1,"Answer from the red vault","Hold Z to W −3 with the view reset, then press ] and F."); Label(r,2,"Open the far vault","Press B and follow the aisle to the far control. Press F.");break;
        case 40:
            r.story="Each entry in the gilded index leads to a street that appears at only one hour of the day. The last folio points somewhere the town no longer has a name for.";
            r.memory="“A name was scratched out of the index. There were still footsteps in its street the next morning.”";
            Label(r,0,"Set the first index lens","Follow the paving and press F with both axes reset."); Label(r,1,"Read the hidden register","Hold C to W +3 with the view reset. Press ], then . and F."); Label(r,2,"Tune the last index lens","Press B. Walk forward and then right. Press Shift + ] for XW +45°, then F.");break;
        case 41:
            r.story="The astronomer tied a piece of paper to every ripe apricot. One fruit fell into the missing depth before she could write its number.";
            r.memory="“The apricot that ripened last had a star-shaped stone.”";
            Label(r,0,"Release the orchard gate","Follow the pale stones and press F at the orchard seal."); Label(r,1,"Recover the apricot","Hold Z to reach W −3. Walk to the fruit beneath the tree and press F.");break;
        }
        // Set after the switch, so the hint is always the first step's guide, or the stale step 0
        // text for an unlisted index.
        r.hint=r.steps[0].instruction;
    }
    /// <summary>
    /// Overwrites the title and guide of an existing step i; r.steps must already be long enough.
    /// </summary>
    static void Label(Realm r,int i,string title,string guide){ r.steps[i].name=title; r.steps[i].instruction=guide; }
}
}
