/*
 * Scene data for PeltarixGame, held entirely in static readonly fields that are filled once,
 * during static initialization of the type, and then read by the rest of the partial class. Most
 * tables hold eight entries, and the ones whose names carry a court word follow the court order
 * set by CourtPortals. Colours are stored as six-digit hex strings, terrain data sits in a tuple
 * array, and SceneSolids maps court, prop and tree names to arrays of PropSolid values. There are
 * no methods here, so the tables impose no call order, only agreements on position and key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame
    {
        /// <summary>
        /// Eight court names, in the order Vernal, Solstice, Vesper, Rime, Tidal, Cinder, Mycel,
        /// Astral. PerimeterSets and InkMonuments follow this order through the court word in each
        /// of their strings, and the other eight-entry tables share its length. The same strings
        /// appear as SceneSolids keys, where all eight entries go through Pair with .69 and .69 as
        /// the middle arguments and differ only in their first and last values. The default string
        /// comparer matches keys by exact, case-sensitive spelling, so a name changed here no
        /// longer equals its SceneSolids counterpart.
        /// </summary>
        static readonly string[] CourtPortals =
        {
            "CourtVernal","CourtSolstice","CourtVesper","CourtRime","CourtTidal","CourtCinder","CourtMycel","CourtAstral"
        };
        /// <summary>
        /// Eight stone texture paths, written without file extensions and split between the
        /// Materials and SeasonMaterials folders. Two paths repeat, counting from zero: rock_face
        /// at positions 5 and 6, and marble_01 at positions 4 and 7. Those positions therefore
        /// share a texture, and any difference between them has to come from other tables. The
        /// three tint arrays below have the same eight-entry length, so keeping one position per
        /// court across all four arrays depends on making every insertion or removal in all of them
        /// at once.
        /// </summary>
        static readonly string[] CourtStoneTextures =
        {
            "Materials/mossy_stone_wall","SeasonMaterials/white_sandstone_bricks","SeasonMaterials/medieval_red_brick",
            "SeasonMaterials/marble_cliff_01","SeasonMaterials/marble_01","Materials/rock_face",
            "Materials/rock_face","SeasonMaterials/marble_01"
        };
        /// <summary>
        /// Stone tints, one per position, as six-digit hex strings with no leading '#' and no alpha
        /// digits. This is the same form as the literals handed to Realm.Hex on the colour line
        /// below. A string with a '#', or with seven or eight characters, would differ in shape
        /// from every entry here, so a new tint should follow this six-digit form.
        /// </summary>
        static readonly string[] CourtStoneTints = { "A4A18A","D7BD91","B6997F","AFBDC4","C2C6B3","74605A","9985A2","D4C5A9" };
        /// <summary>
        /// Trim tints, in the same hex form as CourtStoneTints. At every position the trim string
        /// differs from the stone string, for example A7A285 against A4A18A at position 0. Trim and
        /// stone are therefore two separate values per position, and editing one leaves the other
        /// unchanged.
        /// </summary>
        static readonly string[] CourtTrimTints = { "A7A285","B89A72","8D6753","8896A0","9BAEAA","684D43","786986","B3A587" };
        /// <summary>
        /// Inlay tints, the third per-position colour after stone and trim, again as eight
        /// six-digit hex strings. All three tint arrays need to keep eight entries to stay the same
        /// length as CourtPortals and CourtStoneTextures. Reading position 7 of a C# array that has
        /// only seven entries throws IndexOutOfRangeException.
        /// </summary>
        static readonly string[] CourtInlayTints = { "537865","46777D","966B43","657F8E","447A6F","91583C","816590","7A809C" };
        /// <summary>
        /// Eight tree model names, one per position, with repeats: island_tree_02 at positions 0
        /// and 7, jacaranda_tree at 1 and 6, and pine_tree_01 at 2 and 3. Four of the five distinct
        /// names (island_tree_02, island_tree_01, pine_tree_01 and jacaranda_tree) have SceneSolids
        /// entries, each a single solid at 0,0. root_cluster_01, at position 5, has no SceneSolids
        /// entry, and it also appears at position 5 of ChamberGroundcover.
        /// </summary>
        static readonly string[] ChamberTrees = { "island_tree_02", "jacaranda_tree", "pine_tree_01", "pine_tree_01", "island_tree_01", "root_cluster_01", "jacaranda_tree", "island_tree_02" };
        /// <summary>
        /// Scale factors paired by position with ChamberTrees, ranging from .22 to .87. A repeated
        /// tree name carries a different scale at each of its positions, so every position keeps
        /// its own size even for the same model. For example, pine_tree_01 is .45 at position 2 and
        /// .49 at position 3, jacaranda_tree is .25 at 1 and .22 at 6, and island_tree_02 is .87 at
        /// 0 and .73 at 7. Swapping a tree name without revisiting its scale leaves the old factor
        /// on the new model.
        /// </summary>
        static readonly float[] ChamberTreeScale = { .87f, .25f, .45f, .49f, .72f, .58f, .22f, .73f };
        /// <summary>
        /// Groundcover model names paired by position with ChamberTrees. grass_medium_01,
        /// flower_heliophila and shrub_01 each appear twice (at positions 0 and 4, 1 and 7, and 2
        /// and 6), while fir_sapling and root_cluster_01 appear once each. None of these names is a
        /// SceneSolids key. Position 5 holds root_cluster_01 in both this array and ChamberTrees.
        /// </summary>
        static readonly string[] ChamberGroundcover = { "grass_medium_01", "flower_heliophila", "shrub_01", "fir_sapling", "grass_medium_01", "root_cluster_01", "shrub_01", "flower_heliophila" };
        /// <summary>
        /// Seventeen 2D points, so this table does not share the eight-entry length of the court
        /// arrays, and position i here is not bound to position i there by length. Every x value
        /// has a magnitude between .47 and .67, so no point sits near x = 0. The y values span from
        /// -.58 to .8. Some points lie close together, such as (-.62,.59) and (-.51,.58), or
        /// (.6,.62) and (.6,.49).
        /// </summary>
        static readonly Vector2[] CourtCenters = {
            new Vector2(.47f,.7f), new Vector2(-.51f,.58f), new Vector2(.62f,-.34f), new Vector2(-.54f,.26f), new Vector2(.49f,.36f),
            new Vector2(.6f,.62f), new Vector2(-.57f,-.37f), new Vector2(-.62f,.59f), new Vector2(.57f,.17f), new Vector2(.65f,-.58f),
            new Vector2(-.59f,.13f), new Vector2(-.47f,.8f), new Vector2(.48f,-.55f), new Vector2(.6f,.49f), new Vector2(-.62f,-.22f),
            new Vector2(.67f,.25f), new Vector2(-.47f,.72f)
        };
        /// <summary>
        /// Three shared colours. InkPanel is built directly with Unity's Color(r, g, b, a), where
        /// each channel runs from 0 to 1, so its three colour channels of about .05 make it very
        /// dark, and its alpha is .9. Parchment and Vermilion come from Realm.Hex using the same
        /// six-digit hex form as the tint tables. Because these are static readonly initializers,
        /// those Realm.Hex calls run once, during static initialization of PeltarixGame.
        /// </summary>
        static readonly Color InkPanel = new Color(.045f,.05f,.046f,.9f), Parchment = Realm.Hex("EADDC4"), Vermilion = Realm.Hex("C26045");
        /// <summary>
        /// For each court, three TerrainPatch sources plus scale and height values. Patches repeat
        /// between courts, for example Carpathians appears in three of them. All scale values fall
        /// between 163 and 207, and all height values between 39 and 71.
        /// </summary>
        static readonly (TerrainPatch near,TerrainPatch far,TerrainPatch backdrop,float scale,float height)[] Landscapes = {
            (TerrainPatch.DolomitesEast,TerrainPatch.Hengduan,TerrainPatch.Carpathians,172,51),(TerrainPatch.ZionMesas,TerrainPatch.AtlasRange,TerrainPatch.Cappadocia,207,42),
            (TerrainPatch.Carpathians,TerrainPatch.ScottishCuillin,TerrainPatch.DolomitesWest,198,42),(TerrainPatch.AlaskaRange,TerrainPatch.Himalaya,TerrainPatch.Patagonia,190,71),
            (TerrainPatch.Lofoten,TerrainPatch.ScottishCuillin,TerrainPatch.Patagonia,163,48),(TerrainPatch.IcelandRhyolite,TerrainPatch.Tenerife,TerrainPatch.ZionMesas,185,61),
            (TerrainPatch.ScottishCuillin,TerrainPatch.IcelandRhyolite,TerrainPatch.Carpathians,182,39),(TerrainPatch.Fujiyama,TerrainPatch.Patagonia,TerrainPatch.Himalaya,195,68)
        };
        /// <summary>
        /// Rock tints in six-digit hex, eight of them to match the eight Landscapes tuples above
        /// and the eight court names. At every position the entry differs from the LowlandTints
        /// entry, for example 566261 against 48634B at position 0. The two tables are therefore set
        /// independently, and a change to one does not carry over to the other.
        /// </summary>
        static readonly string[] RockTints = { "566261","7E6350","685F59","526274","445C62","6A4844","4F485B","485774" };
        /// <summary>
        /// Lowland tints, the second terrain colour table, with one hex string per position like
        /// RockTints. Both tables, and Snowlines below, hold exactly eight entries, the same count
        /// as Landscapes. Adding a ninth Landscapes tuple without extending these arrays would
        /// leave them shorter, and reading position 8 of an eight-entry array throws
        /// IndexOutOfRangeException.
        /// </summary>
        static readonly string[] LowlandTints = { "48634B","7B684E","756045","657A88","385E52","583A30","463751","3D4A60" };
        /// <summary>
        /// Eight snowline values, one per position, ranging from .39 at position 3 to 1.15 at
        /// position 1. Four of them are above 1: 1.15, 1.08, 1.14 and 1.06, at positions 1, 2, 5
        /// and 6. The table is therefore not limited to the 0 to 1 range.
        /// </summary>
        static readonly float[] Snowlines = { .87f,1.15f,1.08f,.39f,.89f,1.14f,1.06f,.64f };
        /// <summary>
        /// Eight perimeter set names whose court words follow the CourtPortals order. Each name is
        /// a SceneSolids key, and their solid counts differ: the Mycel entry has two, the Rime
        /// entry has four, and the other six have three each. In every one of them the first solid
        /// has the largest third argument, between 4.44 and 4.81. In the Mycel entry, the second
        /// solid's sixth argument, .31, equals the first solid's fifth.
        /// </summary>
        static readonly string[] PerimeterSets = {
            "AtelierPerimeterVernal","AtelierPerimeterSolstice","AtelierPerimeterVesper","AtelierPerimeterRime",
            "AtelierPerimeterTidal","AtelierPerimeterCinder",
            "AtelierPerimeterMycel","AtelierPerimeterAstral"
        };
        /// <summary>
        /// Eight detail prop names, one per position. The first two read Dawn and Dune rather than
        /// the Vernal and Solstice court words, while positions 2 to 7 carry Vesper through Astral
        /// in CourtPortals order. Every name is a SceneSolids key. AtelierDawnPlanter and
        /// AtelierVesperAlmanac each map to one solid, and the other six map to two.
        /// </summary>
        static readonly string[] PerimeterDetails = {
            "AtelierDawnPlanter","AtelierDuneTelescope","AtelierVesperAlmanac","AtelierRimeReliquary",
            "AtelierTidalValve","AtelierCinderOffering","AtelierMycelGrove","AtelierAstralWinterStar"
        };
        /// <summary>
        /// Maps court, prop and tree names to PropSolid arrays, with Pair's result serving as one
        /// such array. The [key] = form sets values through the indexer, so a repeated key replaces
        /// the earlier value instead of throwing. Keys match exactly, spaces included, as in
        /// "Chamber keeper". Multi-solid entries often mirror x. Radial entries share one radius:
        /// AtelierVesperRotunda's (2.67, 1.106) lies about 2.89 from the origin at 22.5 degrees,
        /// and the diagonals of AtelierTidalRepublic are 3.35 × .7071 ≈ 2.37. A second solid's
        /// sixth argument often equals the first solid's fifth, as with .68 in AtelierAwakeSpire.
        /// </summary>
        static readonly Dictionary<string, PropSolid[]> SceneSolids = new Dictionary<string, PropSolid[]>
        {
            ["AbbeyGate"] = Pair(1.86f, 1.06f, 1.17f, 2.46f),
            ["CourtVernal"] = Pair(1.36f, 0.69f, 0.69f, 2.23f),
            ["CourtSolstice"] = Pair(1.53f, 0.69f, 0.69f, 2.14f),
            ["CourtVesper"] = Pair(1.52f, 0.69f, 0.69f, 2.37f),
            ["CourtRime"] = Pair(1.49f, 0.69f, 0.69f, 2.23f),
            ["CourtTidal"] = Pair(1.59f, 0.69f, 0.69f, 2.25f),
            ["CourtCinder"] = Pair(1.50f, 0.69f, 0.69f, 2.50f),
            ["CourtMycel"] = Pair(1.54f, 0.69f, 0.69f, 2.26f),
            ["CourtAstral"] = Pair(1.46f, 0.69f, 0.69f, 2.49f),
            ["CourtEchoBell"] = Pair(1.63f, 0.64f, 0.64f, 3.17f),
            ["CourtEchoCloister"] = new[]{
                new PropSolid(-3.71f,0,.77f,.68f,2.3f), new PropSolid(-1.235f,0,.62f,.65f,2.3f), new PropSolid(1.235f,0,.62f,.65f,2.3f), new PropSolid(3.71f,0,.77f,.68f,2.3f)
            },
            ["CourtEchoFont"] = new[]{new PropSolid(0,0,1.33f,1.33f,.79f)},
            ["CourtBench"] = new[]{new PropSolid(0,0,1.65f,.54f,.58f)},
            ["CourtHerbs"] = new[]{new PropSolid(0,0,1.15f,1.48f,.4f)},
            ["CourtRiteMarker"] = new[]{new PropSolid(0,0,.82f,.82f,.7f)},
            ["CourtWallPanel"] = new[]{new PropSolid(0,.02f,.77f,.21f,1.1f)},
            ["RoseBed"] = new[]{new PropSolid(0,0,1.38f,2.04f,.51f)},
            ["RoseSeal"] = new[]{new PropSolid(0,0,.57f,.56f,.72f)},
            ["Rosehouse"] = new[]{
                new PropSolid(-3.12f,-2.85f,.34f,2.83f,2.99f), new PropSolid(3.12f,-2.85f,.34f,2.83f,2.99f),
                new PropSolid(-3.12f,2.85f,.34f,2.83f,2.99f), new PropSolid(3.12f,2.85f,.34f,2.83f,2.99f),
                new PropSolid(-2.15f,-4.26f,1.94f,.32f,3.01f), new PropSolid(2.15f,-4.26f,1.94f,.32f,3.01f),
                new PropSolid(-2.15f,4.26f,1.94f,.32f,3.01f), new PropSolid(2.15f,4.26f,1.94f,.32f,3.01f)
            },
            ["RainBellTower"] = new[]{new PropSolid(-1.48f,0,.76f,2.66f,3.4f), new PropSolid(1.48f,0,.76f,2.66f,3.4f)},
            ["RainCistern"] = new[]{new PropSolid(0,0,3.2f,3.04f,.62f)},
            ["RainSluice"] = Pair(1.21f,.69f,.89f,2.63f),
            ["RainParapet"] = new[]{new PropSolid(0,0,5.6f,.48f,1.02f)},
            ["RainLantern"] = new[]{new PropSolid(0,0,.43f,.43f,1.48f)},
            ["RainGauge"] = new[]{new PropSolid(0,0,.62f,.62f,.79f)},
            ["OrchardBaskets"] = new[]{new PropSolid(0,0,1.3f,.74f,.42f)},
            ["OrchardBower"] = Pair(1.54f,.48f,.5f,2.7f),
            ["OrchardBridge"] = Pair(1.11f,.2f,5.85f,1.12f),
            ["OrchardTrellis"] = new[]{
                new PropSolid(-1.64f,-1.28f,.57f,.54f,2.86f), new PropSolid(1.64f,-1.28f,.57f,.54f,2.86f),
                new PropSolid(-1.64f,1.28f,.57f,.54f,2.86f), new PropSolid(1.64f,1.28f,.57f,.54f,2.86f)
            },
            ["AtelierGlasshouse"] = new[]{
                new PropSolid(-3.02f,0,.36f,6.99f,2.42f), new PropSolid(3.02f,0,.36f,6.99f,2.42f),
                new PropSolid(-1.22f,-3.49f,.16f,.19f,2.63f), new PropSolid(1.22f,-3.49f,.16f,.19f,2.63f),
                new PropSolid(-1.22f,3.49f,.16f,.19f,2.63f), new PropSolid(1.22f,3.49f,.16f,.19f,2.63f)
            },
            ["AtelierSpecimen"] = new[]{new PropSolid(0,0,.86f,.86f,1.4f)},
            ["AtelierRill"] = new[]{new PropSolid(0,0,1.26f,4.51f,.36f)},
            ["AtelierChoir"] = new[]{
                new PropSolid(-2.43f,0,.64f,6.07f,.67f), new PropSolid(2.43f,0,.64f,6.07f,.67f),
                new PropSolid(-2.43f,-2.75f,.67f,.63f,2.44f), new PropSolid(2.43f,-2.75f,.67f,.63f,2.44f),
                new PropSolid(-2.43f,0,.67f,.63f,2.44f), new PropSolid(2.43f,0,.67f,.63f,2.44f),
                new PropSolid(-2.43f,2.75f,.67f,.63f,2.44f), new PropSolid(2.43f,2.75f,.67f,.63f,2.44f)
            },
            ["AtelierOrgan"] = new[]{new PropSolid(0,0,3.12f,.88f,2.28f)},
            ["AtelierStair"] = Pair(1.38f,.26f,3.6f,2.45f),
            ["AtelierSwanGate"] = Pair(1.53f,.69f,.7f,2.63f),
            ["AtelierTerrace"] = new[]{new PropSolid(0,0,5.34f,.47f,.36f,-2.12f)},
            ["AtelierBriarScreen"] = new[]{new PropSolid(0,0,3.65f,.72f,3.28f)},
            ["AtelierBriarGate"] = Pair(1.53f,.76f,.76f,2.46f),
            ["AtelierLilyArch"] = Pair(1.68f,.75f,.7f,2.43f),
            ["AtelierLilyBasin"] = new[]{new PropSolid(0,0,2.78f,2.78f,.48f)},
            ["AtelierPerfumePortal"] = Pair(1.58f,.73f,.73f,2.48f),
            ["AtelierDistillery"] = new[]{new PropSolid(0,0,2.83f,.92f,1.05f)},
            ["AtelierDawnHouse"] = new[]{
                new PropSolid(-2.65f,0,.53f,6.6f,2.75f), new PropSolid(2.65f,0,.53f,6.6f,2.75f),
                new PropSolid(-1.92f,-3.28f,1.37f,.18f,2.67f), new PropSolid(1.92f,-3.28f,1.37f,.18f,2.67f),
                new PropSolid(-1.92f,3.28f,1.37f,.18f,2.67f), new PropSolid(1.92f,3.28f,1.37f,.18f,2.67f)
            },
            ["AtelierDawnGate"] = Pair(2.01f,.6f,.61f,2.73f),
            ["AtelierDawnPlanter"] = new[]{new PropSolid(0,0,.88f,.88f,.6f)},
            ["AtelierRootArch"] = Pair(2.34f,.91f,.88f,2.63f),
            ["AtelierRootShelf"] = new[]{new PropSolid(0,0,2.88f,.88f,3.1f)},
            ["AtelierRootDesk"] = new[]{new PropSolid(0,0,1.77f,.89f,1.07f)},
            ["AtelierTrellisBroken"] = new[]{new PropSolid(-1.49f,0,.67f,.69f,2.65f), new PropSolid(1.49f,0,.67f,.69f,1.44f)},
            ["AtelierTrellisStanding"] = Pair(1.49f,.67f,.69f,2.73f),
            ["AtelierTrellisBridge"] = Pair(1.19f,.1f,4.1f,1.04f),
            ["AtelierPetalCompass"] = new[]{new PropSolid(0,0,3.13f,3.13f,.89f,0,true), new PropSolid(0,0,2.15f,.56f,3.65f,.89f)},
            ["AtelierSleepingFountain"] = new[]{new PropSolid(0,0,5.11f,5.11f,.59f,0,true), new PropSolid(0,0,1.4f,1.4f,2.13f,.59f,true)},
            ["AtelierFountainArch"] = Pair(1.72f,.73f,.74f,2.5f),
            ["AtelierAwakePortal"] = new[]{new PropSolid(-2.62f,0,1.31f,1.12f,3.85f), new PropSolid(2.62f,0,1.31f,1.12f,3.85f), new PropSolid(-3.17f,.69f,.78f,1.12f,2.9f), new PropSolid(3.17f,.69f,.78f,1.12f,2.9f)},
            ["AtelierAwakeSpire"] = new[]{new PropSolid(0,0,2.22f,2.22f,.68f), new PropSolid(0,0,1.78f,1.78f,4.63f,.68f)},
            ["AtelierSapphireVault"] = new[]{
                new PropSolid(-2.35f,0,.51f,6.38f,.95f), new PropSolid(2.35f,0,.51f,6.38f,.95f),
                new PropSolid(-2.29f,-3.15f,.87f,.85f,2.7f), new PropSolid(2.29f,-3.15f,.87f,.85f,2.7f),
                new PropSolid(-2.29f,-1.58f,.62f,.65f,2.7f), new PropSolid(2.29f,-1.58f,.62f,.65f,2.7f),
                new PropSolid(-2.29f,0,.62f,.65f,2.7f), new PropSolid(2.29f,0,.62f,.65f,2.7f),
                new PropSolid(-2.29f,1.58f,.62f,.65f,2.7f), new PropSolid(2.29f,1.58f,.62f,.65f,2.7f),
                new PropSolid(-2.29f,3.15f,.87f,.85f,2.7f), new PropSolid(2.29f,3.15f,.87f,.85f,2.7f)
            },
            ["AtelierSapphireGate"] = Pair(1.52f,.86f,.86f,2.3f),
            ["AtelierSolsticeStall"] = new[]{new PropSolid(-1.65f,-.88f,.37f,.40f,2.52f), new PropSolid(1.65f,-.88f,.37f,.40f,2.52f), new PropSolid(-1.65f,.88f,.37f,.40f,2.52f), new PropSolid(1.65f,.88f,.37f,.40f,2.52f), new PropSolid(0,.26f,2.88f,.80f,.88f)},
            ["AtelierSunkenDial"] = new[]{new PropSolid(0,0,5.14f,5.14f,.59f,0,true), new PropSolid(0,0,2.51f,.24f,2.07f,.59f)},
            ["AtelierBronzePalm"] = new[]{new PropSolid(0,0,2.15f,2.15f,.49f,0,true), new PropSolid(.15f,.03f,.64f,.61f,4.87f,.49f,true)},
            ["AtelierDatePalm"] = new[]{new PropSolid(.13f,.03f,.65f,.61f,4.86f,0,true)},
            ["AtelierHammamDome"] = new[]{
                new PropSolid(-2.85f,-1.18f,.72f,.72f,2.64f), new PropSolid(2.85f,-1.18f,.72f,.72f,2.64f),
                new PropSolid(-2.85f,1.18f,.72f,.72f,2.64f), new PropSolid(2.85f,1.18f,.72f,.72f,2.64f),
                new PropSolid(-1.18f,-2.85f,.72f,.72f,2.64f), new PropSolid(1.18f,-2.85f,.72f,.72f,2.64f),
                new PropSolid(-1.18f,2.85f,.72f,.72f,2.64f), new PropSolid(1.18f,2.85f,.72f,.72f,2.64f)
            },
            ["AtelierHammamMirror"] = new[]{new PropSolid(0,0,2.73f,.64f,2.65f)},
            ["AtelierHammamBath"] = new[]{new PropSolid(0,0,2.17f,4.08f,.53f,0,true)},
            ["AtelierCaravanBay"] = new[]{new PropSolid(-2.28f,0,.68f,.75f,2.67f), new PropSolid(0,0,.68f,.75f,2.67f), new PropSolid(2.28f,0,.68f,.75f,2.67f)},
            ["AtelierDuneTelescope"] = new[]{new PropSolid(0,0,3.09f,3.09f,.64f,0,true), new PropSolid(0,0,1.24f,1.30f,2.12f,.64f,true)},
            ["AtelierAmberCistern"] = new[]{new PropSolid(0,0,5.33f,5.33f,.83f,0,true), new PropSolid(-2.16f,0,.41f,.46f,2.94f,.83f), new PropSolid(2.16f,0,.41f,.46f,2.94f,.83f)},
            ["AtelierSultanSeal"] = new[]{new PropSolid(0,0,4.52f,.85f,3.99f)},
            ["AtelierSultanGate"] = Pair(1.83f,.86f,.85f,2.72f),
            ["AtelierWindcatcher"] = new[]{new PropSolid(-1.38f,-1.34f,.84f,.87f,5.06f), new PropSolid(1.38f,-1.34f,.84f,.87f,5.06f), new PropSolid(-1.38f,1.34f,.84f,.87f,5.06f), new PropSolid(1.38f,1.34f,.84f,.87f,5.06f)},
            ["AtelierWindStair"] = Pair(1.31f,.17f,3.22f,1.89f),
            ["AtelierSaltBridge"] = Pair(1.255f,.17f,3.66f,1.04f),
            ["AtelierSaltObservatory"] = new[]{new PropSolid(1.85f,1.07f,.61f,.58f,2.22f), new PropSolid(0,2.14f,.61f,.58f,2.22f), new PropSolid(-1.85f,1.07f,.61f,.58f,2.22f), new PropSolid(-1.85f,-1.07f,.61f,.58f,2.22f), new PropSolid(0,-2.14f,.61f,.58f,2.22f), new PropSolid(1.85f,-1.07f,.61f,.58f,2.22f), new PropSolid(0,0,1.2f,1.2f,.94f,0,true)},
            ["AtelierHiddenAqueduct"] = Pair(1.27f,.21f,4.2f,.82f),
            ["AtelierNoonCanopy"] = new[]{new PropSolid(-2.52f,-2.41f,.82f,.87f,3.55f), new PropSolid(2.52f,-2.41f,.82f,.87f,3.55f), new PropSolid(-2.52f,2.41f,.82f,.87f,3.55f), new PropSolid(2.52f,2.41f,.82f,.87f,3.55f)},
            ["AtelierSunStela"] = new[]{new PropSolid(0,0,.93f,.94f,.28f), new PropSolid(0,0,.6f,.43f,1.82f,.28f)},
            ["AtelierGlassOasis"] = new[]{new PropSolid(-2.35f,0,.43f,4.64f,2.69f), new PropSolid(2.35f,0,.43f,4.64f,2.69f)},
            ["AtelierSolsticeEngine"] = new[]{new PropSolid(0,0,3.35f,3.35f,1.05f,0,true), new PropSolid(0,0,3.26f,1.76f,3.95f,1.05f,true)},
            ["AtelierVesperClockArch"] = Pair(1.87f,.85f,.88f,2.95f),
            ["AtelierOrreryBase"] = new[]{new PropSolid(0,0,3.12f,3.12f,.72f,0,true), new PropSolid(0,0,2.12f,2.12f,1.64f,.72f,true)},
            ["AtelierVesperGallery"] = new[]{
                new PropSolid(-2.23f,-2.49f,.72f,.75f,2.72f), new PropSolid(2.23f,-2.49f,.72f,.75f,2.72f),
                new PropSolid(-2.23f,0,.72f,.75f,2.72f), new PropSolid(2.23f,0,.72f,.75f,2.72f),
                new PropSolid(-2.23f,2.49f,.72f,.75f,2.72f), new PropSolid(2.23f,2.49f,.72f,.75f,2.72f)
            },
            ["AtelierVesperBridge"] = Pair(1.27f,.2f,4.08f,.95f),
            ["AtelierVesperBell"] = new[]{new PropSolid(0,0,1.75f,1.75f,1.37f,-.02f,true)},
            ["AtelierPendulumFrame"] = Pair(2.06f,.97f,.92f,4.09f),
            ["AtelierVesperLanternVault"] = Pair(2.15f,.84f,.84f,2.93f),
            ["AtelierVesperGildedIndex"] = new[]{new PropSolid(0,0,2.62f,.87f,2.91f)},
            ["AtelierApricotStand"] = new[]{new PropSolid(0,0,1.49f,1.49f,.63f,0,true)},
            ["AtelierVesperBelfry"] = Pair(2.27f,1.08f,1.08f,4.61f),
            ["AtelierVesperMeridian"] = new[]{new PropSolid(0,0,2.94f,2.94f,.78f,0,true), new PropSolid(0,0,2.4f,.45f,3.35f,.78f)},
            ["AtelierVesperHourglass"] = new[]{new PropSolid(0,0,2.01f,2.01f,.31f,0,true), new PropSolid(0,0,1.58f,1.58f,2.95f,.31f,true)},
            ["AtelierVesperRotunda"] = new[]{
                new PropSolid(2.67f,1.106f,.73f,.73f,2.88f), new PropSolid(1.106f,2.67f,.73f,.73f,2.88f),
                new PropSolid(-1.106f,2.67f,.73f,.73f,2.88f), new PropSolid(-2.67f,1.106f,.73f,.73f,2.88f),
                new PropSolid(-2.67f,-1.106f,.73f,.73f,2.88f), new PropSolid(-1.106f,-2.67f,.73f,.73f,2.88f),
                new PropSolid(1.106f,-2.67f,.73f,.73f,2.88f), new PropSolid(2.67f,-1.106f,.73f,.73f,2.88f)
            },
            ["AtelierVesperAlmanac"] = new[]{new PropSolid(0,0,2.58f,1.42f,1.24f)},
            ["AtelierVesperEscapement"] = new[]{new PropSolid(0,0,2.86f,1.08f,2.49f)},
            ["AtelierVesperManuscript"] = new[]{new PropSolid(0,0,2.48f,2.48f,2.38f,0,true)},
            ["AtelierVesperLastMarket"] = new[]{new PropSolid(0,.24f,2.78f,.84f,.95f), new PropSolid(-1.61f,-.91f,.35f,.35f,2.75f), new PropSolid(1.61f,-.91f,.35f,.35f,2.75f), new PropSolid(-1.61f,.86f,.35f,.35f,2.95f), new PropSolid(1.61f,.86f,.35f,.35f,2.95f)},
            ["AtelierVesperUnwoundCity"] = new[]{new PropSolid(0,0,2.88f,2.88f,.51f,0,true), new PropSolid(2.89f,0,.89f,.90f,3.10f), new PropSolid(-2.89f,0,.89f,.90f,3.10f), new PropSolid(1.445f,2.503f,.89f,.90f,3.46f), new PropSolid(-1.445f,2.503f,.89f,.90f,3.82f), new PropSolid(1.445f,-2.503f,.89f,.90f,3.82f), new PropSolid(-1.445f,-2.503f,.89f,.90f,3.46f)},
            ["AtelierRimeThreshold"] = Pair(2.27f,.86f,.91f,3.71f),
            ["AtelierRimeChapel"] = new[]{new PropSolid(-2.29f,0,.69f,6.04f,2.8f), new PropSolid(2.29f,0,.69f,6.04f,2.8f)},
            ["AtelierRimeWolf"] = new[]{new PropSolid(0,0,2.28f,2.28f,.37f,0,true), new PropSolid(.22f,0,1.94f,.97f,2.05f,.37f)},
            ["AtelierRimeSpindle"] = new[]{new PropSolid(0,0,2.96f,2.96f,.78f,0,true), new PropSolid(0,0,2.45f,2.45f,2.65f,.78f,true)},
            ["AtelierRimeCauseway"] = Pair(1.27f,.26f,4.63f,.85f),
            ["AtelierRimeHearth"] = new[]{new PropSolid(0,0,2.75f,1.62f,2.23f), new PropSolid(0,.08f,1.95f,1.2f,2.99f,2.23f)},
            ["AtelierRimeAntlers"] = Pair(2.04f,.93f,1.03f,3.23f),
            ["AtelierRimeGlacierStair"] = new[]{new PropSolid(-1.58f,0,.47f,5.16f,2.61f), new PropSolid(1.58f,0,.47f,5.16f,2.61f)},
            ["AtelierRimeObservatory"] = new[]{new PropSolid(2.615f,1.083f,.78f,.81f,2.81f), new PropSolid(1.083f,2.615f,.78f,.81f,2.81f), new PropSolid(-1.083f,2.615f,.78f,.81f,2.81f), new PropSolid(-2.615f,1.083f,.78f,.81f,2.81f), new PropSolid(-2.615f,-1.083f,.78f,.81f,2.81f), new PropSolid(-1.083f,-2.615f,.78f,.81f,2.81f), new PropSolid(1.083f,-2.615f,.78f,.81f,2.81f), new PropSolid(2.615f,-1.083f,.78f,.81f,2.81f)},
            ["AtelierRimeReliquary"] = new[]{new PropSolid(0,0,2.82f,1.69f,1.09f), new PropSolid(0,0,2.22f,1.22f,1.53f,1.09f)},
            ["AtelierRimeLoom"] = new[]{new PropSolid(0,0,3.94f,1.88f,3.52f)},
            ["AtelierRimeCrevasse"] = Pair(1.15f,.24f,4.92f,.73f),
            ["AtelierRimeLonghouse"] = Pair(2.62f,.72f,8.06f,3.3f),
            ["AtelierRimeThawBell"] = Pair(1.98f,.81f,.88f,3.94f),
            ["AtelierRimeMirror"] = new[]{new PropSolid(0,0,4.24f,4.24f,.43f,0,true)},
            ["AtelierRimeRavenTower"] = new[]{new PropSolid(0,0,3.14f,3.14f,.5f,0,true), new PropSolid(0,0,2.1f,2.1f,4.05f,.5f,true)},
            ["AtelierRimeCrown"] = new[]{new PropSolid(0,0,5.82f,5.82f,.71f,0,true), new PropSolid(0,0,4.78f,4.78f,1.36f,.71f,true)},
            ["AtelierTidalPiazza"] = new[]{new PropSolid(-4.65f,0,.75f,.74f,2.08f), new PropSolid(-1.55f,0,.75f,.74f,2.08f), new PropSolid(1.55f,0,.75f,.74f,2.08f), new PropSolid(4.65f,0,.75f,.74f,2.08f)},
            ["AtelierTidalTribunal"] = new[]{new PropSolid(0,0,4.54f,4.54f,.61f,0,true), new PropSolid(0,-.96f,3.46f,1.71f,1.53f,.61f,true)},
            ["AtelierTidalValve"] = new[]{new PropSolid(0,0,2.82f,2.82f,.50f,0,true), new PropSolid(0,0,1.82f,1.79f,2.38f,.50f)},
            ["AtelierTidalFerry"] = new[]{new PropSolid(-.89f,0,.32f,3.82f,1.18f,.55f), new PropSolid(.89f,0,.32f,3.82f,1.18f,.55f)},
            ["AtelierTidalArchive"] = Pair(2.22f,.76f,5.91f,2.88f),
            ["AtelierTidalOpera"] = new[]{
                new PropSolid(-3.65f,.31f,.75f,.74f,1.98f), new PropSolid(-1.51f,.31f,.75f,.74f,1.98f), new PropSolid(1.51f,.31f,.75f,.74f,1.98f), new PropSolid(3.65f,.31f,.75f,.74f,1.98f),
                new PropSolid(-2.72f,1.36f,.77f,.82f,2.14f), new PropSolid(2.72f,1.36f,.77f,.82f,2.14f), new PropSolid(-2.58f,2.07f,.79f,.76f,2.69f), new PropSolid(2.58f,2.07f,.79f,.76f,2.69f),
                new PropSolid(-2.58f,-.61f,.72f,.73f,4.16f), new PropSolid(2.58f,-.61f,.72f,.73f,4.16f), new PropSolid(-2.58f,-1.96f,.79f,.76f,2.69f), new PropSolid(2.58f,-1.96f,.79f,.76f,2.69f)
            },
            ["AtelierTidalExchange"] = new[]{new PropSolid(0,-.21f,2.54f,.81f,.95f), new PropSolid(-1.56f,.97f,.41f,.43f,2.69f), new PropSolid(1.56f,.97f,.41f,.43f,2.69f), new PropSolid(-1.56f,-.93f,.41f,.43f,2.69f), new PropSolid(1.56f,-.93f,.41f,.43f,2.69f)},
            ["AtelierTidalPearlStair"] = Pair(1.45f,.24f,4.98f,2.13f),
            ["AtelierTidalLighthouse"] = new[]{new PropSolid(0,0,3.36f,3.36f,.51f,0,true), new PropSolid(0,0,2.56f,2.56f,5.51f,.51f,true)},
            ["AtelierTidalGarden"] = new[]{new PropSolid(0,0,4.52f,4.52f,.50f,0,true)},
            ["AtelierTidalSluice"] = Pair(2.1f,.7f,.84f,3.04f),
            ["AtelierTidalCloister"] = new[]{
                new PropSolid(-2.59f,-3.04f,.74f,.72f,2.28f), new PropSolid(2.59f,-3.04f,.74f,.72f,2.28f), new PropSolid(-2.59f,-1.01f,.74f,.72f,2.28f), new PropSolid(2.59f,-1.01f,.74f,.72f,2.28f),
                new PropSolid(-2.59f,1.02f,.74f,.72f,2.28f), new PropSolid(2.59f,1.02f,.74f,.72f,2.28f), new PropSolid(-2.59f,3.05f,.74f,.72f,2.28f), new PropSolid(2.59f,3.05f,.74f,.72f,2.28f)
            },
            ["AtelierTidalRegatta"] = Pair(2.2f,.79f,.81f,4.19f),
            ["AtelierTidalReservoir"] = new[]{new PropSolid(0,0,4.96f,4.96f,.66f,0,true), new PropSolid(0,0,3.29f,.62f,2.96f,.66f)},
            ["AtelierTidalStormOrgan"] = new[]{new PropSolid(0,0,5.14f,2f,.26f), new PropSolid(0,-.045f,4.66f,1.36f,3.95f,.26f)},
            ["AtelierTidalDryBalcony"] = Pair(2.47f,.26f,2.26f,.9f),
            ["AtelierTidalRepublic"] = new[]{new PropSolid(0,0,4.08f,4.08f,.66f,0,true), new PropSolid(3.35f,0,.93f,.94f,3.19f), new PropSolid(-3.35f,0,.93f,.94f,3.19f), new PropSolid(0,3.35f,.93f,.94f,3.19f), new PropSolid(0,-3.35f,.93f,.94f,3.19f), new PropSolid(2.37f,2.37f,.93f,.94f,3.19f), new PropSolid(-2.37f,2.37f,.93f,.94f,3.19f), new PropSolid(2.37f,-2.37f,.93f,.94f,3.19f), new PropSolid(-2.37f,-2.37f,.93f,.94f,3.19f)},
            ["AtelierCinderProcession"] = Pair(2.42f,.99f,1.06f,2.95f),
            ["AtelierCinderLens"] = new[]{new PropSolid(0,0,2.94f,2.94f,.70f,0,true), new PropSolid(0,.06f,2.15f,.49f,3.20f,.70f)},
            ["AtelierCinderFoundry"] = new[]{new PropSolid(-2.36f,1.57f,.95f,.9f,3.67f), new PropSolid(2.36f,1.57f,.95f,.9f,3.67f), new PropSolid(-2.36f,-1.49f,.95f,.9f,3.67f), new PropSolid(2.36f,-1.49f,.95f,.9f,3.67f), new PropSolid(0,0,2.36f,2.36f,.90f,0,true)},
            ["AtelierCinderOffering"] = new[]{new PropSolid(0,0,4.4f,4.4f,.65f,0,true), new PropSolid(0,0,2.2f,2.2f,1.53f,.65f,true)},
            ["AtelierCinderCauseway"] = Pair(1.29f,.39f,5.16f,.96f),
            ["AtelierCinderReliquary"] = new[]{new PropSolid(0,0,2.73f,1.73f,.63f), new PropSolid(0,0,2.23f,1.32f,1.65f,.63f)},
            ["AtelierCinderAnvilChoir"] = new[]{new PropSolid(0,0,3.04f,3.04f,.31f,0,true), new PropSolid(-.81f,.38f,1.23f,.66f,1.29f,.31f), new PropSolid(.77f,-.50f,1.23f,.66f,1.29f,.31f)},
            ["AtelierCinderFurnaceStair"] = Pair(1.47f,.30f,5f,2.23f),
            ["AtelierCinderBlackSun"] = Pair(2.75f,1.08f,1.19f,3.63f),
            ["AtelierCinderMoltenMeridian"] = new[]{new PropSolid(0,0,4.5f,4.5f,.65f,0,true), new PropSolid(0,.03f,2.3f,.62f,3.03f,.65f)},
            ["AtelierCinderIronTree"] = new[]{new PropSolid(0,0,1.74f,1.74f,.38f,0,true), new PropSolid(0,0,.37f,.37f,3.2f,.38f,true)},
            ["AtelierCinderLabyrinth"] = Pair(2.24f,.77f,6.17f,1.62f),
            ["AtelierCinderGoldenFault"] = new[]{new PropSolid(0,0,3.95f,3.95f,1.84f,0,true)},
            ["AtelierCinderTwinCrucibles"] = new[]{new PropSolid(-1.32f,.39f,1.82f,1.82f,1.19f,0,true), new PropSolid(1.32f,-.39f,1.82f,1.82f,1.19f,0,true)},
            ["AtelierCinderDragonVent"] = new[]{new PropSolid(0,0,4.34f,4.34f,.49f,0,true), new PropSolid(0,0,3.9f,3.9f,2.64f,.49f,true)},
            ["AtelierCinderLastCoal"] = new[]{new PropSolid(0,0,2.74f,2.74f,.51f,0,true), new PropSolid(0,0,1.91f,1.91f,2.97f,.51f,true)},
            ["AtelierCinderDominion"] = new[]{
                new PropSolid(0,0,3.84f,3.84f,.65f,0,true), new PropSolid(-3.04f,0,.98f,.97f,3.44f), new PropSolid(3.04f,0,.98f,.97f,3.44f),
                new PropSolid(0,-3.04f,.98f,.97f,3.44f), new PropSolid(0,3.04f,.98f,.97f,3.44f), new PropSolid(-2.15f,-2.15f,.98f,.97f,3.44f),
                new PropSolid(2.15f,-2.15f,.98f,.97f,3.44f), new PropSolid(-2.15f,2.15f,.98f,.97f,3.44f), new PropSolid(2.15f,2.15f,.98f,.97f,3.44f)
            },
            ["AtelierMycelWhisper"] = Pair(2.56f,1.60f,1.60f,.45f),
            ["AtelierMycelCathedral"] = new[]{
                new PropSolid(-2.69f,2.67f,.98f,.98f,3.18f,0,true), new PropSolid(2.69f,2.67f,.98f,.98f,3.18f,0,true),
                new PropSolid(-2.97f,.01f,1.08f,1.08f,3.8f,0,true), new PropSolid(2.97f,.01f,1.08f,1.08f,3.8f,0,true),
                new PropSolid(-2.69f,-2.65f,.98f,.98f,3.18f,0,true), new PropSolid(2.69f,-2.65f,.98f,.98f,3.18f,0,true)
            },
            ["AtelierMycelRememberingRoot"] = new[]{new PropSolid(0,0,2.86f,2.86f,.39f,0,true), new PropSolid(0,0,.71f,.71f,3.91f,.39f,true)},
            ["AtelierMycelVioletChime"] = Pair(1.89f,1.1f,1.1f,2.35f),
            ["AtelierMycelCrossing"] = Pair(1.32f,.33f,5.28f,.77f),
            ["AtelierMycelDreamJar"] = new[]{new PropSolid(0,0,2.66f,2.66f,.52f,0,true), new PropSolid(0,0,1.87f,1.87f,2.86f,.52f,true)},
            ["AtelierMycelBoneChoir"] = new[]{new PropSolid(0,-.18f,3.72f,.92f,2.4f)},
            ["AtelierMycelMushroomStair"] = Pair(1.45f,.32f,5.07f,2.06f),
            ["AtelierMycelHeartwood"] = Pair(2.25f,.84f,5.55f,3.10f),
            ["AtelierMycelSleepingMoth"] = new[]{new PropSolid(0,0,2.78f,2.78f,.57f,0,true), new PropSolid(0,0,2.1f,2.54f,1.52f,.57f)},
            ["AtelierMycelBlueLabyrinth"] = Pair(2.29f,.68f,6.13f,1.30f),
            ["AtelierMycelGrove"] = new[]{new PropSolid(0,0,3.44f,3.44f,.29f,0,true), new PropSolid(.32f,-.68f,.95f,.95f,3.36f,.29f,true)},
            ["AtelierMycelRainMemory"] = new[]{new PropSolid(0,0,3.56f,3.56f,.58f,0,true)},
            ["AtelierMycelTwinDreamers"] = new[]{new PropSolid(-1.12f,.32f,1.86f,1.86f,2.26f,0,true), new PropSolid(1.12f,-.31f,1.86f,1.86f,2.26f,0,true)},
            ["AtelierMycelAmethyst"] = new[]{new PropSolid(0,0,3.14f,3.14f,.43f,0,true), new PropSolid(0,0,2.22f,2.22f,2.5f,.43f,true)},
            ["AtelierMycelFirefly"] = new[]{new PropSolid(0,0,2.16f,2.16f,2.65f,0,true)},
            ["AtelierMycelSanctuary"] = new[]{
                new PropSolid(0,0,3.22f,3.22f,.53f,0,true), new PropSolid(-3.1f,0,1.22f,1.22f,3.04f), new PropSolid(3.1f,0,1.22f,1.22f,3.04f),
                new PropSolid(0,-3.1f,1.22f,1.22f,3.04f), new PropSolid(0,3.1f,1.22f,1.22f,3.04f), new PropSolid(-2.19f,-2.19f,1.22f,1.22f,3.04f),
                new PropSolid(2.19f,-2.19f,1.22f,1.22f,3.04f), new PropSolid(-2.19f,2.19f,1.22f,1.22f,3.04f), new PropSolid(2.19f,2.19f,1.22f,1.22f,3.04f)
            },
            ["AtelierAstralGarden"] = new[]{
                new PropSolid(-2.33f,2.45f,1.30f,1.30f,2.21f,0,true), new PropSolid(2.33f,2.45f,1.30f,1.30f,2.21f,0,true),
                new PropSolid(-2.5f,-.18f,1.30f,1.30f,2.51f,0,true), new PropSolid(2.5f,-.18f,1.30f,1.30f,2.51f,0,true),
                new PropSolid(-2.33f,-2.79f,1.30f,1.30f,2.79f,0,true), new PropSolid(2.33f,-2.79f,1.30f,1.30f,2.79f,0,true),
                new PropSolid(-2.22f,-3.31f,.90f,.90f,2.86f), new PropSolid(2.22f,-3.31f,.90f,.90f,2.86f)
            },
            ["AtelierAstralAlabaster"] = new[]{new PropSolid(0,0,3.44f,3.44f,.81f,0,true), new PropSolid(0,-.15f,2.69f,.76f,3.2f,.81f)},
            ["AtelierAstralSpring"] = new[]{
                new PropSolid(-1.84f,2.01f,1.04f,1.04f,1.72f,0,true), new PropSolid(1.84f,2.01f,1.04f,1.04f,1.72f,0,true),
                new PropSolid(-2.03f,.58f,1.04f,1.04f,1.96f,0,true), new PropSolid(2.03f,.58f,1.04f,1.04f,1.96f,0,true),
                new PropSolid(-2.22f,-.85f,1.04f,1.04f,2.20f,0,true), new PropSolid(2.22f,-.85f,1.04f,1.04f,2.20f,0,true),
                new PropSolid(-2.41f,-2.28f,1.04f,1.04f,2.44f,0,true), new PropSolid(2.41f,-2.28f,1.04f,1.04f,2.44f,0,true),
                new PropSolid(-2.19f,-2.97f,.90f,.90f,2.48f), new PropSolid(2.19f,-2.97f,.90f,.90f,2.48f)
            },
            ["AtelierAstralMeridian"] = new[]{new PropSolid(0,0,3.78f,3.78f,.21f,0,true), new PropSolid(0,-.16f,3.01f,.96f,3.51f,.21f)},
            ["AtelierAstralCrossing"] = new[]{new PropSolid(-1.37f,.01f,.38f,5.81f,.98f), new PropSolid(1.37f,.01f,.38f,5.81f,.98f)},
            ["AtelierAstralWinterStar"] = new[]{new PropSolid(0,0,2.9f,2.9f,.38f,0,true), new PropSolid(0,0,2.03f,2.03f,2.99f,.38f,true)},
            ["AtelierAstralChoir"] = new[]{new PropSolid(0,-.46f,4.8f,1.57f,.26f), new PropSolid(-1.51f,-.67f,1.8f,1.72f,2.95f,.26f), new PropSolid(.03f,-.18f,2.02f,.72f,2.95f,.26f), new PropSolid(1.87f,-1.43f,1.15f,1.1f,2.95f,.26f)},
            ["AtelierAstralStair"] = Pair(1.46f,.32f,5.12f,1.98f),
            ["AtelierAstralOutside"] = new[]{
                new PropSolid(-2.41f,-.03f,.86f,6.72f,.36f), new PropSolid(2.41f,-.03f,.86f,6.72f,.36f),
                new PropSolid(-2.41f,2.54f,.89f,.89f,3.10f), new PropSolid(2.41f,2.54f,.89f,.89f,3.10f),
                new PropSolid(-2.41f,-.64f,.89f,.89f,3.10f), new PropSolid(2.41f,-.64f,.89f,.89f,3.10f),
                new PropSolid(-2.41f,-2.75f,.89f,.89f,3.10f), new PropSolid(2.41f,-2.75f,.89f,.89f,3.10f)
            },
            ["AtelierAstralRingedMoon"] = new[]{new PropSolid(0,0,3.54f,3.54f,.56f,0,true), new PropSolid(0,0,2.44f,2.2f,3.10f,.56f,true)},
            ["AtelierAstralHorizon"] = new[]{new PropSolid(-2.31f,.04f,.67f,6.4f,.95f), new PropSolid(2.31f,.04f,.67f,6.4f,.95f), new PropSolid(-2.27f,-2.69f,.9f,.9f,2.69f), new PropSolid(2.27f,-2.69f,.9f,.9f,2.69f)},
            ["AtelierAstralCalendar"] = new[]{new PropSolid(0,0,3.32f,3.32f,2.96f,0,true)},
            ["AtelierAstralRain"] = new[]{new PropSolid(0,0,3.33f,3.33f,1.03f,0,true), new PropSolid(-1.58f,-.34f,.91f,.91f,2.93f), new PropSolid(1.58f,-.34f,.91f,.91f,2.93f)},
            ["AtelierAstralTwins"] = new[]{new PropSolid(-1.24f,0,1.82f,1.82f,.3f,0,true), new PropSolid(1.24f,0,1.82f,1.82f,.3f,0,true), new PropSolid(-1.24f,-.04f,.89f,.89f,2.63f), new PropSolid(1.24f,-.04f,.89f,.89f,2.63f)},
            ["AtelierAstralInfinity"] = new[]{new PropSolid(0,0,3.96f,3.96f,.53f,0,true), new PropSolid(0,-.16f,3.5f,1.23f,2.76f,.53f)},
            ["AtelierAstralTurning"] = new[]{new PropSolid(-2.24f,1.11f,.89f,.89f,2.98f), new PropSolid(2.24f,1.11f,.89f,.89f,2.98f), new PropSolid(-2.24f,-1.11f,.89f,.89f,2.98f), new PropSolid(2.24f,-1.11f,.89f,.89f,2.98f)},
            ["AtelierAstralWhole"] = new[]{
                new PropSolid(-3.16f,1.31f,.91f,.91f,3.46f), new PropSolid(3.16f,1.31f,.91f,.91f,3.46f), new PropSolid(-3.16f,-1.31f,.91f,.91f,3.46f), new PropSolid(3.16f,-1.31f,.91f,.91f,3.46f),
                new PropSolid(-1.31f,3.16f,.91f,.91f,3.46f), new PropSolid(1.31f,3.16f,.91f,.91f,3.46f), new PropSolid(-1.31f,-3.16f,.91f,.91f,3.46f), new PropSolid(1.31f,-3.16f,.91f,.91f,3.46f)
            },
            ["AtelierPerimeterVernal"] = new[]{new PropSolid(0,-.05f,4.63f,1.03f,1.76f), new PropSolid(-1.87f,0,.78f,.78f,2.05f), new PropSolid(1.87f,0,.78f,.78f,2.05f)},
            ["AtelierPerimeterSolstice"] = new[]{new PropSolid(0,-.15f,4.66f,.65f,1.3f), new PropSolid(-1.96f,.15f,.8f,.8f,2.34f), new PropSolid(1.96f,.15f,.8f,.8f,2.34f)},
            ["AtelierPerimeterVesper"] = new[]{new PropSolid(0,-.16f,4.6f,.76f,2.34f), new PropSolid(-1.88f,.15f,.71f,.81f,2.24f), new PropSolid(1.88f,.15f,.71f,.81f,2.24f)},
            ["AtelierPerimeterRime"] = new[]{new PropSolid(0,-.26f,4.44f,.41f,1.8f), new PropSolid(-2.09f,.25f,.88f,.83f,2.07f), new PropSolid(2.09f,.25f,.88f,.83f,2.07f), new PropSolid(0,.61f,3.55f,.55f,.47f)},
            ["AtelierPerimeterTidal"] = new[]{new PropSolid(0,-.07f,4.68f,1.24f,1.32f), new PropSolid(-1.93f,.29f,.91f,.86f,2.27f), new PropSolid(1.93f,.29f,.91f,.86f,2.27f)},
            ["AtelierPerimeterCinder"] = new[]{new PropSolid(0,-.08f,4.81f,1.03f,2.27f), new PropSolid(-1.31f,.61f,.87f,.87f,.31f,0,true), new PropSolid(1.31f,.61f,.87f,.87f,.31f,0,true)},
            ["AtelierPerimeterMycel"] = new[]{new PropSolid(0,-.08f,4.54f,.96f,.31f), new PropSolid(0,-.08f,4.48f,.51f,1.51f,.31f)},
            ["AtelierPerimeterAstral"] = new[]{new PropSolid(0,-.16f,4.68f,.65f,1.32f), new PropSolid(-1.91f,-.13f,.83f,.83f,2.30f), new PropSolid(1.91f,-.13f,.83f,.83f,2.30f)},
            ["island_tree_02"] = new[]{new PropSolid(0,0,.51f,.56f,2.85f)},
            ["island_tree_01"] = new[]{new PropSolid(0,0,.46f,.47f,2.45f)},
            ["pine_tree_01"] = new[]{new PropSolid(0,0,.68f,.69f,4.10f)},
            ["jacaranda_tree"] = new[]{new PropSolid(0,0,1.07f,1.04f,5.20f)},
            ["gothic_statue"] = new[]{new PropSolid(0,0,1.29f,1.36f,1.68f)},
            ["marble_bust_01"] = new[]{new PropSolid(0,0,.1f,.27f,.50f)},
            ["Lantern_01"] = new[]{new PropSolid(0,0,.105f,.093f,.26f)},
            ["Chamber keeper"] = new[]{new PropSolid(0,0,.35f,.36f,1.6f)}
        };

        /// <summary>
        /// Eight monument names in lowercase snake case, each holding a court word in CourtPortals
        /// order (vernal, solstice, vesper, rime, tidal, cinder, mycel, astral). None of them is a
        /// SceneSolids key, and since key matching is case-sensitive, a capitalised spelling of one
        /// of them would still not match these strings.
        /// </summary>
        static readonly string[] InkMonuments = {
            "heritage_vernal_arcade", "heritage_solstice_pavilion", "heritage_vesper_orrery", "heritage_rime_stavehall",
            "heritage_tidal_loggia", "heritage_cinder_temple", "heritage_mycel_sanctuary", "heritage_astral_rotunda"
        };
        /// <summary>
        /// Sky top colours, as eight six-digit hex strings. SkyHorizon, SkySun and SkyStars also
        /// hold eight entries each, so every position from 0 to 7 exists in all four Sky tables.
        /// Extending one of them without the other three would break that equal length.
        /// </summary>
        static readonly string[] SkyTop = {"6F93BF","5E9BD6","5B4A80","10203C","465E73","2A1418","140F31","2B2858"};
        /// <summary>
        /// Horizon colours, in the same hex form and length as SkyTop. At every position the
        /// horizon string differs from the top string, for example F3C6C9 against 6F93BF at
        /// position 0. Each position therefore holds two distinct colours rather than one repeated
        /// value.
        /// </summary>
        static readonly string[] SkyHorizon = {"F3C6C9","F6D7A0","EE9F68","4C78A8","A6BFC2","C0502C","5B3C8E","E6B78A"};
        /// <summary>
        /// Sun colours, one per position, in the same six-digit hex form. Five entries begin with
        /// FF. The entries at positions 3, 4 and 6 (C9E5FF, E6F1EE and D8B8FF) are the only ones
        /// whose first two digits fall below FF.
        /// </summary>
        static readonly string[] SkySun = {"FFE1BA","FFF0C8","FFC27A","C9E5FF","E6F1EE","FF9A4A","D8B8FF","FFE6A8"};
        /// <summary>
        /// Star amounts per position, as floats from 0 to 1. Positions 0, 1 and 4 are exactly 0,
        /// position 6 is exactly 1, and the others are .15, .9, .25 and .7. The literals 0 and 1
        /// are ints, which C# converts implicitly inside a float array initializer, so they need no
        /// f suffix.
        /// </summary>
        static readonly float[] SkyStars = {0,0,.15f,.9f,0,.25f,1,.7f};
    }
}
