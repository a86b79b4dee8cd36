/*
 * Adds decorative terrace slabs, trim, buttresses and an optional crown along one side of each
 * large solid foundation in a realm. Build picks a style by realm.region and filters realm.boxes
 * to big "Foundation" or "Cliff walk" boxes. It derives orientation and side from realm.chamber
 * plus each foundation's position in that list, then passes each piece to Add. Add maps the
 * along/across offsets onto x or z and drops pieces that would cover the start, exit or a step
 * position. Jitter comes from a System.Random seeded by the realm index, so a realm gets the same
 * layout on every build.
 */
using UnityEngine;

namespace Peltarix {
    /// <summary>Procedural terraces along the edges of each realm's large foundations.</summary>
    internal static class TerraceArt {
        /// <summary>
        /// width is the slab's half depth, and spacing sets roughly one buttress per that length of
        /// slab. overhang adds depth to trim over stone, and crown is the base apex height.
        /// </summary>
        private readonly struct Style {
            public readonly string stone, trim;
            public readonly float width, spacing, overhang, crown;
            public Style(string stone, string trim, float width, float spacing, float overhang, float crown) {
                this.stone = stone; this.trim = trim; this.width = width; this.spacing = spacing; this.overhang = overhang; this.crown = crown;
            }
        }
        /// <summary>
        /// Indexed by realm.region, so regions must be 0 to 7. IsTerrace uses the same table.
        /// </summary>
        private static readonly Style[] Styles = {
            new Style("Abbey limestone", "Dressed coping", 0.42f, 3.15f, 0.24f, 0.75f), new Style("Court sandstone", "Carved sandstone", 0.57f, 3.8f, 0.38f, 0.46f),
            new Style("Vesper brickwork", "Copper capping", 0.34f, 2.85f, 0.23f, 0.86f), new Style("Frozen retaining stone", "Cedar binding", 0.64f, 3.88f, 0.39f, 0.53f),
            new Style("Tidal marble", "Verdigris coping", 0.48f, 3.62f, 0.3f, 0.72f), new Style("Cinder basalt", "Hammered bronze", 0.68f, 3.1f, 0.34f, 0.84f),
            new Style("Mycel slate", "Mineral root cap", 0.35f, 3.95f, 0.28f, 0.58f), new Style("Astral alabaster", "Lapis stringcourse", 0.45f, 3.34f, 0.27f, 0.69f)
        };
        public static void Build(Realm realm) {
            Style st = Styles[realm.region];
            // FindAll returns a separate list, so boxes added below never join the loop. No
            // terrace material name equals "Foundation" or "Cliff walk" either.
            System.Collections.Generic.List<Box4> foundations = realm.boxes.FindAll(b => b.solid && (b.name == "Foundation" || b.name == "Cliff walk") && b.half.x >= 2f && b.half.z >= 2f);
            // For realm 25 the seed is 683 + 25 × 573 = 15008. Every NextDouble call below
            // advances one sequence, so adding or removing a call shifts the jitter of every later
            // piece.
            System.Random r = new System.Random(683 + realm.index * 573);
            Color stone = Color.Lerp(realm.stone, Realm.Hex("B5A994"), 0.22f);
            Color trim = Color.Lerp(stone, realm.accent, 0.39f);
            for (int fi = 0; fi < foundations.Count; fi++) {
                // With chamber 0, foundation 0 runs along x, foundations 1 and 2 run along z, and
                // foundation 3 runs along x again.
                Box4 f = foundations[fi]; Vector4 c = f.center; float top = c.y + f.half.y; bool alongX = (realm.chamber + fi) % 3 == 0;
                float span = alongX ? f.half.x : f.half.z, depth = alongX ? f.half.z : f.half.x;
                // Picks the side of the terrace. With chamber 0, foundations 0 and 1 get +1, and
                // foundations 2 and 3 get -1.
                int edge = ((realm.chamber + fi) % 4) < 2 ? 1 : -1;
                // across places the piece .03 past the foundation's face on that side. halfW is
                // the smaller of half.w - .06 and 2.03 + .31 × (chamber mod 4): half.w 5.67 with
                // chamber 2 gives min(5.61, 2.65) = 2.65.
                float across = edge * (depth + 0.03f), halfW = Mathf.Min(f.half.w - 0.06f, 2.03f + (realm.chamber % 4) * 0.31f);
                // Thin foundations are skipped before any random draw, so they consume none of the
                // sequence.
                if (halfW < 0.32f) continue;
                // Clamps the start's W so the terrace still fits within the foundation's W extent.
                // Centre 1.5, half 5.67 and halfW 2.65 allow -1.52 to 4.52.
                float center = Mathf.Clamp(realm.start.w, c.w - f.half.w + halfW, c.w + f.half.w - halfW);
                float slab = span - 0.25f;
                Add(realm, f, alongX, 0f, across, top - 0.53f, slab, 0.25f, st.width, center, halfW, st.stone, stone);
                Add(realm, f, alongX, 0f, across + edge * 0.09f, top - 0.19f, slab + 0.02f, 0.076f, st.width + st.overhang, center, halfW - 0.05f, st.trim, trim);
                // Held between 2 and 6. Span 10.4 with spacing 3.15 gives floor(20.3 / 3.15) = 6,
                // while span 2 gives 1, which is raised to 2.
                int buttresses = Mathf.Clamp(Mathf.FloorToInt(slab * 2f / st.spacing), 2, 6);
                for (int i = 0; i < buttresses; i++) {
                    // Midpoints are evenly spaced and inset .7 from each end, then jittered by up
                    // to ±.15.
                    float along = Mathf.Lerp(-slab + 0.7f, slab - 0.7f, (i + 0.5f) / buttresses);
                    along += ((float)r.NextDouble() - 0.5f) * 0.3f;
                    float w = st.width + (float)r.NextDouble() * 0.15f, h = 1.08f + (float)r.NextDouble() * 0.44f;
                    Add(realm, f, alongX, along, across + edge * (st.width + 0.17f), top - h * 0.57f, w, h * 0.49f, w * 0.68f, center, halfW - 0.12f, st.stone, stone);
                    // Skips the cap on every third buttress, counted from the chamber offset.
                    if (((i + realm.chamber) % 3) != 1) Add(realm, f, alongX, along, across + edge * (st.width + 0.25f), top - h * 0.92f, w + st.overhang, h * 0.18f, w * 0.8f, center, halfW - 0.17f, st.trim, trim);
                }
                // Only foundations with span of at least 4.5 get a crown. It sits at 72% of the
                // slab toward one end, chosen by chamber parity.
                if (span >= 4.5f) {
                    float apexAlong = slab * (realm.chamber % 2 == 0 ? 0.72f : -0.72f), apexH = st.crown + ((float)r.NextDouble() - 0.5f) * 0.25f;
                    Add(realm, f, alongX, apexAlong, across + edge * (st.width + 0.26f), top + apexH * 0.25f, st.width + 0.13f, apexH * 0.47f, st.width * 0.76f, center, halfW - 0.15f, st.stone, stone);
                    Add(realm, f, alongX, apexAlong, across + edge * (st.width + 0.26f), top + apexH * 0.76f, st.width + 0.24f, 0.066f, st.width * 0.86f, center, halfW - 0.17f, st.trim, trim);
                }
            }
        }
        static void Add(Realm realm, Box4 foundation, bool alongX, float along, float across, float y, float halfAlong, float halfY, float halfAcross, float w, float halfW, string material, Color tint) {
            Vector4 c = foundation.center;
            Vector4 position = new Vector4(c.x + (alongX ? along : across), y, c.z + (alongX ? across : along), w);
            Vector4 half = new Vector4(alongX ? halfAlong : halfAcross, halfY, alongX ? halfAcross : halfAlong, halfW);
            Box4 b = new Box4(position, half, tint, true, material);
            // A piece is dropped, not moved or shrunk, when Contains reports the start or exit
            // with the .62 argument. Random draws already made for it still count.
            if (b.Contains(realm.start, 0.62f) || b.Contains(realm.exit, 0.62f)) return;
            // Reads every step's position, so step positions must be set before Build runs.
            foreach (QuestStep step in realm.steps) if (b.Contains(step.position, 0.62f)) return;
            realm.boxes.Add(b);
        }
        /// <summary>
        /// Recognises terrace pieces by material name for the given region. region must index
        /// Styles.
        /// </summary>
        public static bool IsTerrace(int region, string name) { return name == Styles[region].stone || name == Styles[region].trim; }
    }
}
