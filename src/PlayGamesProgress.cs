/*
 * Turns a JourneySave into the list of milestone ids it has earned. It does this by counting fully
 * lit chambers, chambers with a lit step, collected memories and fully lit regions.
 */
using System.Collections.Generic;

namespace Peltarix
{
    /// <summary>Stable, platform-independent progress.</summary>
    public static class PlayGamesProgress
    {
        /// <summary>Returns each threshold the player has earned exactly once.</summary>
        public static List<string> Earned(JourneySave save)
        {
            List<string> done = new List<string>();
            // A null save or missing arrays yields an empty list rather than an error.
            if (save == null || save.lights == null || save.memories == null) return done;
            int litChambers = 0, memories = 0; bool first = false;
            for (int region = 0; region < Campaign.Regions; ++region)
            {
                int complete = 0;
                for (int c = 0; c < Campaign.PerRegion; ++c)
                {
                    int index = region * Campaign.PerRegion + c;
                    // Chambers past the end of either array count as unlit or unremembered.
                    if (index < save.lights.Length)
                    {
                        // Builds a mask with one bit per step: 3 steps give 0b111 = 7. Any set bit
                        // counts toward first_rite, and all bits set makes the chamber lit.
                        int steps = (1 << Chronicle.Count(index)) - 1;
                        first |= (save.lights[index] & steps) != 0;
                        if ((save.lights[index] & steps) == steps) { ++litChambers; ++complete; }
                    }
                    if (index < save.memories.Length && save.memories[index]) ++memories;
                }
                // A region counts only when every one of its chambers is fully lit.
                if (complete >= Campaign.PerRegion) done.Add("realm_" + Chronicle.Ids[region]);
            }
            if (first) done.Add("first_rite");
            if (litChambers >= 1) done.Add("first_chamber");
            if (memories >= 1) done.Add("first_memory");
            if (litChambers >= 5) done.Add("five_chambers");
            if (memories == Campaign.Count) done.Add("all_memories");
            // Needs the ended flag and every chamber lit.
            if (save.ended && litChambers >= Campaign.Count) done.Add("lost_weave");
            return done;
        }
    }
}
