/*
 * Builds a skinned, animated character from a JSON mesh stored in Resources, tinted and reshaped
 * by region and chamber, either as the traveller or as a keeper. The mesh data and its
 * mantle-vertex mask are parsed once and cached in static fields. Each Create call then copies the
 * vertices, recolours them by part id, applies keeper face scaling or mantle tailoring, and packs
 * the bone weights. The bones come from the WayfarerMotion component, so the bind poses can only
 * be computed after Initialize has run. Materials are either one shared Wayfarer shader or one per
 * submesh, chosen by name and then overridden for the keeper or handed to RealmWardrobe.
 */
using UnityEngine;

namespace Peltarix {
/// <summary>
/// Flat arrays from JSON: positions, normals and colours hold three values per vertex, uvs hold
/// two, and bones and weights hold one group of influences per vertex.
/// </summary>
[System.Serializable] public class ModelData { public int influences; public float[] positions, normals, colors, weights; public float[] uvs; public int[] triangles, bones, parts, materialIds; public HeroMaterial[] materials; }
[System.Serializable] public class HeroMaterial { public string name, diffuse, normal; public float[] color; public float metal, rough; public bool cutout; }
public static class WayfarerModel {
    static ModelData modelData;
    /// <summary>
    /// Keeper palettes indexed by region; there are eight entries each, so a keeper's region must
    /// be 0 to 7.
    /// </summary>
    static readonly string[] KeeperSkin=new string[]{"C79570","BA8765","B17B63","ECC8A5","AA7156","91644A","D6A389","BE9569"};
    static readonly string[] KeeperEyes=new string[]{"7D9265","4B765A","9A7749","759397","5A7250","785747","77837A","8F774D"};
    static readonly float[] KeeperFaceWidth=new float[]{1.1f,1.03f,.97f,1.08f,1.05f,1.12f,.94f,1.02f};
    static bool[] mantleVertices;
    public static Transform Create(Transform parent,int region=0,int chamber=0,bool keeper=false){
        // Loads on first use only. If the asset is missing, null is returned and modelData stays
        // null, so the next call tries again.
        if(modelData==null){
            TextAsset asset=Resources.Load<TextAsset>("Elowen");
            if(!asset) return null;
            modelData=JsonUtility.FromJson<ModelData>(asset.text);
            mantleVertices=RealmWardrobe.MantleVertices(modelData);
            Resources.UnloadAsset(asset);
        }
        ModelData d=modelData;
        int n=d.positions.Length/3; var v=new Vector3[n]; var nrm=new Vector3[n]; var col=new Color[n]; var weights=new BoneWeight[n];
        Color cloak=Chronicle.C(Chronicle.Cloth[region]), gold=Chronicle.C(Chronicle.Accent[region]);
        for(int i=0;i<n;i++){ v[i]=new Vector3(d.positions[i*3],d.positions[i*3+1],d.positions[i*3+2]); nrm[i]=new Vector3(d.normals[i*3],d.normals[i*3+1],d.normals[i*3+2]); col[i]=new Color(d.colors[i*3],d.colors[i*3+1],d.colors[i*3+2]);
            // Vertices without part data count as part 2, which takes the cloak colour.
            int part=d.parts!=null?d.parts[i]:2;
            if(!keeper&&mantleVertices[i])RealmWardrobe.TailorMantle(ref v[i],ref nrm[i],region,chamber);
            // The cloak tint steps with the chamber: chamber 0 gives .91, chamber 3 gives 1.0, and
            // chamber 4 wraps back to .91.
            if(part==2||part==7||part==8)col[i]=cloak*(.91f+(chamber%4)*.03f);
            if(part==3)col[i]=Color.Lerp(cloak,Color.black,.3f);
            if(part==5)col[i]=Color.Lerp(gold,Realm.Hex("B09B62"),.5f);
            if(part==6)col[i]=gold;
            // Keeper faces are stretched about height 1.43, and the normals are divided by the
            // same scales and renormalised so lighting follows the new shape. Region 5 gives width
            // 1.12, height 1.025−2×.045=.935 and depth 1.045.
            if(keeper&&(part==0||part==1)){ float wscale=KeeperFaceWidth[region],height=1.025f-(region%3)*.045f,depth=1.045f+(region%4-1)*.04f; v[i].x*=wscale; v[i].y=1.43f+(v[i].y-1.43f)*height; v[i].z*=depth; nrm[i]=new Vector3(nrm[i].x/wscale,nrm[i].y/height,nrm[i].z/depth).normalized; }
            // These reshapes apply only when the model has no material list. For region 1 or 5, a
            // vertex at y .68 maps to .7+.5×.6=1.0.
            if(d.materials==null&&part==8){ if(region==1||region==5)v[i].y=.7f+(v[i].y-.18f)*.6f; }
            if(d.materials==null&&part==8&&region==3){v[i].x*=1.15f;v[i].z*=1.12f;}
            // Squashes part 7 toward y 1.5 to 35% of its height, so a vertex at 1.7 moves to 1.57.
            if(d.materials==null&&part==7&&region==1){v[i].y=1.5f+(v[i].y-1.5f)*.35f;col[i]=gold;}
            if(d.materials==null&&part==7&&region==3){v[i].x*=1.2f;v[i].z*=1.2f;col[i]=new Color(.88f,.87f,.81f);}
            // Stride of the bones and weights arrays: any value other than 4 is read as two
            // influences, with slots 2 and 3 zeroed.
            int influences=d.influences==4?4:2;
            weights[i]=new BoneWeight{boneIndex0=d.bones[i*influences],boneIndex1=d.bones[i*influences+1],weight0=d.weights[i*influences],weight1=d.weights[i*influences+1],boneIndex2=influences==4?d.bones[i*influences+2]:0,boneIndex3=influences==4?d.bones[i*influences+3]:0,weight2=influences==4?d.weights[i*influences+2]:0,weight3=influences==4?d.weights[i*influences+3]:0}; }
        // 32-bit indices let the mesh go past 65,535 vertices.
        Mesh mesh=new Mesh{indexFormat=UnityEngine.Rendering.IndexFormat.UInt32,name="Elowen · articulated Wayfarer",vertices=v,normals=nrm,colors=col,triangles=d.triangles};
        // uv2.x carries the part id to the shader.
        var mapped=new Vector2[n];for(int i=0;i<n;i++)mapped[i]=new Vector2(d.parts!=null?d.parts[i]:2,0);mesh.uv2=mapped;
        // Tangents need UVs, so they are recalculated only when UVs exist.
        if(d.uvs!=null){ var uv=new Vector2[n]; for(int i=0;i<n;i++)uv[i]=new Vector2(d.uvs[i*2],d.uvs[i*2+1]); mesh.uv=uv; mesh.RecalculateTangents(); }
        // materialIds is read at each triangle's first corner to choose its submesh. For a keeper,
        // triangles with staff materials are dropped.
        if(d.materials!=null){ mesh.subMeshCount=d.materials.Length; for(int m=0;m<d.materials.Length;m++){ var tri=new System.Collections.Generic.List<int>(); for(int t=0;t<d.triangles.Length;t+=3) if(d.materialIds[t]==m){if(keeper&&IsStaff(d.materials[m].name))continue;tri.Add(d.triangles[t]);tri.Add(d.triangles[t+1]);tri.Add(d.triangles[t+2]);} mesh.SetTriangles(tri,m);} }
        mesh.boneWeights=weights; mesh.RecalculateBounds();
        var go=new GameObject("Elowen · animated Wayfarer"); go.transform.SetParent(parent,false);
        // The motion seed is region*19+chamber; for example, region 2 and chamber 3 give 41.
        var motion=go.AddComponent<WayfarerMotion>(); motion.Initialize(keeper,region*19+chamber);
        // Each bind pose maps from the character root into one bone's space, using the bones that
        // Initialize has just created.
        var binds=new Matrix4x4[motion.bones.Length]; for(int i=0;i<binds.Length;i++)binds[i]=motion.bones[i].worldToLocalMatrix*go.transform.localToWorldMatrix;
        mesh.bindposes=binds;
        // A fixed box centred at height 1, reaching from −1 to 3 on Y, is used instead of bounds
        // that follow the pose.
        var r=go.AddComponent<SkinnedMeshRenderer>(); r.sharedMesh=mesh; r.quality=SkinQuality.Bone4;r.bones=motion.bones;r.rootBone=motion.bones[0];r.localBounds=new Bounds(new Vector3(0,1,0),new Vector3(3,4,3));
        // Aether glass gets the AtelierSeedLight shader and no roughness, fabrics get
        // WayfarerFabric, and everything else gets RealismLit. hm.color must hold four values.
        if(d.materials==null)r.sharedMaterial=new Material(Resources.Load<Shader>("Wayfarer")); else { var mats=new Material[d.materials.Length]; for(int m=0;m<mats.Length;m++){ var hm=d.materials[m]; bool atelierGem=hm.name=="Aether glass"; var mat=new Material(Resources.Load<Shader>(atelierGem?"AtelierSeedLight":(IsFabric(hm.name)?"WayfarerFabric":"RealismLit"))); mat.color=new Color(hm.color[0],hm.color[1],hm.color[2],hm.color[3]); if(!string.IsNullOrEmpty(hm.diffuse))mat.SetTexture("_MainTex",Resources.Load<Texture2D>(hm.diffuse)); if(!string.IsNullOrEmpty(hm.normal))mat.SetTexture("_BumpMap",Resources.Load<Texture2D>(hm.normal));if(!atelierGem)mat.SetFloat("_Rough",hm.rough);
                // Cutout materials clip at .27 for hair and .35 otherwise; materials without
                // cutout get 0.
                if(!atelierGem&&!IsFabric(hm.name)){mat.SetFloat("_Metal",hm.metal);mat.SetFloat("_Cutoff",hm.cutout?(hm.name.Contains("hair")?.27f:.35f):0);}
                if(hm.name.Contains("leather trousers")){mat.SetTextureScale("_MainTex",Vector2.one*3);mat.color=Realm.Hex("574D44");}
                if(hm.name.Contains("tunic"))mat.color=Color.Lerp(Realm.Hex("76918A"),cloak,.56f);
                if(hm.name=="Woven travel mantle"){mat.color=Color.Lerp(Realm.Hex("477B73"),cloak,.27f);mat.SetFloat("_Mantle",keeper?0:1);}
                if(atelierGem)mat.color=Realm.Hex("8CF8D6"); if(hm.name=="Boot textured")mat.color=Realm.Hex("956B4C");
                // These colour rules run last, so they override the earlier tunic and mantle
                // tints. Non-keepers instead pass each material to RealmWardrobe.
                if(keeper){ if(hm.name=="Anatomical skin")mat.color=Realm.Hex(KeeperSkin[region]); if(hm.name.StartsWith("Hazel iris"))mat.color=Realm.Hex(KeeperEyes[region]); if(hm.name.Contains("tunic")||hm.name=="Woven travel mantle")mat.color=Color.Lerp(cloak,InkAtmosphere.Accent(region),.46f)*.88f; }else{RealmWardrobe.DressMaterial(mat,hm.name,region,chamber);}
            mats[m]=mat;} r.sharedMaterials=mats;}
        if(!keeper)RealmWardrobe.Dress(motion,region,chamber);
        return go.transform; }
        /// <summary>
        /// Both helpers match material names exactly or by substring; staff means Aether glass or a
        /// name that begins with Wayfarer staff.
        /// </summary>
        static bool IsStaff(string name){return name=="Aether glass"||name.StartsWith("Wayfarer staff");}
        static bool IsFabric(string name){return name.Contains("tunic")||name.Contains("trousers")||name=="Woven travel mantle"||name=="Wool neck binding";} }
}
