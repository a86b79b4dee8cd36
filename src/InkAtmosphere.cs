/*
 * Turns a realm's index, region and chamber into sky settings: colours, sun direction and
 * strength, sky asset name, fog and cloud vectors. Every lookup has the same three tiers. Indices
 * 59–135 read one row from one of five landmark tables. Many indices up to 58 have hand-picked
 * values. Anything else falls back to the eight-entry regional tables, indexed by realm.region.
 * Paint is the only method that writes to a material; it calls SunColor and SunDirection so the
 * shader sees the same choices the public getters return. The class holds no mutable state, so
 * calls may come in any order, but SunDirection and Paint read realm.steps[0].
 */
using UnityEngine;
namespace Peltarix
{
    // Painters fill a single skydome rather than lighting every
    // domain with layered real-time lights. Re-evaluate the palette from the
    // domain identity, position and recurring cycles so the reusable skydome
    // stays varied without a per-frame realm diff.
    internal static class InkAtmosphere
    {
        /// <summary>
        /// Eight regional horizon colours as hex strings, indexed by realm.region. Paint uses this
        /// only when neither a per-index colour nor a landmark row applies. Its fallback reaches
        /// indices 0, 1, 2 and 4, plus any index outside 0–135 not singled out. Like every regional
        /// table here, a region outside 0–7 throws an index exception.
        /// </summary>
        static readonly string[] Horizon = { "E7C9A9", "EEC98B", "DAB29D", "C2D7ED", "A9C5C6", "D09579", "8F87B7", "ACB8DE" };
        /// <summary>
        /// Regional zenith colours. Paint uses them for indices with no explicit zenith, which
        /// includes 6 through 10. Ambient also reads this table for every realm other than 3 and 5,
        /// even when a landmark row supplies its own zenith.
        /// </summary>
        static readonly string[] Zenith = { "91A7C3", "7CAACA", "9A89B1", "89AFCE", "688F9E", "896879", "554B81", "626FAD" };
        /// <summary>
        /// Regional shade colours. Paint uses one for every realm except index 3, index 45 and the
        /// dock indices, which have fixed shades.
        /// </summary>
        static readonly string[] Shade = { "4D637D", "5C6F7E", "6C586F", "415E79", "406777", "644D61", "4C426F", "515D83" };
        /// <summary>
        /// Regional sun colours, used by SunColor only as its last resort. That covers indices 0, 1
        /// and 2, negative indices, and indices past 135.
        /// </summary>
        static readonly string[] Light = { "FFD3A5", "FFE4A5", "F9BEA0", "E0ECFF", "D5FFF4", "FFA267", "DBB5FF", "DBE7FF" };
        /// <summary>
        /// Accent colours, read only by Accent, which takes a raw region number rather than a
        /// Realm, so no per-index override can reach them.
        /// </summary>
        static readonly string[] Dyes = { "BB5845", "397887", "AB5941", "647A93", "477C72", "B64F30", "876595", "AA8545" };
        // Weather differs by region and reappears as a longer climate cycle; this
        // keeps every domain atmospheric without introducing
        // per-frame allocation.
        static readonly (string near, string far, float weight, Vector4 fog, Vector4 cloud)[] Weather = {
            ("AbbeySky", "CumulusSky", 1.16f, new Vector4(-12, 8, .100f, .0018f), new Vector4(.46f, .42f, .82f, .011f)),
            ("CumulusSky", "RosehouseSky", 1.08f, new Vector4(-17, 7, .055f, .0021f), new Vector4(.57f, .25f, 1.10f, .012f)),
            ("AmberSky", "TwilightSky", 1.22f, new Vector4(-9, 7, .095f, .0022f), new Vector4(.48f, .34f, .86f, .009f)),
            ("GlacialSky", "StormSky", 1.12f, new Vector4(-14, 11, .115f, .0020f), new Vector4(.42f, .48f, .98f, .017f)),
            ("StormSky", "AbbeySky", 1.18f, new Vector4(-9, 10, .129f, .0025f), new Vector4(.40f, .53f, .77f, .019f)),
            ("AmberSky", "StormSky", 1.17f, new Vector4(-13, 9, .088f, .0025f), new Vector4(.47f, .48f, .86f, .016f)),
            ("TwilightSky", "MoonSky", 1.22f, new Vector4(-6, 9, .120f, .0024f), new Vector4(.42f, .47f, .86f, .009f)),
            ("MoonSky", "NightSky", 1.12f, new Vector4(-14, 8, .077f, .0019f), new Vector4(.53f, .36f, 1.05f, .011f)),
        };
        /// <summary>
        /// Nine rows serving realm indices 59–67; a realm's row is index minus 59. The near field
        /// is the sky asset name, and horizon, zenith and sun are hex colours. Key is the light
        /// strength KeyStrength returns. Direction is a yaw in radians fed to Sin and Cos in
        /// SunDirection, and height is the unnormalised vertical component. Rest replaces the
        /// regional Weather weight, fog and cloud in Paint. Unlike the regional Weather rows, there
        /// is no far asset, so chamber never changes the sky here.
        /// </summary>
        static readonly (string near, string horizon, string zenith, string sun, float key, float direction, float height, (float weight, Vector4 fog, Vector4 cloud) rest)[] RimeLandmarkWeather = {
            ("StormSky", "B0C3D2", "607B9B", "C4DBEC", .84f, -1.53f, .46f, (.91f, new Vector4(-8, 11, .137f, .0030f), new Vector4(.42f, .54f, .89f, .014f))),
            ("GlacialSky", "B8CCD6", "6A89AC", "D7EBF7", .91f, 1.28f, .58f, (1.04f, new Vector4(-11, 9, .097f, .0020f), new Vector4(.46f, .40f, .88f, .009f))),
            ("RosehouseSky", "BECBCD", "799196", "E9E8D0", 1.03f, -0.92f, .65f, (1.08f, new Vector4(-12, 10, .104f, .0023f), new Vector4(.49f, .37f, .93f, .011f))),
            ("GlacialSky", "9EBFCC", "527DA2", "BAEBFA", .99f, 1.46f, .57f, (1.06f, new Vector4(-7, 11, .146f, .0028f), new Vector4(.43f, .49f, .84f, .013f))),
            ("NightSky", "787FA6", "454C76", "BBCAE4", .68f, -1.71f, .25f, (.76f, new Vector4(-11, 10, .116f, .0025f), new Vector4(.55f, .30f, .91f, .007f))),
            ("AmberSky", "D4BAAE", "877E99", "FFD7AC", 1.09f, 1.51f, .31f, (1.11f, new Vector4(-13, 9, .096f, .0022f), new Vector4(.51f, .38f, .91f, .010f))),
            ("CumulusSky", "B1CFD9", "6E99BB", "D4F4F7", 1.07f, -1.34f, .62f, (1.08f, new Vector4(-15, 9, .093f, .0021f), new Vector4(.52f, .36f, .99f, .010f))),
            ("TwilightSky", "C6B7C8", "686E98", "EDCCCB", .86f, 1.13f, .32f, (.94f, new Vector4(-10, 12, .133f, .0024f), new Vector4(.44f, .50f, .90f, .012f))),
            ("MoonSky", "A9C8DA", "566991", "D0E5FA", .82f, -.89f, .39f, (.88f, new Vector4(-8, 12, .131f, .0028f), new Vector4(.45f, .47f, .86f, .009f))),
        };
        /// <summary>
        /// Seventeen rows for indices 68–84, read as index minus 68. Index 71 falls in this range
        /// and is also one of Paint's dock indices. Its horizon, zenith, sky look, fog and cloud
        /// come from this table, while its shade and moon vector keep the dock values.
        /// </summary>
        static readonly (string near, string horizon, string zenith, string sun, float key, float direction, float height, (float weight, Vector4 fog, Vector4 cloud) rest)[] TidalEntryWeather = {
            ("RosehouseSky", "C2D9D3", "759EA9", "DEEBDE", 1.14f, -1.21f, .59f, (1.12f, new Vector4(-10, 8, .084f, .0022f), new Vector4(.50f, .39f, .93f, .011f))),
            ("AmberSky", "D5BDB1", "877D98", "FAD1B4", 1.09f, 1.57f, .35f, (1.06f, new Vector4(-11, 9, .101f, .0025f), new Vector4(.47f, .44f, .88f, .009f))),
            ("StormSky", "8AA7AC", "3E6477", "B4D8DE", .78f, -1.03f, .44f, (.85f, new Vector4(-7, 10, .132f, .0031f), new Vector4(.38f, .59f, .93f, .017f))),
            ("MoonSky", "8299B8", "354D79", "C2D6F6", .71f, 1.32f, .28f, (.72f, new Vector4(-8, 10, .113f, .0024f), new Vector4(.53f, .36f, .86f, .008f))),
            ("GlacialSky", "AED1D6", "779CA8", "CAF4F3", 1.06f, -1.38f, .62f, (1.05f, new Vector4(-9, 10, .103f, .0024f), new Vector4(.45f, .45f, .87f, .011f))),
            ("TwilightSky", "B3A5BE", "665F90", "D7C3EE", .81f, 1.44f, .36f, (.89f, new Vector4(-8, 11, .121f, .0028f), new Vector4(.43f, .48f, .90f, .010f))),
            ("AmberSky", "DEC7AB", "8DA29F", "FFE3AC", 1.18f, -1.11f, .56f, (1.12f, new Vector4(-13, 8, .088f, .0023f), new Vector4(.51f, .37f, .91f, .010f))),
            ("CumulusSky", "C6DEDA", "81B0C3", "E6F4EB", 1.16f, 1.21f, .71f, (1.10f, new Vector4(-14, 9, .094f, .0021f), new Vector4(.52f, .38f, .94f, .012f))),
            ("TwilightSky", "A7B6C8", "5C6F91", "CFD8F7", .88f, -1.66f, .29f, (.96f, new Vector4(-9, 10, .118f, .0027f), new Vector4(.45f, .45f, .90f, .010f))),
            ("RosehouseSky", "BDD7C0", "74A79C", "F0ECCD", 1.14f, 1.31f, .63f, (1.11f, new Vector4(-13, 9, .091f, .0022f), new Vector4(.53f, .36f, .91f, .009f))),
            ("GlacialSky", "A9CACC", "6996A7", "D3F0EE", 1.04f, -.79f, .65f, (1.06f, new Vector4(-9, 10, .118f, .0024f), new Vector4(.46f, .43f, .88f, .011f))),
            ("CumulusSky", "C6DED1", "8BB0BB", "F1E9C9", 1.22f, 1.47f, .64f, (1.12f, new Vector4(-13, 8, .094f, .0021f), new Vector4(.51f, .36f, .98f, .010f))),
            ("MoonSky", "8B93AF", "455A80", "B1C9EA", .80f, -1.03f, .26f, (.79f, new Vector4(-9, 11, .112f, .0025f), new Vector4(.54f, .34f, .87f, .008f))),
            ("RosehouseSky", "A5CCC6", "5B8D91", "D2EBE7", 1.03f, 1.26f, .50f, (1.08f, new Vector4(-7, 11, .123f, .0028f), new Vector4(.43f, .47f, .92f, .011f))),
            ("StormSky", "7E98AC", "3D5673", "A8C7EB", .70f, -1.72f, .51f, (.81f, new Vector4(-7, 10, .148f, .0032f), new Vector4(.37f, .62f, .95f, .018f))),
            ("TwilightSky", "B6A9BA", "7581A1", "EBCCCE", .93f, 1.09f, .34f, (.97f, new Vector4(-10, 9, .106f, .0025f), new Vector4(.46f, .43f, .90f, .011f))),
            ("AmberSky", "D7C0AC", "8296AA", "FFD9AC", 1.16f, -.87f, .43f, (1.12f, new Vector4(-10, 10, .120f, .0027f), new Vector4(.47f, .44f, .92f, .010f))),
        };
        /// <summary>
        /// Seventeen rows for indices 85–101, read as index minus 85; for example, index 90 reads
        /// row 5. The layout matches the other landmark tables, so every getter and Paint treat
        /// these rows the same way.
        /// </summary>
        static readonly (string near, string horizon, string zenith, string sun, float key, float direction, float height, (float weight, Vector4 fog, Vector4 cloud) rest)[] CinderWeather = {
            ("AmberSky", "CA9A83", "775F79", "FFCC9B", 1.01f, -1.42f, .37f, (1.03f, new Vector4(-10, 10, .122f, .0026f), new Vector4(.44f, .44f, .89f, .010f))),
            ("TwilightSky", "A693AF", "675481", "E6B5E6", .81f, 1.22f, .42f, (.89f, new Vector4(-10, 12, .137f, .0029f), new Vector4(.42f, .52f, .91f, .012f))),
            ("StormSky", "B398A0", "635976", "EDA983", .88f, -1.53f, .47f, (.93f, new Vector4(-8, 11, .140f, .0029f), new Vector4(.40f, .57f, .93f, .015f))),
            ("AmberSky", "D6A58C", "98717D", "FFD4A0", 1.14f, 1.36f, .31f, (1.10f, new Vector4(-12, 8, .109f, .0024f), new Vector4(.48f, .44f, .89f, .009f))),
            ("AmberSky", "CA917B", "835E73", "FFD3A2", 1.15f, -1.29f, .44f, (1.09f, new Vector4(-12, 10, .109f, .0025f), new Vector4(.48f, .44f, .88f, .011f))),
            ("TwilightSky", "B5A2AF", "695F82", "F2BDCB", .88f, 1.31f, .41f, (.93f, new Vector4(-8, 11, .130f, .0028f), new Vector4(.42f, .52f, .89f, .011f))),
            ("StormSky", "BDA4A2", "705F75", "FFBF9C", .92f, -1.71f, .33f, (.91f, new Vector4(-8, 11, .123f, .0028f), new Vector4(.43f, .56f, .91f, .013f))),
            ("CumulusSky", "D4AE9B", "89839D", "F5C49D", 1.13f, 1.42f, .59f, (1.04f, new Vector4(-12, 10, .117f, .0026f), new Vector4(.48f, .39f, .90f, .011f))),
            ("MoonSky", "9F93B0", "4F4C73", "D4BEE3", .74f, -.93f, .26f, (.77f, new Vector4(-8, 12, .141f, .0030f), new Vector4(.43f, .42f, .89f, .008f))),
            ("AmberSky", "D4A487", "876882", "FFD3A6", 1.14f, 1.34f, .39f, (1.11f, new Vector4(-13, 8, .094f, .0022f), new Vector4(.51f, .39f, .94f, .010f))),
            ("TwilightSky", "B09BA8", "706788", "F5C2AD", 1.01f, -1.22f, .48f, (.97f, new Vector4(-10, 10, .113f, .0026f), new Vector4(.47f, .44f, .88f, .011f))),
            ("StormSky", "A499A3", "605E78", "DCC0C2", .80f, 1.52f, .46f, (.89f, new Vector4(-8, 10, .139f, .0030f), new Vector4(.40f, .58f, .91f, .015f))),
            ("AmberSky", "DBAC87", "947785", "FFE0AD", 1.20f, -1.13f, .52f, (1.14f, new Vector4(-12, 9, .106f, .0024f), new Vector4(.49f, .39f, .91f, .010f))),
            ("RosehouseSky", "CBA59D", "8B879C", "EBC9AC", 1.06f, 1.29f, .56f, (1.05f, new Vector4(-11, 9, .108f, .0025f), new Vector4(.50f, .38f, .93f, .011f))),
            ("StormSky", "AF8E95", "635674", "F0AA87", .82f, -1.68f, .31f, (.88f, new Vector4(-6, 12, .151f, .0032f), new Vector4(.38f, .61f, .94f, .014f))),
            ("NightSky", "987992", "514563", "E9AED1", .72f, 1.12f, .27f, (.80f, new Vector4(-8, 11, .124f, .0026f), new Vector4(.51f, .38f, .86f, .008f))),
            ("AmberSky", "D4A997", "8D778B", "FFDAB1", 1.18f, -.86f, .43f, (1.13f, new Vector4(-10, 10, .119f, .0026f), new Vector4(.46f, .43f, .87f, .010f))),
        };
        /// <summary>
        /// Seventeen rows for indices 102–118, read as index minus 102. Same field layout as the
        /// other landmark tables.
        /// </summary>
        static readonly (string near, string horizon, string zenith, string sun, float key, float direction, float height, (float weight, Vector4 fog, Vector4 cloud) rest)[] MycelWeather = {
            ("TwilightSky", "A4A2BD", "665A89", "D9C5F5", .88f, -1.39f, .49f, (.91f, new Vector4(-8, 11, .143f, .0029f), new Vector4(.43f, .49f, .90f, .009f))),
            ("GlacialSky", "A5BECC", "5C7291", "C2F0EC", .93f, 1.28f, .47f, (.95f, new Vector4(-8, 10, .121f, .0028f), new Vector4(.45f, .47f, .87f, .011f))),
            ("MoonSky", "A89ABA", "615584", "E4BFEF", .82f, -1.54f, .34f, (.85f, new Vector4(-7, 11, .143f, .0031f), new Vector4(.46f, .38f, .88f, .009f))),
            ("NightSky", "9693C1", "514779", "D1B9F8", .78f, 1.15f, .31f, (.84f, new Vector4(-9, 10, .129f, .0029f), new Vector4(.47f, .40f, .90f, .008f))),
            ("TwilightSky", "A8AAC8", "636891", "C7D2F5", .94f, -1.22f, .46f, (.96f, new Vector4(-8, 12, .144f, .0030f), new Vector4(.43f, .51f, .91f, .011f))),
            ("MoonSky", "A3B4CB", "576286", "D0DDF7", .90f, 1.29f, .40f, (.88f, new Vector4(-9, 10, .113f, .0027f), new Vector4(.46f, .41f, .92f, .010f))),
            ("StormSky", "A8A2BF", "64627E", "EBE3EF", .84f, -1.58f, .38f, (.89f, new Vector4(-8, 11, .135f, .0030f), new Vector4(.41f, .51f, .93f, .012f))),
            ("RosehouseSky", "BCC4B9", "747E98", "EDE0C3", 1.05f, 1.27f, .58f, (1.03f, new Vector4(-11, 9, .105f, .0025f), new Vector4(.49f, .39f, .88f, .010f))),
            ("NightSky", "9F92B2", "555170", "D6BCD9", .79f, -1.48f, .31f, (.84f, new Vector4(-7, 12, .150f, .0031f), new Vector4(.43f, .50f, .92f, .009f))),
            ("TwilightSky", "BAA4C3", "766487", "E8C1EB", .86f, 1.37f, .42f, (.95f, new Vector4(-8, 10, .127f, .0029f), new Vector4(.47f, .43f, .89f, .009f))),
            ("GlacialSky", "A7BBCB", "5E6D9E", "C6DEFA", .96f, -1.15f, .56f, (1.02f, new Vector4(-9, 11, .129f, .0027f), new Vector4(.44f, .45f, .88f, .011f))),
            ("RosehouseSky", "ABC9B5", "658681", "C9E6C4", 1.04f, 1.33f, .49f, (1.04f, new Vector4(-9, 11, .125f, .0027f), new Vector4(.46f, .42f, .93f, .010f))),
            ("StormSky", "9DB6C7", "536A8C", "C5DFEA", .82f, -1.60f, .45f, (.88f, new Vector4(-7, 11, .152f, .0032f), new Vector4(.39f, .58f, .94f, .014f))),
            ("MoonSky", "ADA2C3", "655780", "E1C7F0", .89f, 1.13f, .32f, (.89f, new Vector4(-8, 10, .129f, .0029f), new Vector4(.47f, .43f, .89f, .008f))),
            ("TwilightSky", "ADA3C8", "6A588F", "DDC1F9", .93f, -1.22f, .52f, (.98f, new Vector4(-10, 11, .117f, .0028f), new Vector4(.45f, .46f, .91f, .010f))),
            ("NightSky", "A2A3B6", "515678", "E2E3B2", .81f, 1.38f, .27f, (.88f, new Vector4(-9, 10, .130f, .0029f), new Vector4(.49f, .38f, .87f, .008f))),
            ("AmberSky", "B4A6BB", "746487", "F1D8E7", .99f, -.83f, .48f, (.98f, new Vector4(-10, 11, .135f, .0029f), new Vector4(.44f, .45f, .91f, .010f))),
        };
        /// <summary>
        /// Seventeen rows for indices 119–135, read as index minus 119. Paint gives this range its
        /// own sky look constants. The five _Concord indices, 124, 127, 128, 132 and 135, all fall
        /// inside it.
        /// </summary>
        static readonly (string near, string horizon, string zenith, string sun, float key, float direction, float height, (float weight, Vector4 fog, Vector4 cloud) rest)[] AstralWeather = {
            ("RosehouseSky", "CFBFB8", "8295A0", "FFE5BB", 1.09f, -1.23f, .50f, (1.01f, new Vector4(-10, 10, .109f, .0025f), new Vector4(.48f, .39f, .91f, .012f))),
            ("GlacialSky", "B5C3D5", "66829D", "E0F1FF", .95f, 1.23f, .43f, (.99f, new Vector4(-9, 11, .125f, .0028f), new Vector4(.42f, .48f, .89f, .010f))),
            ("CumulusSky", "C2CAB4", "8C9DB1", "F3E9B9", 1.10f, -1.33f, .59f, (1.05f, new Vector4(-10, 10, .112f, .0026f), new Vector4(.47f, .41f, .90f, .011f))),
            ("AmberSky", "DDBF9C", "8B91A9", "FFE0AA", 1.17f, 1.23f, .65f, (1.12f, new Vector4(-12, 8, .096f, .0022f), new Vector4(.49f, .37f, .92f, .009f))),
            ("AmberSky", "CFADA7", "977687", "FFD8AC", 1.10f, -1.57f, .37f, (1.06f, new Vector4(-10, 10, .135f, .0028f), new Vector4(.45f, .52f, .89f, .012f))),
            ("NightSky", "A6B6CE", "4F6693", "C8E7FF", .81f, 1.08f, .31f, (.87f, new Vector4(-9, 11, .119f, .0028f), new Vector4(.47f, .43f, .88f, .009f))),
            ("RosehouseSky", "BDBCC7", "8188A1", "F8DEC1", 1.05f, -1.31f, .51f, (1.00f, new Vector4(-11, 9, .104f, .0025f), new Vector4(.48f, .42f, .91f, .011f))),
            ("GlacialSky", "AFC3DA", "667D9E", "CEE8FF", .94f, 1.17f, .48f, (.94f, new Vector4(-8, 12, .138f, .0031f), new Vector4(.42f, .50f, .91f, .011f))),
            ("NightSky", "A4A4C6", "4C517E", "D5D9FF", .79f, -1.55f, .29f, (.84f, new Vector4(-9, 10, .111f, .0026f), new Vector4(.52f, .37f, .88f, .008f))),
            ("MoonSky", "B2ABC9", "62688B", "E3E0FF", .85f, 1.39f, .36f, (.91f, new Vector4(-8, 11, .124f, .0028f), new Vector4(.44f, .43f, .91f, .010f))),
            ("CumulusSky", "CDD0C9", "8B9FB7", "FFF2D2", 1.13f, -1.11f, .55f, (1.06f, new Vector4(-12, 8, .101f, .0024f), new Vector4(.49f, .37f, .91f, .010f))),
            ("TwilightSky", "C5AAC0", "806E9A", "FFD5C6", .98f, 1.45f, .44f, (.97f, new Vector4(-9, 10, .131f, .0028f), new Vector4(.43f, .45f, .93f, .009f))),
            ("StormSky", "9DB8C8", "5D769A", "CDEBFD", .83f, -1.56f, .45f, (.88f, new Vector4(-8, 12, .146f, .0031f), new Vector4(.39f, .56f, .93f, .014f))),
            ("NightSky", "A5AEC6", "4F6288", "D9E5FF", .86f, 1.17f, .33f, (.86f, new Vector4(-8, 11, .117f, .0027f), new Vector4(.45f, .41f, .88f, .009f))),
            ("AmberSky", "DAB98F", "978FA5", "FFE3A7", 1.16f, -1.24f, .47f, (1.10f, new Vector4(-11, 9, .111f, .0025f), new Vector4(.48f, .41f, .89f, .010f))),
            ("TwilightSky", "C3ACC3", "76618E", "F6CDD0", 1.00f, 1.27f, .43f, (.97f, new Vector4(-9, 11, .129f, .0029f), new Vector4(.45f, .45f, .91f, .011f))),
            ("RosehouseSky", "C9BEC3", "8493B0", "FDE7C9", 1.17f, -.96f, .49f, (1.06f, new Vector4(-9, 11, .131f, .0029f), new Vector4(.46f, .45f, .90f, .010f))),
        };
        /// <summary>
        /// Each test is a half-open range whose length comes from its table, so the ranges touch
        /// without overlap: 59–67, 68–84, 85–101, 102–118, 119–135. Because they are disjoint, the
        /// order callers test them in never changes a result. A row added to any table except the
        /// last would push its range into the next one. The hard-coded start offsets here, and the
        /// matching subtractions in every getter and in Paint, would then have to move together.
        /// </summary>
        static bool HasAstralWeather(int index) { return index >= 119 && index < 119 + AstralWeather.Length; }
        static bool HasMycelWeather(int index) { return index >= 102 && index < 102 + MycelWeather.Length; }
        static bool HasCinderWeather(int index) { return index >= 85 && index < 85 + CinderWeather.Length; }
        static bool HasTidalEntryWeather(int index) { return index >= 68 && index < 68 + TidalEntryWeather.Length; }
        static bool HasRimeLandmarkWeather(int index) { return index >= 59 && index < 59 + RimeLandmarkWeather.Length; }
        /// <summary>
        /// Looks up only Dyes, so region must be 0–7; the realm index plays no part.
        /// </summary>
        public static Color Accent(int region) { return Realm.Hex(Dyes[region]); }
        /// <summary>
        /// Precedence is landmark table first, then the explicit cases for indices 3–58, then
        /// Light[region]. No path applies a linear conversion; Paint converts the returned colour
        /// itself.
        /// </summary>
        public static Color SunColor(Realm realm)
        {
            // Index 70 fails the 59–67 test and passes 68–84, so it returns
            // TidalEntryWeather[2].sun. Index 2 fails every table test and every equality test, so
            // it returns Light[realm.region].
            return Realm.Hex(HasRimeLandmarkWeather(realm.index) ? RimeLandmarkWeather[realm.index - 59].sun : HasTidalEntryWeather(realm.index) ? TidalEntryWeather[realm.index - 68].sun : HasCinderWeather(realm.index) ? CinderWeather[realm.index - 85].sun : HasMycelWeather(realm.index) ? MycelWeather[realm.index - 102].sun : HasAstralWeather(realm.index) ? AstralWeather[realm.index - 119].sun : realm.index == 3 ? "B6DAF5" : realm.index == 4 ? "FFDB93" : realm.index == 5 ? "A6B7EE" :
                realm.index == 6 ? "EACB89" : realm.index == 7 ? "DCEAFF" : realm.index == 8 ? "B3C8DA" :
                realm.index == 9 ? "FFDDBB" : realm.index == 10 ? "F8C486" : realm.index == 11 ? "FFE1BD" :
                realm.index == 12 ? "C9DAB4" : realm.index == 13 ? "E3D3B5" : realm.index == 14 ? "EAC1DC" :
                realm.index == 15 ? "ACBEEA" : realm.index == 16 ? "FFCC94" : realm.index == 17 ? "FFF0CC" :
                realm.index == 18 ? "FFDDA7" : realm.index == 19 ? "EBF0D7" : realm.index == 20 ? "FFD0A4" :
                realm.index == 21 ? "DAF1DE" : realm.index == 22 ? "C1CBF6" : realm.index == 23 ? "FFE5B0" :
                realm.index == 24 ? "FFC08D" : realm.index == 25 ? "FFD3A0" : realm.index == 26 ? "D4E8C5" :
                realm.index == 27 ? "FFDEB0" : realm.index == 28 ? "C3C9FF" : realm.index == 29 ? "E9DBC0" :
                realm.index == 30 ? "FFEBB8" : realm.index == 31 ? "FFBD8F" : realm.index == 32 ? "C4E4DA" :
                realm.index == 33 ? "FFD38C" : realm.index == 34 ? "FFCD9E" : realm.index == 35 ? "EEAC98" :
                realm.index == 36 ? "FFD8A8" : realm.index == 37 ? "BFC9F6" : realm.index == 38 ? "F6CBA8" :
                realm.index == 39 ? "D8B0A3" : realm.index == 40 ? "FFD9AD" : realm.index == 41 ? "F6CAA2" :
                realm.index == 42 ? "CFDEEC" : realm.index == 43 ? "FFCDA1" : realm.index == 44 ? "D8ECEA" :
                realm.index == 45 ? "AAC9DE" : realm.index == 46 ? "FFE1BB" : realm.index == 47 ? "E9CAA3" :
                realm.index == 48 ? "DBA284" : realm.index == 49 ? "F0C38F" : realm.index == 50 ? "DAD7F7" :
                realm.index == 51 ? "DDEAF9" : realm.index == 52 ? "C6DBF4" : realm.index == 53 ? "FFD6AD" :
                realm.index == 54 ? "B0C5E4" : realm.index == 55 ? "F2F5FF" : realm.index == 56 ? "F3C99E" :
                realm.index == 57 ? "CFD7F3" : realm.index == 58 ? "9FE0EB" : Light[realm.region]);
        }
        /// <summary>
        /// Only indices 3 and 5 have their own ambient colour. Every other realm blends its
        /// regional zenith 45% of the way toward a fixed grey-blue, so ambient never follows a
        /// landmark's own "zenith" field.
        /// </summary>
        public static Color Ambient(Realm realm)
        {
            if (realm.index == 3) { return Realm.Hex("8497A7"); }
            if (realm.index == 5) { return Realm.Hex("7686AC"); }
            // Color.Lerp with t = .45 yields 0.55 of the regional zenith plus 0.45 of the fixed
            // colour, channel by channel. The result is left in gamma space, unlike the colours
            // Paint sends with .linear.
            return Color.Lerp(Realm.Hex(Zenith[realm.region]), new Color(.52f, .57f, .66f), .45f);
        }
        /// <summary>
        /// Same three-tier precedence as SunColor, returning a multiplier rather than a colour. The
        /// regional fallback has only three values: region 6 or higher gives .88, region 4 gives
        /// 1.03, and every other region gives 1.24.
        /// </summary>
        public static float KeyStrength(Realm realm)
        {
            // Index 90 passes the 85–101 test and reads CinderWeather[5], giving .88. Index 1
            // matches none of the tests, so a realm in region 7 gets .88 and one in region 2 gets
            // 1.24.
            return HasRimeLandmarkWeather(realm.index) ? RimeLandmarkWeather[realm.index - 59].key : HasTidalEntryWeather(realm.index) ? TidalEntryWeather[realm.index - 68].key : HasCinderWeather(realm.index) ? CinderWeather[realm.index - 85].key : HasMycelWeather(realm.index) ? MycelWeather[realm.index - 102].key : HasAstralWeather(realm.index) ? AstralWeather[realm.index - 119].key : realm.index == 3 ? .85f : realm.index == 4 ? 1.31f : realm.index == 5 ? .69f :
                realm.index == 6 ? 1.14f : realm.index == 7 ? 1.19f : realm.index == 8 ? .88f :
                realm.index == 9 ? 1.15f : realm.index == 10 ? 1.21f : realm.index == 11 ? 1.36f :
                realm.index == 12 ? .81f : realm.index == 13 ? 1.21f : realm.index == 14 ? 1.02f :
                realm.index == 15 ? .75f : realm.index == 16 ? 1.31f : realm.index == 17 ? 1.26f :
                realm.index == 18 ? 1.38f : realm.index == 19 ? 1.15f : realm.index == 20 ? 1.18f :
                realm.index == 21 ? .98f : realm.index == 22 ? .81f : realm.index == 23 ? 1.39f :
                realm.index == 24 ? 1.06f : realm.index == 25 ? 1.29f : realm.index == 26 ? 1.08f :
                realm.index == 27 ? 1.37f : realm.index == 28 ? .86f : realm.index == 29 ? 1.19f :
                realm.index == 30 ? 1.43f : realm.index == 31 ? 1.17f : realm.index == 32 ? 1.02f :
                realm.index == 33 ? 1.28f : realm.index == 34 ? 1.18f : realm.index == 35 ? .93f :
                realm.index == 36 ? 1.14f : realm.index == 37 ? .79f : realm.index == 38 ? 1.01f :
                realm.index == 39 ? .82f : realm.index == 40 ? 1.17f : realm.index == 41 ? 1.19f :
                realm.index == 42 ? .97f : realm.index == 43 ? 1.27f : realm.index == 44 ? 1.05f :
                realm.index == 45 ? .74f : realm.index == 46 ? 1.18f : realm.index == 47 ? 1.21f :
                realm.index == 48 ? .82f : realm.index == 49 ? 1.27f : realm.index == 50 ? .91f :
                realm.index == 51 ? 1.09f : realm.index == 52 ? .86f : realm.index == 53 ? .92f :
                realm.index == 54 ? .73f : realm.index == 55 ? 1.08f : realm.index == 56 ? .86f :
                realm.index == 57 ? .91f : realm.index == 58 ? 1.16f : realm.region >= 6 ? .88f : realm.region == 4 ? 1.03f : 1.24f;
        }
        /// <summary>
        /// Returns a unit vector toward the sun, with y up. A computed yaw and height come first,
        /// then any hand-picked or landmark values replace them. Only the final pair reaches the
        /// Sin/Cos step, so indices 2–135 ignore the realm's layout entirely.
        /// </summary>
        public static Vector3 SunDirection(Realm realm)
        {
            // The horizontal offset from the start to the first step sets the base yaw, so
            // realm.steps needs at least one element. If that step sits exactly above or on the
            // start, Atan2(0, 0) returns 0 and the yaw points along +z.
            Vector3 step = realm.steps[0].position - realm.start;
            // Atan2(x, z) gives a yaw from +z toward +x. The offset is .34 plus .11 per unit of
            // chamber % 5, so it ranges from .34 to .78 radians; even regions subtract it and odd
            // regions add it. Example: chamber 7 gives 7 % 5 = 2, an offset of .34 + .22 = .56,
            // added in region 3 and subtracted in region 4.
            float direction = Mathf.Atan2(step.x, step.z) + (.34f + (realm.chamber % 5) * .11f) * (realm.region % 2 == 0 ? -1 : 1);
            // Region 1 gets .66. Regions 2, 5, 6 and 7 get .24. Regions 0, 3 and 4 get .43.
            float height = realm.region == 1 ? .66f : realm.region == 2 || realm.region >= 5 ? .24f : .43f;
            // Each of these lines sets both yaw and height, so for indices 2–58 neither the step
            // layout nor the chamber has any effect.
            if (realm.index == 2) { direction = 2.06f; height = .68f; } if (realm.index == 3) { direction = -1.48f; height = .48f; } if (realm.index == 4) { direction = 1.92f; height = .39f; }
            if (realm.index == 5) { direction = -1.44f; height = .59f; } if (realm.index == 6) { direction = 1.04f; height = .76f; } if (realm.index == 7) { direction = -1.22f; height = .52f; }
            if (realm.index == 8) { direction = 2.12f; height = .38f; } if (realm.index == 9) { direction = -1.07f; height = .52f; } if (realm.index == 10) { direction = 1.59f; height = .50f; }
            if (realm.index == 11) { direction = -1.01f; height = .33f; } if (realm.index == 12) { direction = 1.89f; height = .64f; } if (realm.index == 13) { direction = -.74f; height = .46f; }
            if (realm.index == 14) { direction = 1.11f; height = .40f; } if (realm.index == 15) { direction = -1.38f; height = .49f; } if (realm.index == 16) { direction = .59f; height = .41f; }
            if (realm.index == 17) { direction = -1.45f; height = .52f; } if (realm.index == 18) { direction = 1.77f; height = .62f; } if (realm.index == 19) { direction = -.83f; height = .57f; }
            if (realm.index == 20) { direction = 1.16f; height = .37f; } if (realm.index == 21) { direction = -1.62f; height = .58f; } if (realm.index == 22) { direction = 2.22f; height = .38f; }
            if (realm.index == 23) { direction = -.77f; height = .76f; } if (realm.index == 24) { direction = 1.89f; height = .29f; } if (realm.index == 25) { direction = 1.63f; height = .42f; }
            if (realm.index == 26) { direction = -1.35f; height = .60f; } if (realm.index == 27) { direction = .95f; height = .63f; } if (realm.index == 28) { direction = -.84f; height = .34f; }
            if (realm.index == 29) { direction = -1.51f; height = .59f; } if (realm.index == 30) { direction = 1.34f; height = 1.13f; } if (realm.index == 31) { direction = .48f; height = .32f; }
            if (realm.index == 32) { direction = -1.03f; height = .52f; } if (realm.index == 33) { direction = 1.73f; height = .41f; } if (realm.index == 34) { direction = 1.48f; height = .49f; }
            if (realm.index == 35) { direction = -1.31f; height = .35f; } if (realm.index == 36) { direction = .76f; height = .63f; } if (realm.index == 37) { direction = -1.68f; height = .45f; }
            if (realm.index == 38) { direction = .92f; height = .42f; } if (realm.index == 39) { direction = -1.39f; height = .37f; } if (realm.index == 40) { direction = 1.70f; height = .64f; }
            if (realm.index == 41) { direction = -.75f; height = .48f; } if (realm.index == 42) { direction = 1.41f; height = .43f; } if (realm.index == 43) { direction = -1.59f; height = .32f; }
            if (realm.index == 44) { direction = 1.18f; height = .54f; } if (realm.index == 45) { direction = -.54f; height = .64f; } if (realm.index == 46) { direction = -1.12f; height = .67f; } if (realm.index == 47) { direction = 1.71f; height = .52f; }
            if (realm.index == 48) { direction = -1.79f; height = .34f; } if (realm.index == 49) { direction = .74f; height = .46f; } if (realm.index == 50) { direction = -.71f; height = .27f; }
            if (realm.index == 51) { direction = -1.33f; height = .52f; } if (realm.index == 52) { direction = 1.32f; height = .64f; } if (realm.index == 53) { direction = 1.55f; height = .29f; }
            if (realm.index == 54) { direction = -1.87f; height = .21f; } if (realm.index == 55) { direction = -1.18f; height = .65f; } if (realm.index == 56) { direction = 1.52f; height = .30f; } if (realm.index == 57) { direction = -1.46f; height = .46f; } if (realm.index == 58) { direction = .87f; height = .74f; }
            // Landmark rows come last and override everything above; since their ranges are
            // disjoint, at most one of these five blocks runs for a given realm.
            if (HasRimeLandmarkWeather(realm.index)) { var w = RimeLandmarkWeather[realm.index - 59]; direction = w.direction; height = w.height; }
            if (HasTidalEntryWeather(realm.index)) { var w = TidalEntryWeather[realm.index - 68]; direction = w.direction; height = w.height; }
            if (HasCinderWeather(realm.index)) { var w = CinderWeather[realm.index - 85]; direction = w.direction; height = w.height; }
            if (HasMycelWeather(realm.index)) { var w = MycelWeather[realm.index - 102]; direction = w.direction; height = w.height; }
            if (HasAstralWeather(realm.index)) { var w = AstralWeather[realm.index - 119]; direction = w.direction; height = w.height; }
            // The horizontal part (sin, cos) always has length 1, so the elevation angle is
            // atan(height). For example, .43 gives about 23 degrees and index 30's 1.13 gives
            // about 48 degrees. Normalising then scales the whole vector to unit length without
            // changing that angle.
            return new Vector3(Mathf.Sin(direction), height, Mathf.Cos(direction)).normalized;
        }
        /// <summary>
        /// Returns a sky asset name. Indices 0–58 are fixed, 59–135 take the landmark row's near
        /// field, and anything else uses the regional Weather pair.
        /// </summary>
        public static string SkyAsset(Realm realm)
        {
            // The first fifty-nine domains do not share the eight-period regional family. Keep each level identifiable; distinct level coordinates then vary simultaneously.
            if (realm.index == 0) { return "AbbeySky"; }
            if (realm.index == 1) { return "RosehouseSky"; }
            if (realm.index == 2) { return "CumulusSky"; }
            if (realm.index == 3) { return "StormSky"; }
            if (realm.index == 4) { return "AmberSky"; }
            if (realm.index == 5) { return "MoonSky"; }
            if (realm.index == 6) { return "RosehouseSky"; }
            if (realm.index == 7) { return "GlacialSky"; }
            if (realm.index == 8) { return "TwilightSky"; }
            if (realm.index == 9) { return "CumulusSky"; }
            if (realm.index == 10) { return "AmberSky"; }
            if (realm.index == 11) { return "AbbeySky"; }
            if (realm.index == 12) { return "RosehouseSky"; }
            if (realm.index == 13) { return "StormSky"; }
            if (realm.index == 14) { return "TwilightSky"; }
            if (realm.index == 15) { return "MoonSky"; }
            if (realm.index == 16) { return "AmberSky"; }
            if (realm.index == 17) { return "CumulusSky"; }
            if (realm.index == 18) { return "AmberSky"; }
            if (realm.index == 19) { return "RosehouseSky"; }
            if (realm.index == 20) { return "AmberSky"; }
            if (realm.index == 21) { return "RosehouseSky"; }
            if (realm.index == 22) { return "TwilightSky"; }
            if (realm.index == 23) { return "CumulusSky"; }
            if (realm.index == 24) { return "AmberSky"; }
            if (realm.index == 25) { return "AmberSky"; }
            if (realm.index == 26) { return "RosehouseSky"; }
            if (realm.index == 27) { return "CumulusSky"; }
            if (realm.index == 28) { return "TwilightSky"; }
            if (realm.index == 29) { return "AbbeySky"; }
            if (realm.index == 30) { return "CumulusSky"; }
            if (realm.index == 31) { return "AmberSky"; }
            if (realm.index == 32) { return "RosehouseSky"; }
            if (realm.index == 33) { return "TwilightSky"; }
            if (realm.index == 34) { return "AmberSky"; }
            if (realm.index == 35) { return "TwilightSky"; }
            if (realm.index == 36) { return "CumulusSky"; }
            if (realm.index == 37) { return "MoonSky"; }
            if (realm.index == 38) { return "StormSky"; }
            if (realm.index == 39) { return "TwilightSky"; }
            if (realm.index == 40) { return "CumulusSky"; }
            if (realm.index == 41) { return "AmberSky"; }
            if (realm.index == 42) { return "GlacialSky"; }
            if (realm.index == 43) { return "AmberSky"; }
            if (realm.index == 44) { return "RosehouseSky"; }
            if (realm.index == 45) { return "StormSky"; }
            if (realm.index == 46) { return "AbbeySky"; }
            if (realm.index == 47) { return "CumulusSky"; }
            if (realm.index == 48) { return "TwilightSky"; }
            if (realm.index == 49) { return "AmberSky"; }
            if (realm.index == 50) { return "MoonSky"; }
            if (realm.index == 51) { return "GlacialSky"; }
            if (realm.index == 52) { return "StormSky"; }
            if (realm.index == 53) { return "AmberSky"; }
            if (realm.index == 54) { return "NightSky"; }
            if (realm.index == 55) { return "CumulusSky"; }
            if (realm.index == 56) { return "AmberSky"; }
            if (realm.index == 57) { return "TwilightSky"; }
            if (realm.index == 58) { return "GlacialSky"; }
            // Landmark tables offer only one name per realm, so chamber cannot switch the asset
            // inside 59–135.
            if (HasRimeLandmarkWeather(realm.index)) { return RimeLandmarkWeather[realm.index - 59].near; }
            if (HasTidalEntryWeather(realm.index)) { return TidalEntryWeather[realm.index - 68].near; }
            if (HasCinderWeather(realm.index)) { return CinderWeather[realm.index - 85].near; }
            if (HasMycelWeather(realm.index)) { return MycelWeather[realm.index - 102].near; }
            if (HasAstralWeather(realm.index)) { return AstralWeather[realm.index - 119].near; }
            // Region must be 0–7 here, as with the other regional tables.
            var weather = Weather[realm.region];
            // Two chamber residues out of five pick the far sky. Chamber 13 gives 13 % 5 = 3 and
            // so the far asset, while chamber 10 gives 0 and the near one. In C#, a negative
            // chamber yields a non-positive remainder, so it always gets the near asset.
            return realm.chamber % 5 == 3 || realm.chamber % 5 == 4 ? weather.far : weather.near;
        }
        /// <summary>
        /// Writes every sky property the material reads, in one pass. The order matters: regional
        /// and per-index values are set first, then per-index fog and cloud overrides, then the
        /// landmark blocks. The landmark blocks overwrite _Horizon, _Zenith and _SkyLook already
        /// set, and the final fog and cloud are written last. Only _WorldXZ depends on player;
        /// everything else depends on realm alone.
        /// </summary>
        public static void Paint(Material material, Realm realm, Vector4 player)
        {
            int region = realm.region;
            // Index 3 gets its own horizon, zenith, shade, sky look weight, fog and cloud
            // throughout this method.
            bool mountain = realm.index == 3;
            // Index 15 is in this set but gets its own horizon, zenith, moon vector and fog later
            // in the chains. Index 37 also gets its own horizon, zenith and fog. Index 71 has its
            // horizon, zenith, sky look, fog and cloud replaced by the tidal table. Only index 5
            // keeps every dock value.
            bool dock = realm.index == 5 || realm.index == 15 || realm.index == 37 || realm.index == 71;
            // The regional row supplies the sky look weight and the starting fog and cloud
            // vectors, before any per-index override replaces them.
            var weather = Weather[region];
            // The first match wins: index 3, then 42–58, then 15 and 37, then the other dock
            // indices, then 6–41. Indices 0, 1, 2 and 4, and any index not singled out, fall to
            // Horizon[region]. For 59–135 this write is temporary, because the landmark block
            // below sets _Horizon again. .linear converts the gamma-space colour before it reaches
            // the shader.
            material.SetColor("_Horizon", Realm.Hex(
                mountain ? "8FA6B1" :
                realm.index == 42 ? "BBC6CD" :
                realm.index == 43 ? "E3BA9F" :
                realm.index == 44 ? "B9D1CB" :
                realm.index == 45 ? "809EA8" :
                realm.index == 46 ? "E2C9AB" :
                realm.index == 47 ? "C8B6AE" :
                realm.index == 48 ? "BC959B" :
                realm.index == 49 ? "E1B290" :
                realm.index == 50 ? "B2A9C7" :
                realm.index == 51 ? "CDDCE7" :
                realm.index == 52 ? "A3BCC9" :
                realm.index == 53 ? "BDA5A9" :
                realm.index == 54 ? "597A9E" :
                realm.index == 55 ? "CFDEE9" :
                realm.index == 56 ? "D3BCAC" :
                realm.index == 57 ? "AAAAC6" :
                realm.index == 58 ? "A4C9D9" :
                realm.index == 15 ? "7598A4" :
                realm.index == 37 ? "8F98B0" :
                dock ? "8294B7" :
                realm.index == 6 ? "CAD0A1" :
                realm.index == 7 ? "BBCDDF" :
                realm.index == 8 ? "A8AFB9" :
                realm.index == 9 ? "DBDBC3" :
                realm.index == 10 ? "EBCDA5" :
                realm.index == 11 ? "F1D2BD" :
                realm.index == 12 ? "BAC9B0" :
                realm.index == 13 ? "B1BEBB" :
                realm.index == 14 ? "C9ACBC" :
                realm.index == 16 ? "E5C1A2" :
                realm.index == 17 ? "DADABF" :
                realm.index == 18 ? "EDC295" :
                realm.index == 19 ? "A9CFC4" :
                realm.index == 20 ? "E5B998" :
                realm.index == 21 ? "BED7CE" :
                realm.index == 22 ? "AFB2C9" :
                realm.index == 23 ? "EFD5A6" :
                realm.index == 24 ? "D9A688" :
                realm.index == 25 ? "F2C9A3" :
                realm.index == 26 ? "B9D0B9" :
                realm.index == 27 ? "EED8AE" :
                realm.index == 28 ? "9EABCC" :
                realm.index == 29 ? "D3C9B5" :
                realm.index == 30 ? "E5D6A9" :
                realm.index == 31 ? "EBB393" :
                realm.index == 32 ? "B5D5CA" :
                realm.index == 33 ? "DFB5AD" :
                realm.index == 34 ? "D8B2A0" :
                realm.index == 35 ? "C4A4B4" :
                realm.index == 36 ? "D9C2A7" :
                realm.index == 38 ? "C5B0A4" :
                realm.index == 39 ? "B897A4" :
                realm.index == 40 ? "D8C1AB" :
                realm.index == 41 ? "E7BEA1" : Horizon[region]).linear);
            // Ordered like the horizon chain, but the explicit cases start at 11. Indices 6–10,
            // together with 0, 1, 2 and 4, take Zenith[region]. Landmark indices are overwritten
            // further down.
            material.SetColor("_Zenith", Realm.Hex(
                mountain ? "4C6378" :
                realm.index == 42 ? "7086A2" :
                realm.index == 43 ? "7D7492" :
                realm.index == 44 ? "7E9BAA" :
                realm.index == 45 ? "3D5D73" :
                realm.index == 46 ? "94A9B5" :
                realm.index == 47 ? "7B91AA" :
                realm.index == 48 ? "615579" :
                realm.index == 49 ? "98728C" :
                realm.index == 50 ? "555786" :
                realm.index == 51 ? "7898BB" :
                realm.index == 52 ? "658398" :
                realm.index == 53 ? "746887" :
                realm.index == 54 ? "34466F" :
                realm.index == 55 ? "83A0BC" :
                realm.index == 56 ? "7B727F" :
                realm.index == 57 ? "5D6B96" :
                realm.index == 58 ? "648EAA" :
                realm.index == 15 ? "455E85" :
                realm.index == 37 ? "555B80" :
                dock ? "444874" :
                realm.index == 11 ? "B4ADB6" :
                realm.index == 12 ? "778D8D" :
                realm.index == 13 ? "768A98" :
                realm.index == 14 ? "7E718F" :
                realm.index == 16 ? "9B9399" :
                realm.index == 17 ? "719CCB" :
                realm.index == 18 ? "B6B6BE" :
                realm.index == 19 ? "83A8AD" :
                realm.index == 20 ? "9FA6AD" :
                realm.index == 21 ? "85A1A1" :
                realm.index == 22 ? "6D7799" :
                realm.index == 23 ? "8DAACA" :
                realm.index == 24 ? "8D8699" :
                realm.index == 25 ? "9C92A4" :
                realm.index == 26 ? "71989C" :
                realm.index == 27 ? "7A9BB9" :
                realm.index == 28 ? "5D6791" :
                realm.index == 29 ? "8BA6B8" :
                realm.index == 30 ? "74A1BD" :
                realm.index == 31 ? "998EA0" :
                realm.index == 32 ? "89A7AB" :
                realm.index == 33 ? "917893" :
                realm.index == 34 ? "A296AD" :
                realm.index == 35 ? "7A658C" :
                realm.index == 36 ? "93A8B8" :
                realm.index == 38 ? "8290A2" :
                realm.index == 39 ? "655D81" :
                realm.index == 40 ? "94A0B6" :
                realm.index == 41 ? "AD94A0" : Zenith[region]).linear);
            // Only index 3, index 45 and the dock set avoid the regional shade. Landmark tables
            // carry no shade, so index 71 keeps the dock shade.
            material.SetColor("_Shade", Realm.Hex(mountain ? "324757" : realm.index == 45 ? "304956" : dock ? "353756" : Shade[region]).linear);
            // Reuses SunColor, so the shader's sun colour follows the same precedence as callers
            // of that getter, converted to linear.
            material.SetColor("_SunColor", SunColor(realm).linear);
            // Index 15 is checked before the dock test because it is also a dock index. The other
            // dock indices share one vector, and every other realm gets the zero vector, with w
            // set to 0 as well as the direction.
            material.SetVector("_Moon", realm.index == 15 ? new Vector4(-.404f, .282f, .870f, 1) : dock ? new Vector4(.39035f, .19017f, .90081f, 1) : Vector4.zero);
            // The sun direction goes through unchanged and is not linearised, since it is a vector
            // rather than a colour. _WorldXZ packs the player's x and z into its first two
            // components; player.y and player.w are not used.
            Vector3 sun = SunDirection(realm); material.SetVector("_SunDir", sun); material.SetVector("_WorldXZ", new Vector4(player.x, player.z, 0, 0));
            // Phase changes with both chamber and region, so neighbouring chambers get different
            // jitter. Example: chamber 2 in region 3 gives .346 + 1.899 = 2.245. Heading turns the
            // sun's yaw into turns, in the range −0.5 to 0.5, so the sky texture offset can follow
            // the sun.
            float phase = realm.chamber * .173f + region * .633f; float heading = Mathf.Atan2(sun.x, sun.z) / Mathf.PI / 2;
            // X shifts the sky opposite the sun heading, plus a wobble of up to ±.117 driven by
            // phase. Y is a weight: fixed for index 3, 45, 54 and the dock set, otherwise the
            // regional weight. Z steps through .1, .155, .21 and .265 as chamber % 4 runs from 0
            // to 3. W passes the raw phase on to the shader.
            material.SetVector("_SkyLook", new Vector4(.1f - heading + Mathf.Sin(phase * 8) * .117f, mountain ? .85f : realm.index == 45 ? .78f : realm.index == 54 ? .74f : dock ? .66f : weather.weight, .1f + .055f * (realm.chamber % 4), phase));
            // Fog x moves by at most ±2.75. Fog z is scaled by .78 to 1.22 as chamber % 5 runs
            // from 0 to 4; for example, chamber 7 scales it by 1.0.
            Vector4 fog = weather.fog; fog.x += Mathf.Sin(phase * 12) * 2.75f; fog.z *= .78f + .11f * (realm.chamber % 5);
            // Cloud x moves by at most ±.066 using its own phase frequency, so it does not move in
            // step with the fog.
            Vector4 cloud = weather.cloud; cloud.x += Mathf.Sin(phase * 7) * .066f;
            // From here each override replaces both whole vectors, discarding the phase and
            // chamber jitter above. Where an index matches more than one line, the later line
            // wins.
            if (realm.index == 1) { fog = new Vector4(-10, 7, .095f, .0019f); cloud = new Vector4(.46f, .46f, .74f, .012f); }
            if (mountain) { fog = new Vector4(-7, 10, .105f, .0031f); cloud = new Vector4(.38f, .6f, .95f, .017f); }
            if (realm.index == 4) { fog = new Vector4(-12, 9, .094f, .0018f); cloud = new Vector4(.47f, .39f, .85f, .011f); }
            // For index 15 and index 37, their own lines further down replace these values. For
            // index 71, the tidal landmark block replaces them.
            if (dock) { fog = new Vector4(-8, 9, .092f, .0026f); cloud = new Vector4(.54f, .36f, .92f, .009f); }
            if (realm.index == 11) { fog = new Vector4(-8, 8, .098f, .0018f); cloud = new Vector4(.48f, .46f, .88f, .010f); } // Rapier Market is a clear daytime market, not a storm lane.
            if (realm.index == 12) { fog = new Vector4(-9, 11, .126f, .0026f); cloud = new Vector4(.44f, .32f, .85f, .009f); } // Pirouette Observatory keeps rose cirrostratus warmth over its bird watch.
            if (realm.index == 13) { fog = new Vector4(-10, 7, .134f, .0025f); cloud = new Vector4(.40f, .57f, .92f, .016f); } // Fuguepost Highway is Nova's high blue trade air.
            if (realm.index == 14) { fog = new Vector4(-11, 11, .102f, .0023f); cloud = new Vector4(.43f, .44f, .89f, .012f); } // Inamorata Roof hears a high rose lullaby.
            if (realm.index == 15) { fog = new Vector4(-8, 9, .101f, .0026f); cloud = new Vector4(.49f, .36f, .91f, .009f); } // Moonward Spans carries a silver Nova rail horizon.
            if (realm.index == 16) { fog = new Vector4(-12, 11, .117f, .0023f); cloud = new Vector4(.41f, .49f, .86f, .010f); } // Ashen Gardenship is a sunward green garden sky.
            if (realm.index == 17) { fog = new Vector4(-13, 8, .079f, .0019f); cloud = new Vector4(.51f, .34f, .96f, .011f); } // Seven Arches Bridge stacks violet arches above Rapier Monogatari.
            if (realm.index == 18) { fog = new Vector4(-10, 10, .096f, .0025f); cloud = new Vector4(.52f, .31f, .93f, .012f); } // Saboten Observatory is a cactus amber wonder air.
            if (realm.index == 19) { fog = new Vector4(-9, 10, .120f, .0027f); cloud = new Vector4(.44f, .44f, .88f, .010f); } // Nightcap Terrace is victorious Rose height.
            if (realm.index == 20) { fog = new Vector4(-13, 9, .086f, .0022f); cloud = new Vector4(.49f, .42f, .95f, .010f); } // Sugar Corridor is a high sweetness lane.
            if (realm.index == 21) { fog = new Vector4(-7, 11, .116f, .0027f); cloud = new Vector4(.47f, .51f, .87f, .011f); } // Carousel Archive keeps warm carnival records.
            if (realm.index == 22) { fog = new Vector4(-14, 9, .091f, .0019f); cloud = new Vector4(.49f, .33f, .94f, .009f); } // Starlight Reef rises into the Four Seasons Rose sky.
            if (realm.index == 23) { fog = new Vector4(-15, 8, .071f, .0021f); cloud = new Vector4(.59f, .27f, 1.03f, .011f); } // Clockwork Domain cycles through four still Rose seasons at once.
            if (realm.index == 24) { fog = new Vector4(-10, 9, .105f, .0025f); cloud = new Vector4(.44f, .50f, .89f, .009f); } // Twilight Stand is a hard opposed Rose duel sky.
            if (realm.index == 25) { fog = new Vector4(-12, 11, .111f, .0021f); cloud = new Vector4(.47f, .46f, .90f, .011f); } // Irises Above the Ground keeps chamber-gated outdoor Ashford sun.
            if (realm.index == 26) { fog = new Vector4(-11, 9, .089f, .0019f); cloud = new Vector4(.46f, .41f, .95f, .012f); } // Ashford Greenhouse is still glass and rose-steam air.
            if (realm.index == 27) { fog = new Vector4(-14, 12, .115f, .0018f); cloud = new Vector4(.56f, .34f, .95f, .014f); } // Irisshine Above the Heart is a high greenhouse faith.
            if (realm.index == 28) { fog = new Vector4(-9, 10, .121f, .0025f); cloud = new Vector4(.44f, .49f, .89f, .010f); } // Four Seasons Rock is measured Rose stone air.
            if (realm.index == 29) { fog = new Vector4(-11, 10, .125f, .0019f); cloud = new Vector4(.48f, .43f, .85f, .012f); } // Irisshine Hymnary sits inside spring Rose song.
            if (realm.index == 30) { fog = new Vector4(-15, 8, .068f, .0017f); cloud = new Vector4(.60f, .26f, 1.02f, .013f); } // Irisshine Heart is Ashford's highest Rose sky.
            if (realm.index == 31) { fog = new Vector4(-11, 9, .111f, .0024f); cloud = new Vector4(.44f, .47f, .90f, .009f); } // Irises Beyond the Horizon keeps rose cloud at distance.
            if (realm.index == 32) { fog = new Vector4(-9, 9, .113f, .0026f); cloud = new Vector4(.43f, .42f, .91f, .010f); } // Scryer's Pyramid is Glacierate allegory, not Cindermarch mirage.
            if (realm.index == 33) { fog = new Vector4(-13, 11, .127f, .0023f); cloud = new Vector4(.42f, .47f, .91f, .011f); } // Cryptarch's Corridor is stone protocol under bare sky.
            if (realm.index == 34) { fog = new Vector4(-11, 9, .110f, .0021f); cloud = new Vector4(.48f, .41f, .87f, .010f); } // Archivist's Archival Stadium echoes in chilly order.
            if (realm.index == 35) { fog = new Vector4(-10, 8, .091f, .0025f); cloud = new Vector4(.45f, .40f, .92f, .009f); } // Laureate's Lantern is small, still and glass.
            if (realm.index == 36) { fog = new Vector4(-12, 9, .103f, .0022f); cloud = new Vector4(.50f, .38f, .92f, .013f); } // Panoptic Stair keeps a high watchful balustrade.
            // Index 37 is also in the dock set, so this later assignment wins over the dock fog
            // and cloud.
            if (realm.index == 37) { fog = new Vector4(-9, 11, .129f, .0025f); cloud = new Vector4(.48f, .47f, .83f, .011f); }
            if (realm.index == 38) { fog = new Vector4(-9, 10, .125f, .0023f); cloud = new Vector4(.44f, .49f, .89f, .012f); } // Fursuit Station has Glacierate snow but Wilderness intention.
            if (realm.index == 39) { fog = new Vector4(-9, 9, .108f, .0027f); cloud = new Vector4(.44f, .43f, .90f, .009f); } // Wilderness Saloon stays a character-choice, not station mood.
            if (realm.index == 40) { fog = new Vector4(-14, 9, .088f, .0020f); cloud = new Vector4(.51f, .34f, .94f, .012f); } // Furmilk Attic keeps Fursuit attic amber.
            if (realm.index == 41) { fog = new Vector4(-11, 10, .096f, .0021f); cloud = new Vector4(.47f, .38f, .89f, .009f); } // Desertscape Station is its own clear Wilderness route.
            if (realm.index == 42) { fog = new Vector4(-10, 10, .114f, .0024f); cloud = new Vector4(.44f, .49f, .91f, .012f); } // Rapier Monogatari rises into its open leap.
            if (realm.index == 43) { fog = new Vector4(-13, 8, .086f, .0019f); cloud = new Vector4(.51f, .38f, .89f, .009f); } // Exposure Hall is a clear Astral daylight observatory.
            if (realm.index == 44) { fog = new Vector4(-8, 9, .108f, .0024f); cloud = new Vector4(.46f, .39f, .84f, .010f); } // Matchless Leap is a static silver Glacierate platform.
            if (realm.index == 45) { fog = new Vector4(-7, 11, .133f, .0031f); cloud = new Vector4(.39f, .61f, .94f, .018f); } // Wilderness Station hangs in steam-lit mountain rain.
            if (realm.index == 46) { fog = new Vector4(-12, 8, .087f, .0020f); cloud = new Vector4(.52f, .34f, .88f, .010f); } // Windfall Tania Hub is its own Nova exchange.
            if (realm.index == 47) { fog = new Vector4(-14, 8, .079f, .0019f); cloud = new Vector4(.54f, .32f, .92f, .012f); } // Black Tomorrow Tracks's coral-moon sting.
            if (realm.index == 48) { fog = new Vector4(-9, 10, .127f, .0028f); cloud = new Vector4(.43f, .49f, .84f, .011f); } // White Archive Hologram Pub is bright staged memory air.
            if (realm.index == 49) { fog = new Vector4(-13, 9, .092f, .0023f); cloud = new Vector4(.51f, .40f, .96f, .010f); } // Aegis of Arching Walls is a clean Nova barrier sky.
            if (realm.index == 50) { fog = new Vector4(-8, 12, .128f, .0026f); cloud = new Vector4(.43f, .42f, .88f, .008f); } // Twilight Invert is its own daylight number instead of Comet Court rain.
            if (realm.index == 51) { fog = new Vector4(-12, 11, .104f, .0024f); cloud = new Vector4(.48f, .38f, .87f, .014f); } // Enterprise thinks in cold silver paperwork.
            if (realm.index == 52) { fog = new Vector4(-7, 11, .134f, .0028f); cloud = new Vector4(.42f, .51f, .91f, .012f); } // Paperback Lightning Bolt points instructions at the reader.
            if (realm.index == 53) { fog = new Vector4(-12, 10, .116f, .0025f); cloud = new Vector4(.49f, .37f, .88f, .010f); } // Chase Cards rehearses clean playing-card storm edges.
            if (realm.index == 54) { fog = new Vector4(-11, 10, .094f, .0018f); cloud = new Vector4(.54f, .29f, .87f, .009f); } // Equatorial Conveyor carries a calm tropic night-shift line.
            if (realm.index == 55) { fog = new Vector4(-13, 11, .111f, .0023f); cloud = new Vector4(.47f, .46f, .89f, .012f); } // Wuxia Complete Jargon Bureau images a crisp official system.
            if (realm.index == 56) { fog = new Vector4(-10, 10, .109f, .0026f); cloud = new Vector4(.47f, .39f, .88f, .009f); } // Stationmaster's Ally is lit as a safe amber workplace.
            if (realm.index == 57) { fog = new Vector4(-9, 10, .123f, .0027f); cloud = new Vector4(.43f, .47f, .90f, .010f); } // Superfast Rain keeps rain along its equator-lit service spine.
            if (realm.index == 58) { fog = new Vector4(-14, 12, .132f, .0028f); cloud = new Vector4(.43f, .48f, .88f, .013f); } // Sixty Laws High Precipitation Office is cold bureau mist.
            // The landmark block replaces fog and cloud and re-sends _Horizon, _Zenith and
            // _SkyLook. The SetColor and SetVector calls above are overwritten for this index.
            // Shade and moon keep the values chosen earlier, and sun colour and direction already
            // came from this row through SunColor and SunDirection.
            if (HasRimeLandmarkWeather(realm.index)) { var w = RimeLandmarkWeather[realm.index - 59]; fog = w.rest.fog; cloud = w.rest.cloud; material.SetColor("_Horizon", Realm.Hex(w.horizon).linear); material.SetColor("_Zenith", Realm.Hex(w.zenith).linear); material.SetVector("_SkyLook", new Vector4(.1f - heading + Mathf.Sin(phase * 8) * .117f, w.rest.weight, .1f + .055f * (realm.chamber % 4), phase)); }
            if (HasTidalEntryWeather(realm.index)) { var w = TidalEntryWeather[realm.index - 68]; fog = w.rest.fog; cloud = w.rest.cloud; material.SetColor("_Horizon", Realm.Hex(w.horizon).linear); material.SetColor("_Zenith", Realm.Hex(w.zenith).linear); material.SetVector("_SkyLook", new Vector4(.1f - heading + Mathf.Sin(phase * 8) * .117f, w.rest.weight, .1f + .055f * (realm.chamber % 4), phase)); }
            if (HasCinderWeather(realm.index)) { var w = CinderWeather[realm.index - 85]; fog = w.rest.fog; cloud = w.rest.cloud; material.SetColor("_Horizon", Realm.Hex(w.horizon).linear); material.SetColor("_Zenith", Realm.Hex(w.zenith).linear); material.SetVector("_SkyLook", new Vector4(.1f - heading + Mathf.Sin(phase * 8) * .117f, w.rest.weight, .1f + .055f * (realm.chamber % 4), phase)); }
            if (HasMycelWeather(realm.index)) { var w = MycelWeather[realm.index - 102]; fog = w.rest.fog; cloud = w.rest.cloud; material.SetColor("_Horizon", Realm.Hex(w.horizon).linear); material.SetColor("_Zenith", Realm.Hex(w.zenith).linear); material.SetVector("_SkyLook", new Vector4(.1f - heading + Mathf.Sin(phase * 8) * .117f, w.rest.weight, .1f + .055f * (realm.chamber % 4), phase)); }
            // The astral range uses a larger base offset and wobble, .12 and .137. Its z steps
            // differ too: .11, .159, .208 and .257 for chamber % 4 from 0 to 3, against .1 to .265
            // elsewhere.
            if (HasAstralWeather(realm.index)) { var w = AstralWeather[realm.index - 119]; fog = w.rest.fog; cloud = w.rest.cloud; material.SetColor("_Horizon", Realm.Hex(w.horizon).linear); material.SetColor("_Zenith", Realm.Hex(w.zenith).linear); material.SetVector("_SkyLook", new Vector4(.12f - heading + Mathf.Sin(phase * 8) * .137f, w.rest.weight, .11f + .049f * (realm.chamber % 4), phase)); }
            // Only index 54 gets full aurora and index 67 gets .7; every other realm writes 0, so
            // a reused material never carries aurora over from a previous realm.
            material.SetFloat("_Aurora", realm.index == 54 ? 1 : realm.index == 67 ? .7f : 0);
            // Five astral-range indices get a non-zero value and all others write 0, so a reused
            // material is reset for every realm.
            material.SetFloat("_Concord", realm.index == 127 ? .78f : realm.index == 124 ? .42f : realm.index == 128 ? .64f : realm.index == 132 ? .68f : realm.index == 135 ? 1 : 0);
            // Fog and cloud are sent once, after every override and landmark block, so the shader
            // only ever sees the final choice.
            material.SetVector("_Fog", fog); material.SetVector("_Cloud", cloud);
        }
    }
}
