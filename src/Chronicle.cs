/*
 * Holds the region tables and chamber titles, and turns one chamber's seeds into its ordered list
 * of quest steps. Ids through Cloth and the rows of Titles are parallel: each has eight entries,
 * one per region. Title, Count and Theme split a stage number into a region (stage /
 * Campaign.PerRegion) and a chamber (stage % Campaign.PerRegion). Quests reads a Realm's chamber,
 * region, seeds, memoryAt and exit, and fills r.steps. It then builds the story, hint and memory
 * text from the first step and the chamber title. QuestStep carries one objective: its position,
 * rite, text, target XW and ZW angles in degrees, and an effect code.
 */
using UnityEngine;

namespace Peltarix
{
    /// <summary>
    /// One objective, marked Serializable so Unity can serialize it. Quests passes an effect other
    /// than -1 only for Mechanism steps, as 0 or 1.
    /// </summary>
    [System.Serializable]
    public class QuestStep
    {
        public Vector4 position; public Rite rite; public string name, instruction; public float xw, zw; public int effect = -1;
        /// <summary>
        /// The optional parameters default to no turn (0, 0) and effect -1, so Discover, Carry,
        /// Deliver and Echo steps need only a position, a rite and their text.
        /// </summary>
        public QuestStep(Vector4 p, Rite kind, string title, string help, float x=0,float z=0,int change=-1){position=p;rite=kind;name=title;instruction=help;xw=x;zw=z;effect=change;}
        /// <summary>
        /// Applies the XW turn (axes 0 and 3) and then the ZW turn (axes 2 and 3), each converted
        /// from degrees to radians. For example, xw 90 and zw 45 pass about 1.571 and 0.785 to
        /// Rotate.
        /// </summary>
        public Frame4 Orientation(){Frame4 f=new Frame4();f.Rotate(0,3,xw*Mathf.Deg2Rad);f.Rotate(2,3,zw*Mathf.Deg2Rad);return f;}
    }
    public static class Chronicle
    {
        /// <summary>
        /// All eight region tables share one index, so a single region number selects a matching
        /// id, name, season label, outfit and palette.
        /// </summary>
        public static readonly string[] Ids={"vernal","solstice","vesper","rime","tide","cinder","mycel","astral"};
        public static readonly string[] Names={"The Vernal Abbey","The Solstice Courts","The Vesper Horologium","The Rimebound Crown","The Tidal Republic","The Cinder Dominion","The Mycelial Dream","The Astral Concord"};
        public static readonly string[] Seasons={"SPRING · BLOSSOM & IVORY","SUMMER · SANDSTONE & LAPIS","AUTUMN · COPPER & CRIMSON","WINTER · TIMBER & ICE","MONSOON · MARBLE & VERDIGRIS","FIRE SEASON · OBSIDIAN & BRONZE","ETERNAL NIGHT · ROOT & AMETHYST","FOUR SEASONS · ALABASTER & GOLD"};
        public static readonly string[] OutfitNames={"Blossom pilgrim","Indigo sunfarer","Copper archivist","Ivory winterguard","Storm navigator","Bronze ashwarden","Violet dreamkeeper","Gilded starweaver"};
        /// <summary>
        /// Stone, Accent, Sky and Cloth hold six-character hex color strings, which C converts into
        /// Colors through Realm.Hex.
        /// </summary>
        public static readonly string[] Stone={"E1DACA","D7AC71","A65F42","768DAB","AEC4C6","443B3A","8876A5","EEE5D3"};
        public static readonly string[] Accent={"E8A6C0","43BCCB","E3AE52","B3ECFF","73D7C8","F98935","BD8FEF","F6D98D"};
        public static readonly string[] Sky={"597A78","4A7191","5B3B48","1C3558","2B4B63","371E2D","231D46","4B426E"};
        public static readonly string[] Cloth={"3C5267","283E92","712D43","DFE4E8","286D79","754431","6D3E91","E8D5B0"};
        /// <summary>
        /// There is one row per region, and each row holds 17 chamber titles. A stage whose region
        /// index reaches 8, or whose chamber index reaches 17, throws when indexed.
        /// </summary>
        static readonly string[][] Titles=new[]{
            new[]{"The First Blossom","The Sealed Rosehouse","The Gardener’s Echo","The Rain Bell","The Hanging Orchard","The Glass Seed","The Moss Choir","The Swan Stair","The Thornless Prison","The Fourfold Lily","The Perfumer’s Passage","The Dawn Conservatory","The Root Library","The Broken Trellis","The Petal Compass","The Sleeping Fountain","The Abbey Awakes"},
            new[]{"The Sapphire Vestibule","The Water Seller’s Road","The Sunken Sundial","The Bronze Palm","The Mirrored Hammam","The Blue Caravanserai","The Dune Telescope","The Amber Cistern","The Sultan’s Impossible Door","The Peacock Mosaic","The Windcatcher Stair","The Salt Observatory","The Hidden Aqueduct","The Noon Shadow","The Courtyard of Seven Suns","The Glass Oasis","The Solstice Engine"},
            new[]{"The Clockmaker’s Arrival","The Copper Orrery","The Falling Leaf Library","The Bell Without a Tower","The Pendulum Bridge","The Red Lantern Vault","The Gilded Index","The Astronomer’s Apricot Tree","The Folded Belfry","The Brass Meridian","The Hourglass Conservatory","The Rainy Rotunda","The Unwritten Almanac","The Twin Escapements","The Ember Manuscript","The Last Autumn Market","The Unwound City"},
            new[]{"The Snowbound Threshold","The Frostglass Chapel","The Wolf’s Silent Hall","The Aurora Spindle","The Frozen Causeway","The Hearth Across Winter","The Silver Antler Gate","The Glacier Stair","The Snowblind Observatory","The Icebound Reliquary","The Northern Loom","The Blue Crevasse","The Starless Longhouse","The Thaw Bell","The Rime Mirror","The White Raven Tower","The Crown of Winter"},
            new[]{"The Drowned Piazza","The Coral Tribunal","The Rainmaker’s Valve","The Moonlit Ferry","The Sea Glass Archive","The Flooded Opera","The Verdigris Exchange","The Pearl Stair","The Lighthouse Within","The Tidemark Garden","The Broken Sluice","The Saltwater Cloister","The Lantern Regatta","The Hidden Reservoir","The Storm Organ","The Last Dry Balcony","The Republic Returns"},
            new[]{"The Ashen Procession","The Obsidian Lens","The Bronze Foundry","The Ember Offering","The Magma Causeway","The Cinder Reliquary","The Anvil Choir","The Furnace Stair","The Black Sun Temple","The Molten Meridian","The Iron Orchard","The Smelter’s Labyrinth","The Golden Fault","The Paired Crucibles","The Dragon’s Vent","The Last Coal","The Dominion Rekindled"},
            new[]{"The First Whisper","The Spore Cathedral","The Remembering Root","The Violet Chime","The Mycelium Crossing","The Dream in a Jar","The Bonewhite Choir","The Mushroom Stair","The Heartwood Prison","The Sleeping Moth","The Blue Root Labyrinth","The Luminous Grove","The Memory of Rain","The Twin Dreamers","The Amethyst Vein","The Last Firefly","The Sanctuary Sings"},
            new[]{"The Garden Between Seasons","The Alabaster Lens","The Echo of Spring","The Summer Meridian","The Autumn Crossing","The Winter Star","The Four Season Choir","The Celestial Stair","The Chamber Outside","The Ringed Moon","The Unbroken Horizon","The Floating Calendar","The Promise of Rain","The Twin Constellations","The Gilded Infinity","The Final Turning","The World Made Whole"}};
        /// <summary>
        /// Integer division selects the region row, and the remainder selects the title within that
        /// row.
        /// </summary>
        public static string Title(int stage)=>Titles[stage/Campaign.PerRegion][stage%Campaign.PerRegion];
        public static Color C(string hex)=>Realm.Hex(hex);
        /// <summary>
        /// The 17 values match the number of steps Quests leaves for each chamber position: 1 for
        /// chambers 4 and 8, 2 for 0, 3, 7 and 11, 4 for 12, 5 for 16, and 3 for the rest.
        /// </summary>
        public static int Count(int stage)=>new[]{2,3,3,2,1,3,3,2,1,3,3,2,4,3,3,3,5}[stage%Campaign.PerRegion];
        /// <summary>
        /// Produces the region's season label, then " · ", then the chamber title.
        /// </summary>
        public static string Theme(int stage)=>Seasons[stage/Campaign.PerRegion]+" · "+Title(stage);
        // Adds quest steps to one chamber after its layout and seeds exist.
        public static void Quests(Realm r)
        {
            // The meridian cycles through 0, 45, 90 and 135 degrees as chamber plus region grows.
            // For example, chamber 5 in region 2 gives (5 + 2) % 4 = 3, which is 135°.
            int i=r.chamber, meridian=45*((i+r.region)%4);
            // Each anchor sits 0.85 below its seed on Y, which undoes the 0.85 lift that the
            // Cinder plans' Seed helpers add. seeds[2] is read for every chamber, even when a
            // branch never uses c, so seeds needs at least three entries.
            Vector4 a=r.seeds[0]-new Vector4(0,1,0,0)*0.85f, b=r.seeds[1]-new Vector4(0,1,0,0)*0.85f, c=r.seeds[2]-new Vector4(0,1,0,0)*0.85f;
            // Chooses one of seven step patterns, and each region shifts the choice by two. For
            // example, chamber 3 in region 1 gives (3 + 2) % 7 = 5. Chamber 0 ignores kind.
            int kind=(i+r.region*2)%7;
            // Each of these arrays holds two step names followed by their two instructions. The
            // lens strings embed the meridian, so the text and the xw passed to the step always
            // agree.
            string[] carry={"Lift the seasonal relic","Carry it to the waiting altar","Press F beside the relic. It follows you through four-dimensional space.","Bring the relic to this altar and press F. Its hidden depth differs from the relic’s."};
            string[] lens={"Wake the realm’s lens","Align the awakened seal","Stand at the lens, reset B, turn XW to "+meridian+"°, then press F.","Reset B. Turn XW to "+meridian+"° and press F."};
            string[] resonance={"Tune the second axis","Answer from another depth","Reset B, rotate ZW with G to 45°, then press F.","Your echo remains at its original W. Reset B, turn XW 90°, then press F here."};
            // Each branch adds two or three steps, and every Lens or Resonance step is given the
            // same xw and zw angles that its instruction tells the player to turn.
            if(i==0){r.steps.Add(new QuestStep(a,Rite.Discover,"Find the lost emblem","Walk into the hidden chamber and recover its emblem."));r.steps.Add(new QuestStep(b,Rite.Lens,lens[0],lens[2],meridian));}
            else if(kind==0){r.steps.Add(new QuestStep(a,Rite.Carry,carry[0],carry[2]));r.steps.Add(new QuestStep(b,Rite.Deliver,carry[1],carry[3]));r.steps.Add(new QuestStep(c,Rite.Lens,lens[1],lens[3],meridian));}
            else if(kind==1){r.steps.Add(new QuestStep(a,Rite.Mechanism,"Open the folded passage","Press F at the control. A wall will withdraw along the fourth direction.",0,0,0));r.steps.Add(new QuestStep(b,Rite.Discover,"Enter the revealed chamber","The passage is open. Reach the relic beyond it."));r.steps.Add(new QuestStep(c,Rite.Resonance,resonance[0],resonance[2],0,45));}
            else if(kind==2){r.steps.Add(new QuestStep(a,Rite.Echo,"Leave an echo on the first seal","Press F to leave a four-dimensional echo holding this seal."));r.steps.Add(new QuestStep(b,Rite.Resonance,resonance[1],resonance[3],90));r.steps.Add(new QuestStep(c,Rite.Mechanism,"Release the echo bridge","Press F to unfold the sealed threshold.",0,0,0));}
            else if(kind==3){r.steps.Add(new QuestStep(a,Rite.Lens,"Turn the first meridian","Reset B; XW "+meridian+"°. Press F at the lens.",meridian));r.steps.Add(new QuestStep(b,Rite.Resonance,"Combine two turns","Reset B; first XW 90° with ], then ZW 45° with G. Press F.",90,45));r.steps.Add(new QuestStep(c,Rite.Lens,"Restore the final meridian","Reset B; XW 45°. Press F.",45));}
            else if(kind==4){r.steps.Add(new QuestStep(a,Rite.Mechanism,"Unseal the distant crossing","Press F. The blocking seal withdraws along W.",0,0,1));r.steps.Add(new QuestStep(b,Rite.Carry,"Recover the stranded vessel","Press F to lift the vessel from the far side."));r.steps.Add(new QuestStep(c,Rite.Deliver,"Return the vessel to its cradle","Carry the vessel through W and press F at the cradle."));}
            else if(kind==5){r.steps.Add(new QuestStep(a,Rite.Discover,"Find the realm’s forgotten note","Explore the missing depth until the note meets your slice."));r.steps.Add(new QuestStep(b,Rite.Echo,"Leave a voice in the stone","Press F to hold this place with your echo."));r.steps.Add(new QuestStep(c,Rite.Resonance,"Complete the spatial chord","Reset B, turn ZW 90° with G, then press F.",0,90));}
            else {r.steps.Add(new QuestStep(a,Rite.Carry,"Gather the sleeping heart","Press F to take the heart into your care."));r.steps.Add(new QuestStep(b,Rite.Deliver,"Plant the heart in another fold","Press F at the altar; its W coordinate is part of the answer."));r.steps.Add(new QuestStep(c,Rite.Mechanism,"Restore the chamber’s architecture","Press F to withdraw the threshold’s seal along W.",0,0,1));}
            // Chambers 3, 7 and 11 are never chamber 0, so the kind branch has already added three
            // steps; RemoveRange(2, 1) drops the third and keeps two.
            if(i==3||i==7||i==11){r.steps.RemoveRange(2,r.steps.Count-2);}
            // Chambers 4 and 8 discard the pattern and keep a single step: a Mechanism step at
            // anchor a for chamber 4, and a Resonance step at anchor b for chamber 8.
            if(i==4){r.steps.Clear();r.steps.Add(new QuestStep(a,Rite.Mechanism,"Unfold the departure crossing","Reach this control and press F. Then explore the hidden route to the gate.",0,0,0));}
            if(i==8){r.steps.Clear();r.steps.Add(new QuestStep(b,Rite.Resonance,"Find the chamber’s impossible alignment","Reset B; first XW 90° with ], then ZW 45° with G. Press F at the instrument.",90,45));}
            // Chambers 12 and 16 add steps after the pattern instead. These steps sit at memoryAt
            // or, for chamber 16's final turning, at the exit, and are used without the 0.85
            // offset.
            if(i==12)r.steps.Add(new QuestStep(r.memoryAt,Rite.Discover,"Recover the hidden epilogue","Search the chamber’s quietest fold before departing."));
            if(i==16){r.steps.Add(new QuestStep(r.memoryAt,Rite.Echo,"Leave the realm a guardian","Press F to leave your echo watching over the restored realm."));r.steps.Add(new QuestStep(r.exit,Rite.Resonance,"Perform the realm’s final turning","At the departure gate: reset B, turn XW 90° and ZW 90°, then press F.",90,90));}
            // Every path above leaves at least one step, so steps[0] always exists. The title
            // comes from r.index, while the step pattern came from r.chamber.
            r.story="In "+r.name+", "+Title(r.index).ToLowerInvariant()+" has slipped out of harmony. "+r.steps[0].instruction+" Each restoration reveals a different way that places can meet in four dimensions.";
            // The hint names the first step, since completion state is not tracked here.
            r.hint="CURRENT RITE · "+r.steps[0].name+"\n"+r.steps[0].instruction+"\nF interacts. The compass follows the next objective; J preserves the chamber’s memory.";
            r.memory="“"+Title(r.index)+"” — A place is not defined by the direction from which we first saw it.";
        }
    }
}
