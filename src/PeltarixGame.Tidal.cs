/*
 * Builds the scenery for a range of realms, choosing what to place by realm.index.
 * BuildTidalLandmarks handles indices 76 to 84 and BuildTidalMiddle handles 72 to 75: each runs
 * that realm's layout method, then adds a large flat water plane and the cliffs. Any other index
 * reaching those two gets only the water and the cliffs. The water's material comes from
 * TidalWaterMaterial and is cached in the shared sceneMaterials dictionary, which TidalGlass and
 * TidalMaterial also fill under their own keys. BuildGlassSeed and BuildMossChoir are standalone
 * layouts that add cliffs but no water plane.
 */
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        void BuildTidalSea()
        {
            // Parented with worldPositionStays false, so the local position set next is measured
            // from root, not kept from world space.
            var go = new GameObject("Moving lagoon"); go.transform.SetParent(root, false);
            // Realm 71 sits the water plane at -0.91 and every other realm at -1.95, so that
            // realm's surface is about a unit higher relative to root.
            go.transform.localPosition = new Vector3(0, realm.index == 71 ? -0.91f : -1.95f, 0);
            // A single 280 by 280 quad centred on the origin at local y 0. The two triangles share
            // corners 0 and 2, splitting the square along that diagonal. Normals are recalculated
            // because the mesh is built by hand and has none otherwise.
            var m = new Mesh { name = "Lagoon horizon" }; m.vertices = new[] { new Vector3(-140,0,-140), new Vector3(-140,0,140), new Vector3(140,0,140), new Vector3(140,0,-140) }; m.triangles = new[] { 0,1,2,0,2,3 }; m.RecalculateNormals();
            go.AddComponent<MeshFilter>().sharedMesh = m; go.AddComponent<OwnedMesh>();
            // Shadow casting is turned off for the plane, so it casts no shadow onto anything.
            var mr = go.AddComponent<MeshRenderer>(); mr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; mr.sharedMaterial = TidalWaterMaterial();
        }
        Material TidalWaterMaterial()
        {
            // The cache key contains the realm index, so each realm builds its water material once
            // and reuses it on later calls.
            var key = "lagoon-"+realm.index;
            if(sceneMaterials.TryGetValue(key, out var cached)) return cached;
            // The sky texture path is SceneArt joined with the realm's sky asset name, so the
            // water samples the same sky the realm uses.
            var sky = Resources.Load<Texture2D>(SceneArt+InkAtmosphere.SkyAsset(realm));
            var m = new Material(Resources.Load<Shader>("TidalWater"));
            m.SetTexture("_SkyTex", sky);
            // A chained conditional maps each realm index from 68 to 84 to its own hex tint, and
            // any other index falls through to the last string. The result is converted to linear
            // space before it is assigned. Example: realm 75 selects "4E8A98".
            m.color = Realm.Hex((realm.index==68?"267487":realm.index==69?"407C86":realm.index==70?"3A6474":realm.index==71?"254D70":realm.index==72?"256778":realm.index==73?"48677F":realm.index==74?"4B7C79":realm.index==75?"4E8A98":realm.index==76?"305969":realm.index==77?"4B827B":realm.index==78?"387985":realm.index==79?"519290":realm.index==80?"394F73":realm.index==81?"2E656F":realm.index==82?"354D62":realm.index==83?"4C7B8B":realm.index==84?"4D8287":"386D79")).linear;
            m.SetColor("_GlintColor", InkAtmosphere.SunColor(realm).linear);
            m.SetVector("_LightDir", InkAtmosphere.SunDirection(realm));
            // Realms 70 and 82 share the largest wave parameters, 71 gets the smallest and all
            // others get (0.11, 0.52, 1, 0). Only the first three components vary.
            m.SetVector("_Wave", realm.index==70 || realm.index==82 ? new Vector4(0.17f, 0.95f, 1.45f, 0) : realm.index==71 ? new Vector4(0.075f, 0.41f, 0.66f, 0) : new Vector4(0.11f, 0.52f, 1f, 0));
            // Stored before returning, so a second call for the same realm takes the early return
            // above.
            sceneMaterials[key]=m; return m;
        }
        Material TidalGlass()
        {
            // Fixed key, so one glass material is shared by every realm that asks for it.
            if(sceneMaterials.TryGetValue("tidal_sea_glass", out var cached)) return cached;
            var m = new Material(Resources.Load<Shader>("AtelierGlass"));
            m.color = Realm.Hex("81CAD3"); m.SetFloat("_Density", 0.32f); sceneMaterials["tidal_sea_glass"] = m; return m;
        }
        /// <summary>
        /// Fills in the material m supplied by the caller rather than creating one, caches it under
        /// key and returns that same instance. The caller chooses the key, so the cache lookup is
        /// the caller's job.
        /// </summary>
        Material TidalMaterial(string name, string key, Material m)
        {
            // The first six characters of name are dropped and the rest picks the surface.
            // Example: "tidal_basalt" gives "basalt", which selects the cliff marble texture,
            // roughness .86 and metal 0. A name shorter than six characters makes Substring throw.
            // A name of exactly six characters, or any unknown suffix, falls to the default tuple.
            var (tex,col,rough,metal) = name.Substring(6) switch
            {
                "marble" => ("SeasonMaterials/marble_01", "D3D6C8", .73f, 0f),
                "basalt" => ("SeasonMaterials/marble_cliff_01", "627783", .86f, 0f),
                "verdigris" => ("Materials/rock_face", "75A696", .54f, .4f),
                "brass" => (null, "BB9B65", .39f, .55f),
                "driftwood" => ("SeasonMaterials/coated_pine", "8B6F61", .83f, 0f),
                "shell" => ("SeasonMaterials/marble_01", "E4C7A9", .68f, 0f),
                "coral" => (null, "BC767C", .76f, 0f),
                "cloth" => (null, "A5BCB4", .94f, 0f),
                "pearl" => ("SeasonMaterials/marble_01", "EBDBCE", .44f, .16f),
                "paper" => (null, "C2AA78", .9f, 0f),
                "seagrass" => (null, "6E9772", .93f, 0f),
                _ => (null, "EED09C", .63f, 0f)
            };
            // Entries with a null texture set no diffuse or normal map, so m keeps whatever
            // textures it already had. Only the tint, roughness and metal are applied to it.
            if(tex!=null) { m.SetTexture("_MainTex", Resources.Load<Texture2D>(tex+"_diff")); m.SetTexture("_BumpMap", Resources.Load<Texture2D>(tex+"_normal")); }
            m.color = Realm.Hex(col); m.SetFloat("_Rough", rough); m.SetFloat("_Metal", metal);
            sceneMaterials[key]=m; return m;
        }
        void BuildTidalLandmarks()
        {
            // Only indices 76 to 84 have a layout here. Any other index skips the switch and still
            // gets the water and the cliffs.
            switch(realm.index)
            {
                case 76: LighthouseWithin(); break;
                case 77: TidemarkGarden(); break;
                case 78: BrokenSluice(); break;
                case 79: SaltwaterCloister(); break;
                case 80: LanternRegatta(); break;
                case 81: HiddenReservoir(); break;
                case 82: StormOrgan(); break;
                case 83: LastDryBalcony(); break;
                case 84: RepublicReturns(); break;
            }
            // Runs after the switch, so every realm reaching this method gets the water plane and
            // cliffs whichever case ran.
            BuildTidalSea(); PlaceAtelierCliffs();
        }
        void LighthouseWithin()
        {
            // The loop repeats the same props at w values 0 and 3. Only the lighthouse's rotation
            // differs between the two passes: 21 at 0 and -12 at 3.
            foreach(var w in new[]{0,3}){
                PlaceScan("AtelierTidalLighthouse",new Vector4(3.93f,0,-.18f,w),1,w==0?21:-12,1.44f);
                PlaceScan("AtelierTidalPiazza",new Vector4(0,0,-.72f,w),.92f,0,1.43f);
                // The glow sits above the lighthouse's x and z at height 4.97, so its light
                // appears to come from the tower.
                AddAtelierGlow(new Vector4(3.94f,4.97f,-.18f,w),"FFDEB1",1.68f,6.25f);
                LayPaving("RainFlagstones",new Vector4(0,.008f,-5.61f,w),2.88f,8.42f,0,1.5f);
            }
            // realm.exit is passed straight in as the position, so the exit piazza follows
            // wherever the realm places its exit.
            PlaceScan("AtelierTidalPiazza",realm.exit,.93f,0,1.54f);
            LayPaving("RainFlagstones",new Vector4(0,.008f,4.27f,3),2.88f,10.13f,0,1.5f);
            PlaceScan("AtelierTidalFerry",new Vector4(-5.72f,-1.66f,6.84f,3),1.01f,-32,1.43f);
        }
        void TidemarkGarden()
        {
            foreach(var w in new[]{0,-3}){
                PlaceScan("AtelierTidalGarden",new Vector4(-2.1f,0,-4.16f,w),1.1f,25,1.43f);
                PlaceScan("AtelierTidalCloister",new Vector4(AisleX,0,-.66f,w),1.01f,0,1.44f);
                PlaceScan("AtelierTidalGarden",new Vector4(5.09f,-.24f,-2.7f,w),1.1f,-33,1.43f);
            }
            PlaceScan("AtelierTidalGarden",new Vector4(8.24f,0,3.17f,-3),.96f,16,1.43f);
            PlaceScan("AtelierTidalPiazza",realm.exit,.91f,0,1.54f);
            // The first argument matches the second loop value, -3, as it does in every tidal
            // layout that calls SolsticePaths.
            SolsticePaths(-3,5.5f,4.5f,7.68f,"AtelierDawnPaving");
        }
        void BrokenSluice()
        {
            foreach(var w in new[]{0,3}){
                // The sluice is rotated 12 at w 0 and unrotated at w 3.
                PlaceScan("AtelierTidalSluice",new Vector4(AisleX,0,-.7f,w),1.12f,w==0?12:0,1.44f);
                PlaceScan("AtelierTidalValve",new Vector4(-2.29f,0,-4.02f,w),1.07f,158,1.43f);
                PlaceScan("AtelierRill",new Vector4(3.28f,-.13f,-1.85f,w),1.16f,90,1.43f);
            }
            PlaceScan("AtelierTidalSluice",realm.exit,1.11f,0,1.54f);
            PlaceScan("AtelierTidalReservoir",new Vector4(7.39f,0,-.37f,3),.91f,-14,1.43f);
            SolsticePaths(3,5.42f,4.34f,7.64f,"RainFlagstones");
        }
        void SaltwaterCloister()
        {
            foreach(var w in new[]{0,-3}){
                PlaceScan("AtelierTidalCloister",new Vector4(AisleX,0,-1.08f,w),1.14f,0,1.44f);
                PlaceScan("AtelierTidalGarden",new Vector4(-1.85f,-.21f,-4.23f,w),1.13f,14,1.43f);
                AddAtelierGlow(new Vector4(AisleX+1.56f,2.05f,-.68f,w),"D3F1DA",1.02f,4.52f);
            }
            PlaceScan("AtelierTidalPiazza",realm.exit,.91f,0,1.54f);
            PlaceScan("AtelierTidalReservoir",new Vector4(.55f,-.24f,7.85f,-3),.89f,0,1.43f);
            SolsticePaths(-3,5.48f,4.62f,7.71f,"AtelierDawnPaving");
        }
        void LanternRegatta()
        {
            foreach(var w in new[]{0,3}){
                PlaceScan("AtelierTidalRegatta",new Vector4(-5.07f,0,-1.55f,w),1.02f,0,1.44f);
                PlaceScan("AtelierTidalRegatta",new Vector4(-5.07f,0,1.4f,w),1.02f,0,1.44f);
                AddAtelierGlow(new Vector4(AisleX,2.76f,-1.55f,w),"FFD2A0",1.29f,4.94f);
                for(int i=0;i<3;i++){
                    // Three boats per pass. The first two sit at x -9.21 and the third at 9.82,
                    // while z steps by 4.42 to give -4.32, 0.10 and 4.52. Scale grows .9, .945,
                    // .99 and rotation grows 30, 59, 88.
                    var boat=PlaceScan("AtelierTidalFerry",new Vector4(i==2?9.82f:-9.21f,-1.98f,-4.32f+i*4.42f,w),.9f+i*.045f,30+i*29,1.43f);
                    // PlaceScan can return null, so sway is set only on boats that were placed.
                    // The first component rises 2, 3, 4 across the three boats.
                    if(boat!=null)boat.sway=new Vector3(2+i,1,2.5f);
                }
            }
            PlaceScan("AtelierTidalRegatta",realm.exit,1.11f,90,1.54f);
            SolsticePaths(3,5.53f,5.52f,5.52f,"RainFlagstones");
        }
        void HiddenReservoir()
        {
            foreach(var w in new[]{0,-3}){
                PlaceScan("AtelierTidalReservoir",new Vector4(-1.65f,0,-3.86f,w),1.17f,156,1.44f);
                PlaceScan("AtelierTidalSluice",new Vector4(AisleX,0,-.67f,w),1.04f,0,1.43f);
                AddAtelierGlow(new Vector4(-1.65f,2.51f,-3.86f,w),"B8E2D8",1.1f,4.7f);
            }
            PlaceScan("AtelierTidalPiazza",realm.exit,.92f,0,1.54f);
            PlaceScan("AtelierTidalReservoir",new Vector4(1.04f,-.23f,7.79f,-3),1.03f,177,1.43f);
            SolsticePaths(-3,5.44f,4.5f,7.65f,"AtelierDawnPaving");
        }
        void StormOrgan()
        {
            foreach(var w in new[]{0,3}){
                PlaceScan("AtelierTidalStormOrgan",new Vector4(-1.26f,0,-3.59f,w),1.19f,160,1.44f);
                PlaceScan("AtelierTidalOpera",new Vector4(AisleX,0,-.58f,w),.98f,180,1.43f);
                AddAtelierGlow(new Vector4(-1.24f,1.95f,-4.27f,w),"A7CBF2",1.16f,5.06f);
            }
            PlaceScan("AtelierTidalPiazza",realm.exit,.94f,0,1.54f);
            PlaceScan("AtelierTidalStormOrgan",new Vector4(7.94f,0,2.34f,3),1.01f,119,1.43f);
            // The puddle is placed only at w 0, unlike the organs, which appear at both loop
            // values.
            AddRainPuddle(new Vector4(-8.5f,.028f,-4.7f,0),1.26f,1.43f,-16);
            SolsticePaths(3,5.44f,4.54f,7.71f,"RainFlagstones");
            // StormOrgan is the only tidal layout here that adds rain streaks.
            BuildRainStreaks();
        }
        void LastDryBalcony()
        {
            foreach(var w in new[]{0,-3}){
                // The balcony sits .013 above the paving height, which places it just above ground
                // level.
                PlaceScan("AtelierTidalDryBalcony",new Vector4(AisleX,.013f,-2.04f,w),1.07f,0,1.44f);
                PlaceScan("AtelierTidalPiazza",new Vector4(AisleX,0,-.37f,w),.91f,0,1.43f);
                // The lighthouse is placed 1.62 below ground level and scaled down to .97.
                PlaceScan("AtelierTidalLighthouse",new Vector4(2.88f,-1.62f,1.98f,w),.97f,17,1.43f);
            }
            PlaceScan("AtelierTidalSluice",realm.exit,1.07f,0,1.54f);
            PlaceScan("AtelierTidalDryBalcony",new Vector4(6.46f,.015f,7.62f,-3),1.09f,0,1.43f);
            SolsticePaths(-3,5.45f,4.48f,7.69f,"RainFlagstones");
        }
        void RepublicReturns()
        {
            foreach(var w in new[]{0,3}){
                // The building is turned 24 at w 0 and 9 at w 3. The glow in the same pass uses
                // the same x and z, so the light stays centred on it whichever rotation is used.
                PlaceScan("AtelierTidalRepublic",new Vector4(.33f,0,-1.73f,w),1.14f,w==0?24:9,1.44f);
                PlaceScan("AtelierTidalRegatta",new Vector4(AisleX,0,-.74f,w),1.12f,0,1.43f);
                AddAtelierGlow(new Vector4(.33f,2.45f,-1.73f,w),"FED3AB",1.38f,6.08f);
            }
            PlaceScan("AtelierTidalPiazza",realm.exit,1.03f,90,1.54f);
            PlaceScan("AtelierTidalLighthouse",new Vector4(6.71f,-.27f,8.86f,3),1.02f,-18,1.43f);
            PlaceScan("AtelierTidalFerry",new Vector4(7.93f,-1.67f,-4.27f,3),1.1f,25,1.43f);
            SolsticePaths(3,5.6f,5.42f,5.42f,"AtelierDawnPaving");
        }
        void BuildTidalMiddle()
        {
            // Only 72 to 75 have a middle layout. The water and the cliffs are added after the
            // switch whatever the index.
            switch(realm.index)
            {
                case 72: SeaGlassArchive(); break;
                case 73: FloodedOpera(); break;
                case 74: VerdigrisExchange(); break;
                case 75: PearlStair(); break;
            }
            BuildTidalSea(); PlaceAtelierCliffs();
        }
        void SeaGlassArchive()
        {
            // This loop uses w values 0 and 4, unlike the 3 or -3 used by the other tidal layouts.
            foreach(var w in new[]{0,4}){
                PlaceScan("AtelierTidalPiazza",new Vector4(0,0,-2.79f,w),.88f,0,1.44f);
                // The paving is laid .008 above ground level.
                LayPaving("AtelierDawnPaving",new Vector4(0,.008f,-6.15f,w),2.62f,7,0,1.5f);
                AddAtelierGlow(new Vector4(1.49f,1.37f,-4.63f,w),"BEE5E5",1.14f,4.53f);
            }
            PlaceScan("AtelierTidalArchive",new Vector4(0,.013f,.23f,4),1,0,1.44f);
            PlaceScan("AtelierTidalPiazza",realm.exit,.91f,0,1.54f);
            LayPaving("AtelierDawnPaving",new Vector4(0,.008f,6.14f,4),2.62f,6,0,1.5f);
            PlaceScan("AtelierTidalFerry",new Vector4(4.7f,-1.73f,2.29f,0),.93f,-39,1.43f);
        }
        void FloodedOpera()
        {
            foreach(var w in new[]{0,-3}){
                PlaceScan("AtelierTidalOpera",new Vector4(AisleX,0,-.63f,w),1.12f,180,1.44f);
                PlaceScan("AtelierTidalTribunal",new Vector4(-.5f,-.22f,-1.19f,w),.99f,167,1.43f);
                AddAtelierGlow(new Vector4(AisleX-1.24f,2.28f,-1.89f,w),"F3C2A0",1.1f,4.71f);
                AddAtelierGlow(new Vector4(AisleX+1.23f,2.23f,-1.79f,w),"A4CFF7",1.06f,4.71f);
            }
            PlaceScan("AtelierTidalPiazza",realm.exit,.92f,0,1.54f);
            PlaceScan("AtelierTidalOpera",new Vector4(6.76f,-1.13f,-1.25f,-3),.83f,52,1.43f);
            SolsticePaths(-3,5.37f,4.52f,7.72f,"RainFlagstones");
        }
        void VerdigrisExchange()
        {
            foreach(var w in new[]{0,3}){
                PlaceScan("AtelierTidalExchange",new Vector4(-2.55f,0,-4.02f,w),1.12f,155,1.43f);
                PlaceScan("AtelierTidalExchange",new Vector4(-8.03f,0,-.34f,w),1.07f,23,1.43f);
                PlaceScan("AtelierTidalPiazza",new Vector4(AisleX,0,-.61f,w),.87f,0,1.44f);
            }
            PlaceScan("AtelierTidalExchange",new Vector4(1.06f,0,7.23f,3),1.16f,170,1.43f);
            PlaceScan("AtelierTidalPiazza",realm.exit,.92f,0,1.54f);
            PlaceScan("AtelierTidalValve",new Vector4(8.02f,0,4.77f,3),1.04f,146,1.43f);
            SolsticePaths(3,5.42f,4.39f,7.69f,"AtelierDawnPaving");
        }
        void PearlStair()
        {
            foreach(var w in new[]{0,-3}){
                LayPaving("AtelierDawnPaving",new Vector4(0,.008f,-4.35f,w),2.93f,8.78f,0,1.5f);
                PlaceScan("AtelierTidalPiazza",new Vector4(0,0,-1.34f,w),.88f,0,1.44f);
            }
            PlaceScan("AtelierTidalPearlStair",new Vector4(0,0,3.35f,-3),1,180,1.43f);
            PlaceScan("AtelierTidalPiazza",realm.exit,.93f,0,1.54f);
            // This strip is raised to y 1.238 at the far end of the stair. The valve placed after
            // it stands at the same height, 1.23.
            LayPaving("AtelierDawnPaving",new Vector4(0,1.238f,7.78f,-3),2.93f,3.63f,0,1.5f);
            PlaceScan("AtelierTidalValve",new Vector4(5.67f,1.23f,7.82f,-3),1.07f,158,1.43f);
            // The ferry is placed at w 0 and 1.64 below ground level.
            PlaceScan("AtelierTidalFerry",new Vector4(7.11f,-1.64f,.27f,0),1.12f,37,1.43f);
        }
        void BuildGlassSeed()
        {
            // The near glasshouse uses w -0.65. Its foldedWidth is set only when PlaceScan
            // returned an instance.
            var glasshouse=PlaceScan("AtelierGlasshouse",new Vector4(AisleX,0,-.05f,-.65f),1.06f,0,1.48f); if(glasshouse!=null)glasshouse.foldedWidth=.49f;
            // Mosaic is laid .005 above ground level, a little under the .008 used by the tidal
            // paving.
            LayPaving("AtelierMosaic",new Vector4(AisleX,0.005f,-5.75f,0),3.16f,5.49f,0,1.57f);
            LayPaving("AtelierMosaic",new Vector4(AisleX,0.005f,-.22f,0),3.16f,5.49f,0,1.54f);
            PlaceScan("AtelierSpecimen",new Vector4(-.7f,0,-.82f,0),.94f,26,1.42f);
            PlaceScan("AtelierSpecimen",new Vector4(-2.9f,0,-1.91f,0),.76f,9,1.35f);
            PlaceScan("AtelierRill",new Vector4(1.12f,0,2.7f,0),1.12f,13,1.5f);
            PlaceScan("CourtAstral",new Vector4(4.56f,0,2.87f,0),1.14f,-24,1.51f);
            PlaceScan("CourtBench",new Vector4(-8.67f,0,-1.21f,0),1.13f,90,1.46f);
            PlaceScan("island_tree_02",new Vector4(7.13f,0,-.79f,0),1.22f,-93,1.74f);
            // The far glasshouse copy at w 3 gets the same folded width, .49, as the near one.
            var farGlasshouse=PlaceScan("AtelierGlasshouse",new Vector4(AisleX,0,-.3f,3),1.04f,0,1.5f); if(farGlasshouse!=null)farGlasshouse.foldedWidth=.49f;
            LayPaving("AtelierMosaic",new Vector4(AisleX,0.005f,-3.47f,3),3.14f,5.59f,0,1.46f);
            LayPaving("AtelierMosaic",new Vector4(AisleX,0.005f,2.15f,3),3.14f,5.59f,0,1.51f);
            // The 90 degree rotation turns this 9.44 long strip crosswise, connecting the aisle to
            // the mosaic near the exit.
            LayPaving("AtelierMosaic",new Vector4(1.11f,0.005f,4.13f,3),2.83f,9.44f,90,1.53f);
            LayPaving("AtelierMosaic",new Vector4(4.38f,0.005f,7.44f,3),2.8f,3.75f,0,1.43f);
            PlaceScan("CourtAstral",realm.exit,1.09f,0,1.54f);
            PlaceScan("AtelierSpecimen",new Vector4(-2.85f,0,2.19f,3),1.03f,-23,1.51f);
            PlaceScan("AtelierSpecimen",new Vector4(-7.42f,0,2.16f,3),.84f,20,1.5f);
            PlaceScan("AtelierRill",new Vector4(6.79f,0,5.12f,3),.98f,12,1.43f);
            RealProp("jacaranda_tree",new Vector4(7.35f,0,7.28f,3),.4f,136,1.75f);
            // flank is -1 then 1, so each placement appears on both sides of AisleX. Multiplying
            // the rotations by flank mirrors them, for example lanterns at -22 and 22.
            foreach(var flank in new[]{-1,1}){
                var x=AisleX+flank*1.64f;
                PlaceScan("CourtHerbs",new Vector4(x,0,-5.32f,0),.93f,flank*10,1.37f);
                // Herbs at w 3 sit wider apart (2.33 from the aisle) than the w 0 herbs, which are
                // at 1.64.
                PlaceScan("CourtHerbs",new Vector4(AisleX+flank*2.33f,0,.35f,3),.91f,flank*15,1.4f);
                AddGardenLantern(new Vector4(x,0,-6.63f,0),flank*22,1.48f);
                AddGardenLantern(new Vector4(x,0,2.43f,3),flank*22,1.44f);
            }
            AddAtelierGlow(new Vector4(-5.11f,1.52f,-4.45f,0),"93BBFA",1.14f,3.55f);
            AddAtelierGlow(new Vector4(-4.8f,2.12f,-.2f,0),"AA8EF2",.92f,4.6f);
            AddAtelierGlow(new Vector4(-5.65f,2.12f,.9f,3),"74CDD9",1.27f,4.55f);
            AddAtelierGlow(new Vector4(-2.85f,1.29f,2.17f,3),"C8A2FB",1.12f,3.6f);
            PlaceAtelierCliffs();
        }
        void BuildMossChoir()
        {
            PlaceScan("AtelierChoir",new Vector4(AisleX,0,-1.02f,0),1.02f,0,1.46f);
            PlaceScan("AtelierChoir",new Vector4(AisleX,0,-.12f,-3),1.08f,0,1.46f);
            PlaceScan("AtelierOrgan",new Vector4(-2.18f,0,5.27f,-3),1.1f,-22,1.52f);
            PlaceScan("AtelierOrgan",new Vector4(-.96f,0,1.06f,0),.92f,-21,1.43f);
            PlaceScan("AtelierRill",new Vector4(-1.3f,0,-2.07f,0),1.13f,0,1.42f);
            PlaceScan("AtelierRill",new Vector4(1.88f,0,7.49f,-3),1.03f,90,1.42f);
            PlaceScan("CourtVernal",realm.exit,1.08f,0,1.54f);
            LayPaving("AbbeyPaving",new Vector4(AisleX,0,-5.9f,0),3.72f,8.82f,0,1.49f);
            LayPaving("AbbeyPaving",new Vector4(AisleX,0,-.24f,-3),3.19f,11.38f,0,1.47f);
            LayPaving("AbbeyPaving",new Vector4(1.14f,0,4.06f,-3),2.78f,9.45f,90,1.43f);
            LayPaving("AbbeyPaving",new Vector4(4.38f,0,7.43f,-3),2.87f,3.91f,0,1.43f);
            PlaceScan("island_tree_02",new Vector4(-8.71f,0,2.08f,0),1.24f,103,1.6f);
            PlaceScan("island_tree_02",new Vector4(7.11f,0,7.12f,-3),1.26f,41,1.6f);
            RealProp("gothic_statue",new Vector4(-7.61f,0,-.67f,0),.76f,35,1.4f);
            RealProp("gothic_statue",new Vector4(6.25f,0,6.34f,-3),.72f,-17,1.43f);
            // Each flank mirrors benches, lanterns, herbs and a row of plants across AisleX. The
            // benches face inward, at -85 and 85.
            foreach(var flank in new[]{-1,1}){
                var x=AisleX+flank*1.84f;
                PlaceScan("CourtBench",new Vector4(x,0,-2.65f,0),1.08f,flank*85,1.43f);
                PlaceScan("CourtBench",new Vector4(x,0,.31f,-3),1.14f,flank*85,1.43f);
                AddGardenLantern(new Vector4(x,0,-6.04f,0),flank*12,1.37f);
                AddGardenLantern(new Vector4(x,0,2.76f,-3),flank*16,1.38f);
                PlaceScan("CourtHerbs",new Vector4(AisleX+flank*3.1f,0,-2.31f,0),1.18f,flank*12,1.44f);
                PlaceScan("CourtHerbs",new Vector4(AisleX+flank*3.11f,0,.42f,-3),1.09f,flank*14,1.44f);
                for(int i=0;i<5;i++){
                    // The five plants alternate between w 0 and -3: 0, -3, 0, -3, 0.
                    var w=i%2==0?0:-3;
                    // Plants are spaced 1.46 units apart along z, starting at -5.2, giving five
                    // positions from -5.2 to 0.64.
                    var z=-5.2f+i*1.46f;
                    // i%3 picks heliophila for i 0 and 3 and shrub otherwise. The scale follows
                    // the same cycle: .46, .58, .70, .46, .58. Rotation steps 41 per plant, offset
                    // by ±27 per side.
                    RealProp(i%3==0?"flower_heliophila":"shrub_01",new Vector4(x+flank*.88f,.017f,z,w),.46f+i%3*.12f,i*41+flank*27,1.43f);
                }
            }
            for(int i=0;i<9;i++){
                // Even i goes to -2.65 and odd i to +2.59 from the aisle, so the rows are not
                // exact mirrors. z runs from -3.52 to 3.52 in steps of .88.
                var x=AisleX+(i%2==0?-2.65f:2.59f);var z=-3.52f+i*.88f;
                // Scale cycles every four plants: .43, .53, .63, .73.
                RealProp("grass_medium_01",new Vector4(x,.025f,z,0),.43f+i%4*.1f,i*43,1.39f);
                // Each shrub sits .37 further along z than its grass and uses w -3, while the
                // grass uses 0.
                RealProp("shrub_01",new Vector4(x,.02f,z+.37f,-3),.38f+i%3*.1f,i*51,1.36f);
            }
            AddAtelierGlow(new Vector4(-2.28f,1.84f,4.95f,-3),"FFC18A",1.45f,4.75f);
            PlaceAtelierCliffs();
        }
    }
}
