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
            if (save == null || save.lights == null || save.memories == null) return done;
            int lessons = 0, memories = 0; bool first = false;
            // Eight realms of 17 chambers, 136 in total. Arrays shorter than that simply earn
            // less.
            for (int l = 0; l < 8; ++l)
            {
                int complete = 0;
                for (int c = 0; c < 17; ++c)
                {
                    int index = l * 17 + c;
                    if (index < save.lights.Length)
                    {
                        // Mask of all step bits for the chamber; for example, 3 steps gives 0b111.
                        int steps = (1 << Chronicle.Count(index)) - 1;
                        first |= (save.lights[index] & steps) != 0;
                        if ((save.lights[index] & steps) == steps) { ++lessons; ++complete; }
                    }
                    if (index < save.memories.Length && save.memories[index]) ++memories;
                }
                // A realm counts only when all 17 chambers have every step lit.
                if (complete >= 17) done.Add("realm_" + Chronicle.Ids[l]);
            }
            if (first) done.Add("first_rite");
            if (lessons >= 1) done.Add("first_chamber");
            if (memories >= 1) done.Add("first_memory");
            if (lessons >= 5) done.Add("five_chambers");
            if (memories == 136) done.Add("all_memories");
            // Needs the ending and all 136 chambers lit.
            if (save.ended && lessons >= 136) done.Add("lost_weave");
            return done;
        }
    }
}
