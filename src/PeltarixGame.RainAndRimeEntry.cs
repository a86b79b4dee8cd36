/*
 * Draws a chapter title card and builds the props, lights, water and rain for the rain-bell and
 * rime chapters. Each placed object becomes a Prop in detailedProps. Materials are cached:
 * sceneMaterials is keyed by name, and realMaterials by name plus region. BuildDetailedEnvironment
 * clears detailedProps and loads realCatalog, which RealProp and ScannedMaterial then read. The
 * layout methods pass Vector4 positions whose fourth component is 0, 3, -3 or 4, and
 * BuildRimeCrossings and BuildRimeEntry choose a layout from realm.index.
 */
using System;
using UnityEngine;

namespace Peltarix {
public partial class PeltarixGame : MonoBehaviour {
    /// <summary>
    /// Draws the chapter intro over titleArt (when it is loaded) with a darkened panel, texts taken
    /// from realm and Chronicle by region, a ring of markers and a chapter number. Clicking the
    /// enter button sets intro to false.
    /// </summary>
    void ChamberCard() {
        if (titleArt) GUI.DrawTexture(new Rect(0,0,1440,900), titleArt, ScaleMode.ScaleAndCrop);
        // The panel takes the realm's sky colour at 18% brightness and 0.94 alpha, so the title
        // art shows faintly through it.
        Panel(new Rect(0,0,790,900), new Color(realm.sky.r*.18f,realm.sky.g*.18f,realm.sky.b*.18f,.94f));
        Line(68,125,600,realm.accent);
        Label(70,153,650,35,Chronicle.Seasons[realm.region],uiTag);
        Label(66,214,680,130,realm.name,new GUIStyle(big){fontSize=48});
        Label(70,356,610,140,realm.story,new GUIStyle(body){fontSize=22});
        Label(70,516,610,130,realm.hint,body);
        Label(70,662,600,30,"ELOWEN · "+Chronicle.OutfitNames[realm.region],small);
        if(Btn(new Rect(70,719,420,58),"Enter this chapter   →",true))intro=false;
        // Draws 4 + chamber%7 markers, from 4 to 10, on an ellipse with radii 130×95 around
        // (1090,665). For chamber 9 that is 6 markers 60° apart, rotated by 9×0.25 = 2.25 rad,
        // each 8 px wide because 9%3 = 0.
        for(int i=0;i<4+(realm.chamber%7);i++){
            float angle=i*Mathf.PI*2f/(4+(realm.chamber%7))+realm.chamber*.25f;
            Panel(new Rect(1090+Mathf.Cos(angle)*130,665+Mathf.Sin(angle)*95,8+(realm.chamber%3)*3,8),realm.accent);
        }
        // The chamber is shown one-based with two digits, so chamber 9 reads "10".
        Label(931,805,440,40,Chronicle.Names[realm.region]+" · "+(realm.chamber+1).ToString("00"),body);
    }
    /// <summary>
    /// Places the rain-bell layout at fixed positions. The first group uses fourth component 0 and
    /// the later group uses -3, -4.42 or -5.28. A sluice goes at realm.exit, and the streaking rain
    /// is added last.
    /// </summary>
    void BuildRainBell() {
        PlaceScan("RainBellTower",new Vector4(-4.94f,0,3.25f,0),1f,0,1.35f);
        LayPaving("RainFlagstones",new Vector4(-5.35f,.012f,-5.69f,0),3.38f,6.42f,0,1.68f);
        LayPaving("RainFlagstones",new Vector4(-5.35f,.012f, .77f,0),3.38f,6.42f,0,1.52f);
        PlaceScan("RainSluice",new Vector4(2.98f,0,2.57f,0),1.09f,-17,1.42f);
        PlaceScan("RainCistern",new Vector4(1.9f,0,-2.01f,0),1.04f,-18,1.45f);
        PlaceScan("RainParapet",new Vector4(-8.95f,0,-3.5f,0),.97f,90,1.49f);
        PlaceScan("RainParapet",new Vector4(-8.95f,0,2.1f,0),.97f,90,1.49f);
        PlaceScan("RainParapet",new Vector4(.37f,0,7.75f,0),.98f,9,1.46f);
        PlaceScan("RainGauge",new Vector4(-4.03f,0,-.84f,0),1.08f,14,1.48f);
        RealProp("gothic_statue",new Vector4(-7.85f,0,.85f,0),.72f,25,1.37f);
        RealProp("pine_tree_01",new Vector4(7.42f,0,3.62f,0),.71f,158,1.55f);
        PlaceScan("island_tree_02", new Vector4(-8.94f,0,5.89f,0), .94f,110,1.62f);
        PlaceScan("island_tree_02", new Vector4(7.75f,0,7.55f,-3f), 1.01f,-34,1.75f);
        PlaceScan("RainCistern",new Vector4(-1.8f,0,-.2f,-3),1,0,1.42f);
        PlaceScan("RainCistern",new Vector4(-5.35f,0,-1.6f,-5.28f),.73f,90,1.47f);
        PlaceScan("RainSluice",new Vector4(-5.35f,0,.8f,-3),1.01f,0,1.55f);
        PlaceScan("RainSluice",realm.exit,1.11f,0,1.7f);
        LayPaving("RainFlagstones",new Vector4(-5.35f,.012f,.015f,-3),3.14f,8.75f,0,1.62f);
        LayPaving("RainFlagstones",new Vector4(1.23f,.012f,2.96f,-3),2.85f,10f,90,1.53f);
        LayPaving("RainFlagstones",new Vector4(4.64f,.012f,6.78f,-3),3.12f,4.73f,0,1.64f);
        PlaceScan("RainBellTower",new Vector4(2.74f,0,-4.86f,-3),.86f,158,1.31f);
        PlaceScan("RainParapet",new Vector4(-8.45f,0,-.02f,-3),.93f,90,1.42f);
        PlaceScan("RainParapet",new Vector4(.55f,0,8.38f,-3),.96f,0,1.46f);
        PlaceScan("RainGauge",new Vector4(-5.95f,0,-.58f,-4.42f),1,90,1.55f);
        RealProp("pine_tree_01",new Vector4(8.54f,0,-3.88f,-3),.55f,38,1.51f);
        // i takes -1 and 1, which mirrors each lantern pair across its row centre and flips its
        // yaw. For i = -1 the first lantern sits at x = -5.35 - 1.64 = -6.99 with yaw -9.
        for(int i=-1;i<=1;i+=2){AddRainLantern(new Vector4(-5.35f+i*1.64f,0,-6.93f,0),i*9);AddRainLantern(new Vector4(-5.35f+i*1.67f,0,-2.95f,0),i*21);AddRainLantern(new Vector4(-5.35f+i*1.64f,0,.05f,-3),i*14);AddRainLantern(new Vector4(4.6f+i*1.61f,0,5.58f,-3),i*21);}
        AddRainLantern(new Vector4(-5.35f,0,-2.65f,-4.68f),90);
        AddRainLantern(new Vector4(-5.35f,0,-2.65f,-1.32f),-90);
        AddRainPuddle(new Vector4(-4.59f,.107f,-6.17f,0),1.54f,.77f,-21);
        AddRainPuddle(new Vector4(-6.23f,.107f,-3.65f,0),1.22f,.79f,24);
        AddRainPuddle(new Vector4(-4.13f,.107f,.45f,0),1.17f,.83f,-24);
        AddRainPuddle(new Vector4(-5.35f,.107f,-3.4f,-4.3f),1.73f,.81f,81);
        AddRainPuddle(new Vector4(-4.68f,.107f,1.03f,-3),1.24f,.75f,-18);
        AddRainPuddle(new Vector4(-.78f,.107f,3.34f,-3),1.5f,.92f,69);
        AddRainPuddle(new Vector4(4.2f,.107f,5.98f,-3),1.26f,1.12f,28);
        PlaceScan("coastal_cliff_04",new Vector4(-11.1f,-4.8f,4.3f,0),.57f,88,2.52f);
        PlaceScan("namaqualand_cliff_02",new Vector4(12.9f,-5.6f,.66f,-3),.73f,45,2.7f);
        PlaceScan("mountainside",new Vector4(-13.5f,-7.1f,7.34f,-3),.64f,150,2.55f);
        // Lays 12 small plants along both edges. i%4<2 picks x = -8.14 or 7.64, and z steps 1.41
        // from -6.9 up to 8.61. Even i uses fourth component 0 and odd i uses -3. A shrub goes at
        // i = 0, 3, 6 and 9 and grass elsewhere, with scale from 0.42 to 0.75.
        for(int i=0;i<12;i++){float w=i%2==0?0:-3,side=i%4<2?-8.14f:7.64f,z=-6.9f+i*1.41f;RealProp(i%3==0?"shrub_01":"grass_medium_01",new Vector4(side,.02f,z,w),.42f+(i%4)*.11f,i*59,1.45f);}
        BuildRainStreaks();
    }
    /// <summary>
    /// Builds a lantern under root with a warm point light. If CreateSceneAsset yields nothing, the
    /// empty holder is destroyed and nothing is registered.
    /// </summary>
    void AddRainLantern(Vector4 at, float yaw) {
        var holder = new GameObject("Amber guide lantern").transform; holder.SetParent(root,false);
        var model = CreateSceneAsset("RainLantern",holder);
        if(!model){Destroy(holder.gameObject);return;}
        // The prop is registered with solids from the "RainLantern" id and a null catalog asset.
        var prop=new Prop{t=holder,p=at,scale=1,yaw=yaw,radius=1.47f}; AttachPropSolids(prop,"RainLantern",null); detailedProps.Add(prop);
        var light = new GameObject("Warm pool of light").AddComponent<Light>();
        light.transform.SetParent(holder,false); light.transform.localPosition=new Vector3(0,1.18f,-.36f);
        light.type=LightType.Point; light.range=3.35f; light.intensity=1.48f; light.color=Realm.Hex("FFC27B");
    }
    void AddRainPuddle(Vector4 at, float width, float length, float yaw) {
        var holder = new GameObject("Rain on the flagstones").transform; holder.SetParent(root,false);
        // A unit quad lies flat in the XZ plane, centred on the holder. Its two triangles (0,1,2)
        // and (0,2,3) cover the square. The real footprint is recorded as the Prop stretch (width,
        // 1, length).
        var mesh=new Mesh{name="Shallow puddle",vertices=new[]{new Vector3(-.5f,0,-.5f),new Vector3(-.5f,0,.5f),new Vector3(.5f,0,.5f),new Vector3(.5f,0,-.5f)},uv=new[]{Vector2.zero,Vector2.up,Vector2.one,Vector2.right},triangles=new[]{0,1,2,0,2,3}};
        holder.gameObject.AddComponent<MeshFilter>().sharedMesh=mesh;
        holder.gameObject.AddComponent<OwnedMesh>();
        var r=holder.gameObject.AddComponent<MeshRenderer>();r.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;
        // Every puddle shares the one cached "rain_puddle" material, which has _Puddle set to 1.
        r.sharedMaterial=RainWater("rain_puddle");detailedProps.Add(new Prop{t=holder,p=at,scale=1,yaw=yaw,radius=1.57f,stretch=new Vector3(width,1,length)});
    }
    void BuildRainStreaks() {
        // The fixed seed 4289 gives the same 840 streaks on every build. Each streak has 4
        // vertices and 6 indices.
        var random=new System.Random(4289);var vertices=new Vector3[840*4];var uv=new Vector2[840*4];var triangles=new int[840*6];
        // Anchors fall in x and z from -12.5 to 12.5 and y from 0 to 1. A quad's four vertices
        // share one anchor and differ only by the uv corner, so any visible size has to come from
        // the material's shader.
        for(int i=0;i<840;i++){var anchor=new Vector3((float)random.NextDouble()*25f-12.5f,(float)random.NextDouble(),(float)random.NextDouble()*25f-12.5f);for(int j=0;j<4;j++){vertices[i*4+j]=anchor;uv[i*4+j]=new Vector2(j>=2?1:0,j%2);}var v=i*4;var t=i*6;triangles[t]=v;triangles[t+1]=v+1;triangles[t+2]=v+2;triangles[t+3]=v+1;triangles[t+4]=v+3;triangles[t+5]=v+2;}
        // The explicit bounds replace the ones computed from the anchors. They span -14.5..14.5 in
        // x and z and -4.5..8.5 in y, so culling allows for streaks drawn beyond the anchor box.
        var mesh=new Mesh{name="Windblown rain",vertices=vertices,uv=uv,triangles=triangles,bounds=new Bounds(Vector3.up*2,new Vector3(29,13,29))};
        var holder=new GameObject("Rain over the bell courts");holder.transform.SetParent(root,false);holder.AddComponent<MeshFilter>().sharedMesh=mesh;holder.AddComponent<OwnedMesh>();
        var r=holder.AddComponent<MeshRenderer>();r.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;
        // The streak material is made once and reused from sceneMaterials on later builds.
        if(!sceneMaterials.TryGetValue("rain streaks",out var m)){m=new Material(Resources.Load<Shader>("RainStreaks"));sceneMaterials["rain streaks"]=m;}
        r.sharedMaterial=m;
    }
    /// <summary>
    /// Returns a cached RainWater material per name. _Puddle is 1 only for "rain_puddle" and
    /// _Runoff is 1 only for "rain_runoff", so any other name gets both set to 0.
    /// </summary>
    Material RainWater(string name) { if(sceneMaterials.TryGetValue(name,out var m))return m; m=new Material(Resources.Load<Shader>("RainWater")); m.SetFloat("_Puddle",name=="rain_puddle"?1:0); m.SetFloat("_Runoff",name=="rain_runoff"?1:0); sceneMaterials[name]=m; return m; }
    /// <summary>
    /// For "rain_lamp", destroys the given material and replaces it with a RainAmber one. Any other
    /// name is tuned in place. The result is stored under key, not under name.
    /// </summary>
    Material RainMaterial(string name, string key, Material material) {
        if(name=="rain_lamp"){Destroy(material);material=new Material(Resources.Load<Shader>("RainAmber"));}
        else {
            // These defaults (515F64, rough 0.55, no metal, no textures) apply to any name the
            // switch does not list.
            string map=null;string color="515F64";float rough=.55f,metal=0;
            switch(name){
                case "rain_basalt":map="Materials/rock_face";color="6B797F";rough=.51f;break;case "rain_ashlar":map="SeasonMaterials/white_sandstone_bricks";color="929A99";rough=.48f;break;
                case "rain_slate":map="Materials/rock_face";color="485D68";rough=.36f;break;case "rain_slate_light":map="Materials/rock_face";color="879BA3";rough=.4f;break;
                // Metal names set no map, so their textures stay as they were. For example,
                // rain_copper gets 568A80, rough 0.38 and metal 0.44.
                case "rain_copper":color="568A80";rough=.38f;metal=.44f;break;case "rain_bronze":color="C7A26F";rough=.32f;metal=.48f;break;case "rain_iron":color="45565E";rough=.41f;metal=.34f;break;
            }
            material.color=Realm.Hex(color);material.SetFloat("_Rough",rough);material.SetFloat("_Metal",metal);
            if(map!=null){material.SetTexture("_MainTex",Resources.Load<Texture2D>(map+"_diff"));material.SetTexture("_BumpMap",Resources.Load<Texture2D>(map+"_normal"));}
        }
        sceneMaterials[key]=material;return material;
    }
    Material ScannedMaterial(string name) {
        // The key adds the region because the region changes tint and textures below, so "X/2" and
        // "X/5" are separate materials.
        string key=name+"/"+realm.region;if(realMaterials.TryGetValue(key,out var cached))return cached;
        // With no catalog entry, data is null and the material keeps the plain RealismLit
        // defaults, with a warning logged.
        var data=Array.Find(realCatalog.materials,entry=>entry.name==name);
        var m=new Material(Resources.Load<Shader>("RealismLit"));
        if(data!=null){
            m.SetTexture("_MainTex",Resources.Load<Texture2D>(data.albedo));
            m.SetTexture("_BumpMap",Resources.Load<Texture2D>(data.normal));
            if(!string.IsNullOrEmpty(data.orm))m.SetTexture("_ORM",Resources.Load<Texture2D>(data.orm));
            if(!string.IsNullOrEmpty(data.alpha))m.SetTexture("_AlphaTex",Resources.Load<Texture2D>(data.alpha));
            // Only cutout materials get the alpha threshold 0.18. Others use 0.
            m.SetFloat("_Metal",data.metal);m.SetFloat("_Rough",data.rough);m.SetFloat("_Cutoff",data.cutout?.18f:0);m.color=new Color(data.color[0],data.color[1],data.color[2]);
            // Cutout materials are forced fully rough and non-metal. In region 2 they are also
            // tinted orange.
            if(data.cutout){
                m.SetFloat("_Rough",1);m.SetFloat("_Metal",0);
                if(realm.region==2)m.color=new Color(.87f,.44f,.16f);
            }
        } else {
            Debug.LogWarning("Missing scanned material mapping: "+name);
        }
        // In regions 1 to 7, fort and heritage stone textures are swapped for a region texture
        // from names. Region 2, for example, uses medieval_red_brick. Region 0 keeps the catalog
        // textures.
        if(realm.region>0&&(name.StartsWith("modular_fort")||name=="Heritage stone")){
            // The source pale marble/chalk originals are converted into weathered local masonry with their
            // own normal relief. No raw studio albedo or caked patch is retained.
            string[] names={"white_sandstone_bricks","white_sandstone_bricks","medieval_red_brick","coated_pine","marble_01","marble_cliff_01","marble_cliff_01","marble_01"};
            string map="SeasonMaterials/"+names[realm.region];m.SetTexture("_MainTex",Resources.Load<Texture2D>(map+"_diff"));m.SetTexture("_BumpMap",Resources.Load<Texture2D>(map+"_normal"));
            // Region 5 gets a dark tint and region 6 a violet tint. Every other region keeps
            // white.
            m.color=realm.region==5?new Color(.3f,.25f,.27f):realm.region==6?new Color(.55f,.45f,.65f):Color.white;
        }
        realMaterials[key]=m;return m;
    }
    /// <summary>
    /// Loads a model from MobileRealism, falling back to Realism, and returns null with a warning
    /// if neither exists. It then gives every renderer the catalog materials and registers a Prop
    /// whose radius is depth.
    /// </summary>
    Transform RealProp(string id, Vector4 pos, float scale, float yaw, float depth=2f, Vector3 stretch=default) {
        var original = Resources.Load<GameObject>("MobileRealism/"+id);
        if(!original) original = Resources.Load<GameObject>("Realism/"+id);
        if(!original){Debug.LogWarning("Missing realism model: "+id);return null;}
        var instance=UnityEngine.Object.Instantiate(original,root).transform;
        instance.name="Crafted world · "+id;
        foreach(var renderer in instance.GetComponentsInChildren<Renderer>()){
            var model=Array.Find(realCatalog.models,m=>m.id==id);
            var slots=new Material[model.materials.Length];
            // Slot i gets the scanned material for the catalog's i-th material name, so the
            // renderer's slot order follows the catalog list.
            for(int i=0;i<slots.Length;i++)slots[i]=ScannedMaterial(model.materials[i]);
            renderer.sharedMaterials=slots;
            renderer.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.TwoSided;
        }
        // The default stretch of zero becomes (1,1,1), so a call without stretch keeps the model's
        // proportions.
        var prop=new Prop{t=instance,p=pos,scale=scale,yaw=yaw,radius=depth,stretch=stretch==Vector3.zero?Vector3.one:stretch};
        var asset=Array.Find(realCatalog.models,m=>m.id==id);
        AttachPropSolids(prop,id,asset);
        detailedProps.Add(prop);
        return instance;
    }
    /// <summary>
    /// Clears detailedProps and loads the catalog only when realCatalog is still null, so later
    /// builds reuse it. It also loads the art that ChamberCard draws.
    /// </summary>
    void BuildDetailedEnvironment() {
        detailedProps.Clear();
        if(realCatalog==null)realCatalog=JsonUtility.FromJson<RealismCatalog>(Resources.Load<TextAsset>("Realism/catalog").text);
        titleArt=Resources.Load<Texture2D>("FirstLight");
    }
    /// <summary>
    /// Realm indices 55 to 58 each get their own layout. Any other index gets only the atelier
    /// cliffs.
    /// </summary>
    void BuildRimeCrossings() {
        switch(realm.index) {
            case 55: FrozenCauseway(); break;
            case 56: HearthAcrossWinter(); break;
            case 57: SilverAntlerGate(); break;
            case 58: GlacierStair(); break;
        }
        PlaceAtelierCliffs();
    }
    void FrozenCauseway() {
        // Places the threshold, paving and lantern once with fourth component 0 and once with 4.
        foreach(int w in new[]{0,4}){
            PlaceScan("AtelierRimeThreshold",new Vector4(0,0,-1.74f,w),1.04f,0,1.42f);
            LayPaving("AbbeyPaving",new Vector4(0,.008f,-5.65f,w),2.77f,7.21f,0,1.50f);
            AddGardenLantern(new Vector4(-1.47f,0,-5.8f,w),-21,1.43f);
        }
        PlaceScan("AtelierRimeCauseway",new Vector4(0,.01f,.29f,4),1f,0,1.43f);
        LayPaving("AbbeyPaving",new Vector4(0,.008f,5.62f,4),2.77f,6.12f,0,1.50f);
        PlaceScan("AtelierRimeAntlers",realm.exit,1.14f,0,1.54f);
        RealProp("pine_tree_01",new Vector4(-5.14f,0,-4.74f,0),.86f,29,1.64f);RealProp("pine_tree_01",new Vector4(7.18f,0,7.17f,4),1.08f,-22,1.64f);
        PlaceScan("AtelierRimeWolf",new Vector4(4.79f,0,5.08f,4),1.11f,-37,1.43f);
    }
    void HearthAcrossWinter() {
        foreach(int w in new[]{0,3}){
            PlaceScan("AtelierRimeThreshold",new Vector4(AisleX,0,-1.56f,w),1.10f,0,1.43f);
            PlaceScan("AtelierRimeHearth", new Vector4(-2.3f,0,-4.32f,w),1.27f,158,1.43f);
            // The copy at 0 gets a dim E6B393 glow of 0.62, and the copy at 3 a brighter FFC078
            // glow of 1.77. Both have range 4.52.
            AddAtelierGlow(new Vector4(-2.36f,1.31f,-4.9f,w),w==0?"E6B393":"FFC078",w==0?.62f:1.77f,4.52f);
        }
        PlaceScan("AtelierRimeHearth",new Vector4(-1.01f,0,1.73f,3),1.31f,198,1.43f);
        PlaceScan("AtelierRimeThreshold",realm.exit,1.13f,0,1.54f);
        PlaceScan("CourtBench",new Vector4(7.92f,0,6.19f,3),1.01f,90,1.43f);
        RealProp("pine_tree_01",new Vector4(8.02f,0,8.63f,3),.91f,25,1.64f);
        AddAtelierGlow(new Vector4(-1.14f,1.32f,1f,3),"FFD0A1",1.54f,4.73f);
        SolsticePaths(3,5.44f,4.27f,7.61f,"RainFlagstones");
    }
    void SilverAntlerGate() {
        // Places the same antlers, wolf and pine once with fourth component 0 and once with -3.
        foreach(int w in new[]{0,-3}){
            PlaceScan("AtelierRimeAntlers",new Vector4(AisleX,0,-1.93f,w),1.16f,0,1.43f);
            PlaceScan("AtelierRimeWolf",new Vector4(-2.36f,0,-4.23f,w),1.03f,-27,1.43f);
            RealProp("pine_tree_01",new Vector4(5.22f,0,-1.07f,w),.99f,19,1.63f);
        }
        PlaceScan("AtelierRimeAntlers",realm.exit,1.16f,0,1.54f);
        PlaceScan("AtelierRimeAntlers",new Vector4(.4f,0,8.57f,-3),.93f,28,1.43f);
        PlaceScan("AtelierRimeSpindle",new Vector4(7.87f,0,5.09f,-3),1.00f,18,1.43f);
        SolsticePaths(-3,5.53f,4.47f,7.62f,"AbbeyPaving");
    }
    void GlacierStair() {
        // Two identical flagstone strips sit at fourth components 0 and -3.
        LayPaving("RainFlagstones",new Vector4(0,.008f,-4.39f,0),3.04f,8.63f,0,1.50f);
        LayPaving("RainFlagstones",new Vector4(0,.008f,-4.39f,-3),3.04f,8.63f,0,1.50f);
        // The stair is turned 180°.
        PlaceScan("AtelierRimeGlacierStair",new Vector4(0,0,3.35f,-3),1f,180,1.43f);
        PlaceScan("AtelierRimeAntlers",realm.exit,1.15f,0,1.53f);
        // This paving and the spindle sit about 1.17 above the ground instead of at 0.008.
        LayPaving("AbbeyPaving",new Vector4(0,1.178f,7.75f,-3),2.91f,3.6f,0,1.50f);
        PlaceScan("AtelierRimeThreshold",new Vector4(0,0,-.93f,0),1.11f,0,1.43f);
        PlaceScan("AtelierRimeWolf",new Vector4(-3.49f,0,-4.78f,0),1.17f,31,1.43f);
        PlaceScan("AtelierRimeSpindle",new Vector4(5.59f,1.17f,8.06f,-3),1.17f,-21,1.43f);
        RealProp("pine_tree_01",new Vector4(7.73f,0,-1.99f,0),1.02f,19,1.63f);
    }
    /// <summary>
    /// Realm indices 51 to 54 each get their own layout. Any other index gets only the cliffs.
    /// </summary>
    void BuildRimeEntry() {
        switch(realm.index) {
            case 51: SnowboundThreshold(); break;
            case 52: FrostglassChapel(); break;
            case 53: WolfsSilentHall(); break;
            case 54: AuroraSpindle(); break;
        }
        PlaceAtelierCliffs();
    }
    void SnowboundThreshold() {
        foreach(int w in new[]{0,3}){
            PlaceScan("AtelierRimeThreshold",new Vector4(0,0,-1.43f,w),1.16f,0,1.45f);
            LayPaving("AbbeyPaving",new Vector4(0,.008f,-5.67f,w),3.27f,8.23f,0,1.50f);
            // i takes -1 and 1, mirroring the pines at x = ±5.46 and the lanterns at x = ±1.63
            // with opposite yaw.
            for(int i=-1;i<=1;i+=2){RealProp("pine_tree_01",new Vector4(i*5.46f,0,-.92f,w),.92f,i*31,1.64f);
                AddRainLantern(new Vector4(i*1.63f,0,-5.83f,w),i*17);}
        }
        PlaceScan("AtelierRimeThreshold",realm.exit,1.08f,0,1.54f);
        LayPaving("AbbeyPaving",new Vector4(0,.008f,4.62f,3),3.27f,8.94f,0,1.50f);
        PlaceScan("AtelierRimeWolf",new Vector4(-4.11f,0,5.91f,3),1.15f,37,1.43f);
        RealProp("pine_tree_01",new Vector4(7.88f,0,6.81f,3),.81f,29,1.63f);
    }
    void FrostglassChapel() {
        foreach(int w in new[]{0,-3}){
            PlaceScan("AtelierRimeChapel",new Vector4(AisleX,0,-.51f,w),1.14f,0,1.44f);
            // Each side gets a glow at AisleX ± 2.5 and height 1.98, and a garden lantern at
            // AisleX ± 1.44.
            for(int i=-1;i<=1;i+=2){AddAtelierGlow(new Vector4(AisleX+i*2.5f,1.98f,.72f,w),"96D3EF",1.04f,4.72f);
                AddGardenLantern(new Vector4(AisleX+i*1.44f,0,-6.2f,w),i*22,1.44f);}
        }
        PlaceScan("AtelierRimeThreshold",realm.exit,1.08f,0,1.53f);
        PlaceScan("AtelierRimeWolf",new Vector4(7.44f,0,4.56f,-3),1.11f,-23,1.43f);
        RealProp("pine_tree_01",new Vector4(7.93f,0,7.89f,-3),1.05f,-34,1.63f);RealProp("pine_tree_01",new Vector4(3.68f,0,-2.56f,0),.93f,23,1.63f);
        SolsticePaths(-3,4.82f,4.29f,7.63f,"RainFlagstones");
    }
}
}
