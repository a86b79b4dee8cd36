/*
 * Builds the 4D environment dressing for the current realm and re-projects it every frame.
 * Materials are created on demand and cached under keys derived from their inputs in
 * environmentMaterials or sceneMaterials. BuildEarlierSeasonEnvironment clears detailedProps and
 * refills it through SpawnProp; UpdateDetailedEnvironment then places, scales, rotates and shows
 * or hides each prop from its offset along the frame's local w axis. CreatePavingSection registers
 * Box4 slabs whose meshes UpdatePavingSections re-slices while the frame's w basis is not nearly
 * aligned with w. The file also lays out the orchard, builds rite stands and runs a command-line
 * screenshot routine.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        Material SurfaceMaterial(string top,string side,Color tint){
            // The cache key joins top, side and tint text, so a repeat request returns the same
            // shared Material instance. The roughness map is taken from the top texture only.
            string key=top+side+tint.ToString();Material known;if(environmentMaterials.TryGetValue(key,out known))return known;
            Material material=new Material(Resources.Load<Shader>("Weavestone"));
            material.color=tint;material.SetTexture("_TopTex",Resources.Load<Texture2D>("Materials/"+top+"_diff"));material.SetTexture("_SideTex",Resources.Load<Texture2D>("Materials/"+side+"_diff"));
            material.SetTexture("_TopNormal",Resources.Load<Texture2D>("Materials/"+top+"_normal"));material.SetTexture("_SideNormal",Resources.Load<Texture2D>("Materials/"+side+"_normal"));material.SetTexture("_RoughTex",Resources.Load<Texture2D>("Materials/"+top+"_rough"));material.SetFloat("_Scale",0.32f);
            environmentMaterials[key]=material;return material;
        }
        Material ArchitectureMaterial(Box4 b){
            // The key holds region, chamber and box name but not b.color. The first box with a
            // given name in a chamber therefore fixes the colour that every later box of that name
            // gets.
            string key="season"+realm.region+"/"+realm.chamber+"/"+b.name;
            Material known;if(environmentMaterials.TryGetValue(key,out known))return known;
            Material material=new Material(Resources.Load<Shader>("SeasonSurface"));
            material.SetFloat("_Style",realm.region);
            // Kind codes: "Metal trim" is 2, "Timber" is 3, "Ice" and "Roof" are 4, the four
            // ground names are 0 and every other name is 1. For example, "Abbey stair" gives 0.
            float kind=b.name=="Metal trim"?2:b.name=="Timber"?3:(b.name=="Ice"||b.name=="Roof")?4:(b.name=="Foundation"||b.name=="Inlaid floor"||b.name=="Cliff walk"||b.name=="Abbey stair")?0:1;material.SetFloat("_Kind",kind);
            // Kind 0 surfaces get a fixed near-white colour. The others are tinted 22% of the way
            // from white toward the accent. metals has eight entries indexed by region, so metal
            // trim needs a region from 0 to 7.
            Color accent=realm.stone;if(b.name=="Timber")accent=Realm.Hex("755445");if(b.name=="Roof")accent=realm.region==1?Realm.Hex("548C98"):realm.region==2?Realm.Hex("538D84"):realm.region==3?Realm.Hex("AFC8DA"):realm.accent*0.6f;material.SetColor("_Color",kind==0?new Color(.9f,.9f,.88f):Color.Lerp(Color.white,accent,.22f));string[] metals={"918260","BE985B","9A6A3B","8596A8","668C87","9E6C35","B1A8CA","D9B76F"};material.SetColor("_Accent",kind==2?Realm.Hex(metals[realm.region]):realm.accent);
            // brickTextures is indexed by region for every box, not only for metal, so the region
            // must also lie in 0..7 here.
            string[]brickTextures={"white_sandstone_bricks","white_sandstone_bricks","medieval_red_brick","coated_pine","marble_01","marble_cliff_01","marble_cliff_01","marble_01"};string materialName=b.name=="Cliff wall"?"marble_cliff_01":brickTextures[realm.region];
            // Terrace boxes keep their own colour and weathering, and three names swap in their
            // own texture.
            if(TerraceArt.IsTerrace(realm.region,b.name)){material.SetColor("_Color",b.color);material.SetFloat("_Weathering",1);if(b.name=="Cedar binding")materialName="coated_pine";if(b.name=="Vesper brickwork")materialName="medieval_red_brick";if(b.name=="Lapis stringcourse")materialName="marble_mosaic_tiles";}
            // Ground surfaces in regions 1–3 get a region floor. In other regions the name chosen
            // above, including any terrace override, is kept.
            if(kind==0)materialName=realm.region==1?"marble_mosaic_tiles":(realm.region==2?"brick_floor":(realm.region==3?"snow_03":materialName));
            string texturePath="SeasonMaterials/"+materialName;
            // The overrides below run in order, so a later one wins. They switch to the Materials
            // folder instead of SeasonMaterials.
            if(b.name=="Foundation"&&realm.region==6&&realm.index<=118){texturePath="Materials/forest_floor";material.SetColor("_Color",Realm.Hex("878296"));}
            if(b.name=="Foundation"&&realm.region==0){texturePath="Materials/forest_floor";material.SetColor("_Color",new Color(.65f,.62f,.48f));}
            if(realm.index==4&&(b.name=="Hidden crossing"||b.name=="Rope bridge")){texturePath="SeasonMaterials/coated_pine";material.SetColor("_Color",Realm.Hex("886749"));}
            material.SetFloat("_Ground",(b.name=="Foundation"||b.name=="Cliff walk"||b.name=="Abbey stair")?1:0);
            // steps[0] is read unconditionally, so a realm needs at least one step. Missing second
            // or third steps fall back to the exit; with one step, both _Court and _Inner equal
            // realm.exit.
            material.SetVector("_Arrival",realm.start);material.SetVector("_Approach",realm.steps[0].position);material.SetVector("_Court",realm.steps.Count>1?realm.steps[1].position:realm.exit);material.SetVector("_Inner",realm.steps.Count>2?realm.steps[2].position:realm.exit);material.SetVector("_Departure",realm.exit);material.SetFloat("_Chamber",realm.index);
            material.SetTexture("_PathTex",Resources.Load<Texture2D>("Materials/mossy_cobblestone_diff"));material.SetTexture("_PathNormal",Resources.Load<Texture2D>("Materials/mossy_cobblestone_normal"));material.SetTexture("_CliffTex",Resources.Load<Texture2D>("Materials/rock_face_diff"));
            material.SetTexture("_MainTex",Resources.Load<Texture2D>(texturePath+"_diff"));material.SetTexture("_BumpMap",Resources.Load<Texture2D>(texturePath+"_normal"));
            // Boxes made by CreatePavingSection carry this prefix. Their colour and main and bump
            // textures replace the ones set just above.
            if(b.name.StartsWith("Sliced paving ")){string texture=b.name.EndsWith("AtelierLapisPaving")||b.name.EndsWith("AtelierMosaic")?"SeasonMaterials/marble_mosaic_tiles":"Materials/mossy_cobblestone";material.SetColor("_Color",b.color);material.SetTexture("_MainTex",Resources.Load<Texture2D>(texture+"_diff"));material.SetTexture("_BumpMap",Resources.Load<Texture2D>(texture+"_normal"));}
            environmentMaterials[key]=material;return material;
        }
        Material PropMaterial(string name){
            // The region is part of the key because foliage tint depends on it. For example,
            // "fern_02_1" in region 2 is stored as "fern_02_12".
            string key=name+realm.region;Material known;if(environmentMaterials.TryGetValue(key,out known))return known;
            string file=name;bool foliage=name.Contains("leaves")||name.StartsWith("fern")||name.Contains("blossom");
            // Branch and small-tree trunk materials are remapped to shared texture files, but the
            // cache key keeps the original name.
            if(name.Contains("branches"))file="tree_small_02_branch";if(name.Contains("trunk")&&name.StartsWith("tree_small"))file="tree_small_02";
            // Only foliage uses the Foliage shader and gets a region tint. Every other prop uses
            // Standard with white.
            Material material=new Material(foliage?Resources.Load<Shader>("Foliage"):Shader.Find("Standard"));material.name=name;material.color=foliage?(realm.region==2?new Color(1,.35f,.075f):(realm.region==6?new Color(.4f,.35f,.8f):(realm.region==3?new Color(.8f,.9f,1):new Color(.65f,.8f,.54f)))):Color.white;
            // A normal map is optional; the _NORMALMAP keyword is enabled only when one loads.
            material.mainTexture=Resources.Load<Texture2D>("Environment/"+file+"_diff_1k");Texture2D normal=Resources.Load<Texture2D>("Environment/"+file+"_nor_gl_1k");if(normal){material.SetTexture("_BumpMap",normal);material.EnableKeyword("_NORMALMAP");}material.SetFloat("_Glossiness",.15f);
            if(foliage)material.SetTexture("_MaskTex",Resources.Load<Texture2D>("Environment/"+(name.Contains("leaves")?"tree_small_02_leaves_alpha":"fern_02_alpha")));
            // This runs after the mask is set, so cherry blossom drops its alpha mask in favour of
            // a white texture and takes a pink tint instead of the region tint.
            if(name.Contains("cherry_blossom")){material.color=new Color(.97f,.62f,.7f);material.SetTexture("_MaskTex",Texture2D.whiteTexture);} if(name.Contains("cherry_bark"))material.color=new Color(.26f,.14f,.1f);
            environmentMaterials[key]=material;return material;
        }
        void SpawnProp(string resource,Vector4 pos,float scale,float yaw,float radius){
            // A missing prefab returns without adding a Prop, so nothing is tracked for it.
            GameObject prefab=Resources.Load<GameObject>("Environment/"+resource);if(!prefab)return;Transform t=Instantiate(prefab,root).transform;t.name="Environment · "+resource;
            // Unity appends " (Instance)" to instanced material names; stripping it lets the names
            // match the cache keys. Every material slot is replaced with a shared cached material.
            foreach(Renderer r in t.GetComponentsInChildren<Renderer>()){Material[] mats=r.sharedMaterials;for(int i=0;i<mats.Length;i++)mats[i]=PropMaterial(mats[i].name.Replace(" (Instance)",""));r.sharedMaterials=mats;r.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.TwoSided;}
            // Only the 4D position is stored; UpdateDetailedEnvironment writes the projected
            // transform each frame.
            detailedProps.Add(new Prop{t=t,p=pos,scale=scale,yaw=yaw,radius=radius});
        }
        void BuildEarlierSeasonEnvironment(){
            // The seed depends only on realmIndex, so the fern scatter repeats identically for
            // each realm.
            detailedProps.Clear();System.Random r=new System.Random(239+realmIndex*21);int season=realm.region;
            bool symbolic=realm.layout==4||realm.layout==12;
            for(int i=0;i<20;i++){
                // Twenty props with a π/10 step make one full circle of radius 8.5, rotated per
                // chamber. Their w offset cycles through -3, 0 and 3.
                float angle=i*Mathf.PI/10+realm.chamber*.27f;float radial=Mathf.Cos(angle)*8.5f,lateral=Mathf.Sin(angle)*8.5f;float fourth=(i%3-1)*3f;
                // Symbolic layouts collapse the ring into two fixed spots, alternating by index.
                if(symbolic){radial=i%2==0?-7:6;lateral=i%2==0?-3:4;fourth=i%2==0?0:4;}
                Vector4 at=new Vector4(radial,0,lateral,fourth);
                if(season==0) SpawnProp(i%2==0?"cherry_tree":"tree_small_02",at,.70f+(i%3)*.15f,i*31,1.6f);
                else if(season==2) SpawnProp("tree_small_02",at,.70f+(i%3)*.12f,i*31,1.6f);
                else if(season==7 && i%3==0) SpawnProp("cherry_tree",at,.8f,i*31,1.6f);
                else SpawnSeasonLandmark(season,at,.8f+(i%3)*.2f,i*31);
            }
            // Ferns appear only in seasons 0, 2, 4, 6 and 7. Each of the 95 ferns falls in an
            // 18×18 square at a w of -5.2, -2.6, 0, 2.6 or 5.2; for example, i=0 gives
            // fw=(0-2)*2.6=-5.2.
            if(season==0||season==2||season==4||season==6||season==7)for(int i=0;i<95;i++){
                float fx=(float)r.NextDouble()*18-9,fz=(float)r.NextDouble()*18-9,fw=(i%5-2)*2.6f;if(symbolic){fx=3+(float)r.NextDouble()*4;fz=2+(float)r.NextDouble()*4;fw=4;}
                SpawnProp("fern_02_"+(i%4),new Vector4(fx,.045f,fz,fw),.7f+(float)r.NextDouble(),i*41,.85f);
            }
            // Twelve rocks sit at radius 10 and y=-2, reusing six variants twice.
            for(int i=0;i<12;i++){float angle=i*Mathf.PI/6;SpawnProp("rock_moss_set_01_"+i%6,new Vector4(Mathf.Cos(angle)*10,-2,Mathf.Sin(angle)*10,(i%3-1)*3),1.5f+(i%3)*.2f,i*23,2);}
            BuildArchitecturalCrowns();
            // The title art is chosen by season through Chronicle.Ids, so that array needs an
            // entry per region.
            titleArt=Resources.Load<Texture2D>("RealmArt/"+Chronicle.Ids[season]);
            BuildSeasonWeather();
        }
        void UpdateDetailedEnvironment(Vector4 origin){
            // alignment is how much of the frame's fourth basis vector stays on w. smoothAlignment
            // ramps from 0 at .21 to 1 at .79.
            float alignment=Mathf.Abs(frame.b[3].w);float smoothAlignment=Mathf.SmoothStep(0,1,Mathf.InverseLerp(.21f,.79f,alignment));
            foreach(Prop prop in detailedProps){
                // Props bound to a mechanism follow its current w before projection.
                if(prop.mechanism!=null)prop.p.w=prop.mechanism.center.w;
                // influence is positive only within prop.radius along the local w axis; for
                // example, radius 1.6 with |q.w|=0.8 gives 0.5. Floor inlays also need alignment
                // of at least .92 when they have a paving section, or any smoothAlignment above
                // .004 otherwise.
                Vector4 q=frame.Local(prop.p-origin);float influence=1-Mathf.Abs(q.w)/prop.radius;bool local=influence>0&&(!prop.floorInlay||(prop.hasPavingSection?alignment>=.92f:smoothAlignment>.004f));prop.t.gameObject.SetActive(local);
                // The collision skin turns off only when the frame is almost aligned and the prop
                // is close in w.
                if(prop.collisionSkin)prop.collisionSkin.enabled=alignment<.995f||influence<.66f;
                if(!local)continue;
                prop.t.localPosition=q;prop.t.localScale=ProjectedPropScale(prop,q,alignment);
                Quaternion local4DOrientation=ProjectedPropRotation(prop);
                // Spin grows linearly with time, while sway oscillates at 1.91 rad/s; both are
                // applied on top of the projected orientation.
                if(prop.spin!=Vector3.zero||prop.sway!=Vector3.zero)local4DOrientation*=Quaternion.Euler(prop.spin*Time.time+prop.sway*Mathf.Sin(Time.time*1.91f));
                prop.t.localRotation=local4DOrientation;
            }
        }
        Vector3 ProjectedPropScale(Prop prop,Vector4 q,float alignment){
            // Size reaches full once influence passes 1/3. For example, radius 1.6 and |q.w|=1.4
            // give influence .125, then t=.375, so SmoothStep gives about .32 of full size.
            Vector3 scale=prop.stretch*prop.scale*Mathf.SmoothStep(0,1,Mathf.Clamp01((1-Mathf.Abs(q.w)/prop.radius)*3));
            // Inlays without a paving section flatten only in x and z as alignment falls.
            if(prop.floorInlay&&!prop.hasPavingSection){float inlayVisibility=Mathf.SmoothStep(0,1,Mathf.InverseLerp(.21f,.79f,alignment));scale.x*=inlayVisibility;scale.z*=inlayVisibility;}
            else if(prop.blocks!=null&&alignment<.995f){
                // These steps measure how much of the prop's yawed x and z axes survive
                // projection. Widths are floored at 0.19, and x is also lerped from foldedWidth to
                // 1 by alignment.
                float angle=prop.yaw*Mathf.Deg2Rad;float sine=Mathf.Sin(angle),cosine=Mathf.Cos(angle);
                float xWidth=((Vector3)frame.Local(new Vector4(cosine,0,-sine,0))).magnitude;float zWidth=((Vector3)frame.Local(new Vector4(sine,0,cosine,0))).magnitude;
                scale.x*=Mathf.Lerp(.19f,1,xWidth)*Mathf.Lerp(prop.foldedWidth,1,alignment);scale.z*=Mathf.Lerp(.19f,1,zWidth);
            }
            return scale;
        }
        Quaternion ProjectedPropRotation(Prop prop){
            // If the projected forward direction nearly vanishes, animated props fall back to a
            // plain yaw, and static props keep their last rotation.
            float yaw=prop.yaw*Mathf.Deg2Rad;Vector3 direction=frame.Local(new Vector4(Mathf.Sin(yaw),0,Mathf.Cos(yaw),0));
            return direction.sqrMagnitude>.001f?Quaternion.LookRotation(direction,Vector3.up):(prop.spin!=Vector3.zero||prop.sway!=Vector3.zero?Quaternion.Euler(0,prop.yaw,0):prop.t.localRotation);
        }
        void CreatePavingSection(string asset,Vector4 at,float width,float length,float yaw,float depth){
            GameObject panel=new GameObject("Sliced paving · "+asset);panel.transform.SetParent(root,false);
            // The mesh is marked dynamic because UpdatePavingSections rewrites it each visible
            // frame. The renderer starts disabled until that first update.
            Mesh mesh=new Mesh();mesh.name="4D paving section";mesh.MarkDynamic();panel.AddComponent<MeshFilter>().sharedMesh=mesh;panel.AddComponent<OwnedMesh>();
            MeshRenderer renderer=panel.AddComponent<MeshRenderer>();renderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;renderer.enabled=false;
            // Each new section is lifted slightly above the previous one; with three existing
            // sections, y rises by .025+.0036.
            at.y+=.025f+pavingSections.Count*.0012f;
            // The w half-extent is 96% of depth. Rotation in the x–z plane (axes 0 and 2) is added
            // only for a non-zero yaw.
            Box4 stone=new Box4(at,new Vector4(width*.5f,.052f,length*.5f,depth*.96f),Realm.Hex("C5BDA9"),false,"Sliced paving "+asset);if(Mathf.Abs(yaw)>.001f){stone.orientation=new Frame4();stone.orientation.Rotate(0,2,-yaw*Mathf.Deg2Rad);}
            renderer.sharedMaterial=ArchitectureMaterial(stone);
            pavingSections.Add(new PavingSection{stone=stone,mesh=mesh,renderer=renderer});
        }
        void UpdatePavingSections(Vector4 origin){
            // Visibility is the inverse of the paving-inlay rule in UpdateDetailedEnvironment: the
            // mesh shows below .92 alignment, and the inlay prop shows at or above it.
            bool visible=Mathf.Abs(frame.b[3].w)<.92f;foreach(PavingSection section in pavingSections){section.renderer.enabled=visible;if(visible)Slice4.Mesh(section.stone,frame,origin,section.mesh);}
        }
        System.Collections.IEnumerator RunQA() {
            // The flag chooses a single screenshot instead of the walkthrough recordings.
            if (System.Array.IndexOf (System.Environment.GetCommandLineArgs (), "-peltarix-look") >= 0) yield return ArtReview ();
            else yield return RecordWalkthroughs ();
        }

        System.Collections.IEnumerator ArtReview() {
            // The number after the last "-video-first" sets the stage. int.Parse throws if that
            // value is not an integer.
            string[] args = System.Environment.GetCommandLineArgs ();int stage = 0;for (int i = 0; i < args.Length - 1; i++) if (args [i] == "-video-first") stage = int.Parse (args [i + 1]);
            LoadRealm (stage);title = intro = paused = map = help = journal = ending = false;zoom = 8.5f;cameraYaw = 20;
            // Ninety rebuild and camera frames run before the capture.
            for (int i = 0; i < 90; i++) { Rebuild (); CameraUpdate (); yield return new WaitForEndOfFrame (); }
            string folder = Path.GetFullPath (Path.Combine (Application.dataPath, "../../../QA/Realism"));
            Directory.CreateDirectory (folder);
            // Capture completes at end of frame, so the routine waits before quitting.
            ScreenCapture.CaptureScreenshot (Path.Combine (folder, "realm-" + stage + ".png")); yield return new WaitForEndOfFrame ();
            yield return null; Application.Quit ();
        }
        void BuildHangingOrchard() {
            // The orchard occupies two w slices, 0 and 4, with paving laid between them.
            PlaceScan("OrchardTrellis",new Vector4(-4.8f,0,-4.88f,0),1.05f,0,1.41f);
            PlaceScan("OrchardBower",new Vector4(-4.8f,0,-2.64f,0),1.00f,0,1.42f);
            LayPaving("AbbeyPaving",new Vector4(-4.8f,0,-5.9f,0),3.65f,8.97f,0,1.58f);
            PlaceScan("OrchardBaskets",new Vector4(-2.93f,.01f,-5.4f,0),1.08f,24,1.47f);
            PlaceScan("OrchardBaskets",new Vector4(-6.4f,.01f,-3.34f,0),1.02f,-17,1.42f);
            PlaceScan("island_tree_02",new Vector4(-7.62f,0,-4.87f,0),1.27f,67,1.64f);
            PlaceScan("island_tree_02",new Vector4(-1.92f,0,-4.29f,0),1.14f,216,1.65f);
            PlaceScan("CourtBench",new Vector4(-7.74f,0,-6.11f,0),1.04f,30,1.51f);PlaceScan("CourtHerbs",new Vector4(-2.68f,0,-7.43f,0),1.01f,-19,1.44f);PlaceScan("CourtHerbs",new Vector4(-7.08f,0,-3.64f,0),.93f,19,1.46f);
            PlaceScan("OrchardBower",new Vector4(-4.8f,0,-3.13f,4),.91f,0,1.37f);
            PlaceScan("OrchardBridge",new Vector4(-4.8f,0,-.61f,4),1.04f,0,1.37f);PlaceScan("OrchardBower",new Vector4(-4.8f,0,2.76f,4),1.00f,0,1.42f);LayPaving("AbbeyPaving",new Vector4(-4.8f,0,4.53f,4),2.6f,3.78f,0,1.51f);LayPaving("AbbeyPaving",new Vector4(.78f,0,5.23f,4),2.4f,8.5f,90,1.51f);LayPaving("AbbeyPaving",new Vector4(3.72f,0,7.81f,4),2.45f,2.73f,0,1.49f);
            PlaceScan("OrchardTrellis",new Vector4(.15f,0,5.23f,4),1.11f,90,1.44f);
            PlaceScan("OrchardBower",realm.exit,1.08f,0,1.6f);PlaceScan("OrchardBaskets",new Vector4(-1.63f,.01f,3.97f,4),1.07f,37,1.47f);PlaceScan("OrchardBaskets",new Vector4(2.4f,.01f,6.8f,4),1.04f,17,1.39f);
            PlaceScan("CourtBench",new Vector4(1.76f,0,7.41f,4),1.11f,-22,1.46f);PlaceScan("CourtEchoFont",new Vector4(5.72f,0,6.98f,4),1.12f,16,1.48f);PlaceScan("island_tree_02",new Vector4(-6.7f,0,4.64f,4),.96f,170,1.68f);PlaceScan("island_tree_02",new Vector4(6.76f,0,5.3f,4),1.27f,-47,1.73f);RealProp("jacaranda_tree",new Vector4(-1.45f,0,8.25f,4),.42f,137,1.77f);
            // i takes only -1 and 1, which places mirrored pairs of baskets and lanterns.
            for(int i=-1;i<=1;i+=2){PlaceScan("OrchardBaskets",new Vector4(-4.8f,0,-6.01f,i<0?2.42f:4.5f),.65f,i*20,1.30f);AddGardenLantern(new Vector4(-4.8f+i*1.46f,0,-7.11f,0),i*19,1.4f);AddGardenLantern(new Vector4(-4.8f+i*1.4f,0,3.3f,4),i*24,1.43f);AddGardenLantern(new Vector4(3.72f+i*1.48f,0,7.35f,4),i*19,1.44f);}
            PlaceScan("coastal_cliff_04",new Vector4(-7.95f,-4.92f,-2.96f,0),.42f,48,1.63f);PlaceScan("namaqualand_cliff_02",new Vector4(-1.35f,-5.52f,-3.64f,0),.47f,126,1.62f);PlaceScan("mountainside",new Vector4(-7.31f,-6.78f,4.11f,4),.62f,143,1.68f);PlaceScan("coastal_cliff_04",new Vector4(7.92f,-5.31f,5.37f,4),.56f,82,1.64f);
            // Nine columns spaced .84 apart, with every third one a flower or shrub instead of
            // grass.
            for(int i=0;i<9;i++){float x=-8.25f+i*.84f;RealProp(i%3==0?"flower_heliophila":"grass_medium_01",new Vector4(x,.02f,-2.95f-(i%2)*.72f,0),.51f+(i%4)*.09f,i*63,1.37f);RealProp(i%3==0?"shrub_01":"grass_medium_01",new Vector4(x+7.43f,.02f,8.77f-(i%2)*.38f,4),.48f+(i%4)*.1f,i*51,1.42f);}
        }
        Material OrchardMaterial(string name,string key,Material material){
            // Unknown names keep these defaults. Only oak, endgrain and stone get textures.
            string texture=null;string colour="AF8758";float rough=.81f,metal=0;
            switch(name){
                case"orchard_oak":texture="SeasonMaterials/coated_pine";colour="99734B";rough=.8f;break;
                case"orchard_endgrain":texture="SeasonMaterials/coated_pine";colour="C39C64";rough=.75f;break;
                case"orchard_iron":colour="504D40";rough=.64f;metal=.4f;break;
                case"orchard_stone":texture="Materials/mossy_stone_wall";colour="ABA389";break;
                case"orchard_rope":colour="AA885A";rough=.92f;break;
                case"orchard_leaf":colour="517443";break;
                case"orchard_young_leaf":colour="78984D";break;
                case"orchard_fruit":colour="A84332";rough=.42f;break;
                case"orchard_gold_fruit":colour="D39F44";rough=.46f;break;
                case"orchard_blossom":colour="D8A490";rough=.7f;break;
            }
            material.color=Realm.Hex(colour);material.SetFloat("_Rough",rough);material.SetFloat("_Metal",metal);
            if(texture!=null){material.SetTexture("_MainTex",Resources.Load<Texture2D>(texture+"_diff"));material.SetTexture("_BumpMap",Resources.Load<Texture2D>(texture+"_normal"));}
            // The passed material is changed in place and cached under key in sceneMaterials.
            sceneMaterials[key]=material;return material;
        }
        void BuildInkRite(Transform root,Rite rite) {
            Color accent=InkAtmosphere.Accent(realm.region),brass=Color.Lerp(Realm.Hex("645D4D"),realm.stone,.28f),warm=Realm.Hex("C79F69");
            // Realm 5's Discover rite shows only the specimen and returns before the outer ring is
            // added.
            if(realm.index==5&&rite==Rite.Discover){
                Transform shell=new GameObject("Glass seed specimen").transform;shell.SetParent(root,false);shell.localPosition=Vector3.down*.85f;
                CreateSceneAsset("AtelierSpecimen",shell);return;
            }
            // Realms from 2 up use the stand asset. Realm 0, and realm 1 except for Mechanism, get
            // three stacked cylinders; realm 1's Mechanism rite gets no base.
            if(realm.index>=2){Transform stone=new GameObject("Worked stone rite stand").transform;stone.SetParent(root,false);stone.localPosition=Vector3.down*.85f;CreateSceneAsset("CourtRiteMarker",stone);}
            else if(realm.index!=1||rite!=Rite.Mechanism){
                MakePrimitive(PrimitiveType.Cylinder,root,new Vector3(0,-.76f,0),new Vector3(.91f,.072f,.91f),brass,false);MakePrimitive(PrimitiveType.Cylinder,root,new Vector3(0,-.47f,0),new Vector3(.41f,.26f,.41f),brass,false);MakePrimitive(PrimitiveType.Cylinder,root,new Vector3(0,-.19f,0),new Vector3(.67f,.045f,.67f),warm,false);
            }
            // Carry rites in realms 6 and 7 use the vessel asset, moved and scaled only if it was
            // created.
            if((rite==Rite.Carry)&&(realm.index==6||realm.index==7)){
                Transform vessel=CreateSceneAsset("AtelierVessel",root);if(vessel){vessel.localPosition=Vector3.down*.20f;vessel.localScale=Vector3.one*.78f;}
            }else if(rite==Rite.Discover||rite==Rite.Carry){
                MakePrimitive(PrimitiveType.Capsule,root,new Vector3(0,.06f,0),Vector3.one*.22f,accent,true).localRotation=Quaternion.Euler(34,45,33);
            }else{
                // Rites other than Discover and Carry get a ring of six spheres at 60° steps
                // around an accent core.
                Ring(root,.37f,.045f,warm).transform.localRotation=Quaternion.Euler(0,24,0);
                for(int i=0;i<6;i++){float angle=i*Mathf.PI/3;MakePrimitive(PrimitiveType.Sphere,root,new Vector3(Mathf.Cos(angle)*.37f,Mathf.Sin(angle)*.37f,0),Vector3.one*.09f,warm,false);}
                MakePrimitive(PrimitiveType.Sphere,root,Vector3.zero,Vector3.one*.17f,accent,true);
            }
            // Every rite that reaches this line gets a thin outer ring.
            Ring(root,.38f,.009f,Color.Lerp(accent,Color.white,.27f)).transform.localRotation=Quaternion.Euler(0,18,0);
        }
    }
}
