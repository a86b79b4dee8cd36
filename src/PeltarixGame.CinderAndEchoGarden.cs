/*
 * Builds the set dressing for a range of cinder realms and for one echo garden by placing named
 * props, paving, glows and lanterns at four-component positions. Three dispatchers choose a layout
 * from realm.index and then always add the lava basin and the cliffs, so an index that matches no
 * case still gets both. Most layouts place one group of props twice, once for each of two values
 * of the position's fourth component, and then add single props at realm.exit and farther out.
 * Lava and water materials are built once per key and cached in the shared sceneMaterials
 * dictionary.
 */
using UnityEngine;
namespace Peltarix{
public partial class PeltarixGame:MonoBehaviour{bool ArrivalViewClear(Vector4 prop,float radius,float yaw){if(Mathf.Abs(prop.w-realm.start.w)>1.45f)return true;Vector3 baseAxis=Quaternion.Euler(0,yaw,0)*Vector3.forward,offset=(Vector3)(prop-realm.start);offset.y=0;float axial=Mathf.Clamp(Vector3.Dot(offset,baseAxis),-7.1f,1.05f);return (offset-baseAxis*axial).sqrMagnitude>(radius+.8f)*(radius+.8f);}
/// <summary>
/// Rejects a spot when Blocked reports it, or when it lies too near the start, the exit or any
/// step. Each margin is clearance plus a fixed pad. Vector4.Distance also counts the fourth
/// component. Example: with clearance 1, a point 1.8 from realm.start fails, because 1.8 &lt; 2.
/// </summary>
bool CourtSpot(Vector4 p,float clearance){if(Blocked(p)||Vector4.Distance(realm.start,p)<clearance+1f||Vector4.Distance(realm.exit,p)<clearance+1.25f)return false;foreach(var s in realm.steps)if(Vector4.Distance(s.position,p)<clearance+.9f)return false;return true;}
/// <summary>
/// Handles realm indices 89 to 92. The lake and cliffs are added after the switch, so they are
/// built whatever the index.
/// </summary>
void BuildCinderCrossings(){switch(realm.index){case 89:MagmaCauseway();break;case 90:CinderReliquary();break;case 91:AnvilChoir();break;case 92:FurnaceStair();break;}BuildCinderLake();PlaceAtelierCliffs();}
/// <summary>
/// The loop puts the same procession, paving and glow at w 0 and at w 4. The causeway, the far
/// paving and the offering are then placed only at w 4.
/// </summary>
void MagmaCauseway(){foreach(int w in new[]{0,4}){PlaceScan("AtelierCinderProcession",new Vector4(0,0,-1.83f,w),1.08f,0,1.44f);LayPaving("RainFlagstones",new Vector4(0,.008f,-5.85f,w),2.85f,7.7f,0,1.5f);AddAtelierGlow(new Vector4(-1.61f,1.23f,-5.42f,w),"FFAA6C",1.35f,4.61f);}PlaceScan("AtelierCinderCauseway",new Vector4(0,.012f,.28f,4),1,0,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.16f,0,1.54f);LayPaving("RainFlagstones",new Vector4(0,.008f,5.69f,4),2.85f,6.04f,0,1.5f);PlaceScan("AtelierCinderOffering",new Vector4(6.15f,0,5.93f,4),1.04f,0,1.43f);}
/// <summary>
/// Here the group repeats at w 0 and w -3, and the reliquary beyond the exit and the paths sit on
/// the w -3 side.
/// </summary>
void CinderReliquary(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderReliquary",new Vector4(-2.47f,0,-4.02f,w),1.23f,157,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.64f,w),1.04f,0,1.43f);AddAtelierGlow(new Vector4(-2.52f,1.72f,-4.14f,w),"F6BDAB",1.23f,4.72f);}PlaceScan("AtelierCinderReliquary",new Vector4(-.88f,0,6.77f,-3),1.17f,177,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.15f,0,1.54f);SolsticePaths(-3,5.45f,4.36f,7.68f,"AbbeyPaving");}
/// <summary>
/// Each pass of the loop places the choir, foundry and procession at the same x and z for both w
/// values. Only the fourth component changes between the two copies.
/// </summary>
void AnvilChoir(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderAnvilChoir",new Vector4(-2.4f,0,-4.11f,w),1.2f,148,1.44f);PlaceScan("AtelierCinderFoundry",new Vector4(1.11f,0,-1.44f,w),1.03f,25,1.43f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.72f,w),1.04f,0,1.43f);AddAtelierGlow(new Vector4(-2.44f,1.45f,-4.29f,w),"FFA276",1.26f,4.53f);}PlaceScan("AtelierCinderAnvilChoir",new Vector4(7.89f,0,5.56f,3),1.05f,152,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.15f,0,1.54f);SolsticePaths(3,5.49f,4.45f,7.7f,"RainFlagstones");}
/// <summary>
/// The far paving, offering and glow are raised to about y 1.28, level with the top of the furnace
/// stair placed at z 3.35.
/// </summary>
void FurnaceStair(){foreach(int w in new[]{0,3}){LayPaving("RainFlagstones",new Vector4(0,.008f,-4.39f,w),2.94f,8.65f,0,1.5f);PlaceScan("AtelierCinderProcession",new Vector4(0,0,-1.38f,w),1.06f,0,1.44f);}PlaceScan("AtelierCinderFurnaceStair",new Vector4(0,0,3.35f,3),1,180,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.14f,0,1.54f);LayPaving("RainFlagstones",new Vector4(0,1.286f,7.81f,3),2.94f,3.62f,0,1.5f);PlaceScan("AtelierCinderOffering",new Vector4(5.59f,1.278f,7.8f,3),1.04f,13,1.43f);AddAtelierGlow(new Vector4(5.62f,2.98f,7.76f,3),"FF9A59",1.51f,5.25f);}
/// <summary>
/// Handles realm indices 85 to 88, with the same lake and cliff follow-up as the other dispatchers.
/// </summary>
void BuildCinderEntry(){switch(realm.index){case 85:AshenProcession();break;case 86:ObsidianLens();break;case 87:BronzeFoundry();break;case 88:EmberOffering();break;}BuildCinderLake();PlaceAtelierCliffs();}
void AshenProcession(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderProcession",new Vector4(0,0,-1.44f,w),1.15f,0,1.44f);PlaceScan("AtelierCinderOffering",new Vector4(4.32f,0,-1.87f,w),1.12f,0,1.43f);LayPaving("RainFlagstones",new Vector4(0,.008f,-5.59f,w),3.1f,8.35f,0,1.5f);AddAtelierGlow(new Vector4(4.33f,1.68f,-1.84f,w),"FFA45E",1.53f,4.57f);}PlaceScan("AtelierCinderProcession",realm.exit,1.19f,0,1.54f);PlaceScan("AtelierCinderLens",new Vector4(-5.62f,0,5.55f,3),1.15f,151,1.43f);LayPaving("RainFlagstones",new Vector4(0,.008f,4.54f,3),3.1f,9.4f,0,1.5f);}
/// <summary>
/// The lens yaw depends on w: 158 at w 0 and 145 at w -3. The two copies therefore do not face
/// quite the same way.
/// </summary>
void ObsidianLens(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderLens",new Vector4(-2.59f,0,-4.09f,w),1.25f,w==0?158:145,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.56f,w),1.05f,0,1.43f);AddAtelierGlow(new Vector4(-2.62f,2.91f,-4.29f,w),"E5A6CD",1.15f,4.3f);}PlaceScan("AtelierCinderLens",new Vector4(-.91f,0,6.56f,-3),1.17f,167,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.13f,0,1.54f);SolsticePaths(-3,5.4f,4.33f,7.7f,"RainFlagstones");}
/// <summary>
/// The foundry's yaw flips sign between the two copies, 18 at w 0 and -14 at w 3.
/// </summary>
void BronzeFoundry(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderFoundry",new Vector4(-.47f,0,-2.52f,w),1.18f,w==0?18:-14,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.57f,w),1.05f,0,1.43f);AddAtelierGlow(new Vector4(-.46f,1.19f,-2.55f,w),"FF9A53",1.62f,5.23f);}PlaceScan("AtelierCinderFoundry",new Vector4(7.46f,0,-2.87f,3),.99f,29,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.14f,0,1.54f);SolsticePaths(3,5.48f,4.49f,7.69f,"AbbeyPaving");}
void EmberOffering(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderOffering",new Vector4(-2.03f,0,-3.95f,w),1.17f,0,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.78f,w),1.03f,0,1.43f);AddAtelierGlow(new Vector4(-2.03f,1.77f,-3.98f,w),"FFAC65",1.75f,5.45f);}PlaceScan("AtelierCinderOffering",new Vector4(8.29f,0,2.88f,-3),.95f,0,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.15f,0,1.54f);SolsticePaths(-3,5.44f,4.46f,7.67f,"RainFlagstones");}
/// <summary>
/// Builds a flat 260 by 260 quad centred on root and lowered 2.74 units. Its two triangles share
/// the diagonal from vertex 0 to vertex 2. Shadow casting is turned off. The material is the basin
/// variant of CinderLava, not the crucible one.
/// </summary>
void BuildCinderLake(){var basin=new GameObject("Molten basin");basin.transform.SetParent(root,false);basin.transform.localPosition=new Vector3(0,-2.74f,0);var mesh=new Mesh{name="Basalt and flowing seams",vertices=new[]{new Vector3(-130,0,-130),new Vector3(-130,0,130),new Vector3(130,0,130),new Vector3(130,0,-130)},triangles=new[]{0,1,2,0,2,3}};mesh.RecalculateNormals();basin.AddComponent<MeshFilter>().sharedMesh=mesh;basin.AddComponent<OwnedMesh>();var lava=basin.AddComponent<MeshRenderer>();lava.shadowCastingMode=UnityEngine.Rendering.ShadowCastingMode.Off;lava.sharedMaterial=CinderLava(false);}
/// <summary>
/// The cache key combines the realm index and the variant, for example "cinder_lava/86/basin". So
/// each realm and variant shares one material. Crust and heat colours change only for indices 86
/// and 88, and they are converted to linear before being set. The crucible variant gets a larger
/// _Flow vector.
/// </summary>
Material CinderLava(bool crucible){string key="cinder_lava/"+realm.index+(crucible?"/crucible":"/basin");if(sceneMaterials.TryGetValue(key,out var m))return m;m=new Material(Resources.Load<Shader>("CinderLava"));m.SetColor("_Crust",Realm.Hex(realm.index==86?"3B2942":"433039").linear);m.SetColor("_Heat",Realm.Hex(realm.index==88?"FFB268":realm.index==86?"DE7D6C":"FF8E48").linear);m.SetVector("_Flow",crucible?new Vector4(.57f,2.45f,.3f,0):new Vector4(.36f,.37f,.108f,0));sceneMaterials[key]=m;return m;}
/// <summary>
/// Picks a texture path, tint, roughness and metalness from the part of name after its first seven
/// characters. A name shorter than seven characters makes Substring throw. An unrecognised suffix
/// falls through to the orange default with no texture. Example: a suffix of "bronze" yields
/// rock_face textures, tint B57950, roughness .54 and metalness .42.
/// </summary>
Material CinderMaterial(string name,string key,Material m){var style=name.Substring(7)switch{"basalt"=>("SeasonMaterials/marble_cliff_01","68606E",.85f,0f),"ash"=>("Materials/rock_face","877674",.91f,0f),"bronze"=>("Materials/rock_face","B57950",.54f,.42f),"gold"=>(null,"D5A367",.4f,.53f),"obsidian"=>(null,"3C334F",.32f,.43f),_=>(null,"FA9A50",.6f,0f)};
// Textures load only when the style has a path, and the diffuse and normal maps are read from that
// path plus "_diff" and "_normal". The material passed in is changed in place and written to
// sceneMaterials under key, replacing any earlier entry with that key.
if(style.Item1!=null){m.SetTexture("_MainTex",Resources.Load<Texture2D>(style.Item1+"_diff"));m.SetTexture("_BumpMap",Resources.Load<Texture2D>(style.Item1+"_normal"));}m.color=Realm.Hex(style.Item2);m.SetFloat("_Rough",style.Item3);m.SetFloat("_Metal",style.Item4);sceneMaterials[key]=m;return m;}
/// <summary>
/// Handles realm indices 93 to 101.
/// </summary>
void BuildCinderLandmarks(){switch(realm.index){case 93:BlackSunTemple();break;case 94:MoltenMeridian();break;case 95:IronOrchard();break;case 96:SmeltersLabyrinth();break;case 97:GoldenFault();break;case 98:PairedCrucibles();break;case 99:DragonsVent();break;case 100:LastCoal();break;case 101:DominionRekindled();break;}BuildCinderLake();PlaceAtelierCliffs();}
void BlackSunTemple(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderBlackSun",new Vector4(0,0,-.53f,w),1.08f,180,1.44f);PlaceScan("AtelierCinderOffering",new Vector4(5.02f,0,-1.71f,w),1.03f,21,1.43f);AddAtelierGlow(new Vector4(0,3.67f,-1.03f,w),"FFD08A",1.38f,5.24f);LayPaving("RainFlagstones",new Vector4(0,.008f,-5.61f,w),3.05f,8.45f,0,1.5f);}PlaceScan("AtelierCinderProcession",realm.exit,1.17f,0,1.54f);LayPaving("RainFlagstones",new Vector4(0,.008f,4.39f,3),3.05f,9.99f,0,1.5f);PlaceScan("AtelierCinderLens",new Vector4(-6.09f,0,6.41f,3),1.02f,176,1.43f);}
void MoltenMeridian(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderMoltenMeridian",new Vector4(-1.95f,0,-3.84f,w),1.16f,157,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.59f,w),1.06f,0,1.43f);AddAtelierGlow(new Vector4(-1.95f,2.43f,-4.3f,w),"F7BE8F",1.25f,4.82f);}PlaceScan("AtelierCinderMoltenMeridian",new Vector4(8.29f,0,2.8f,-3),.92f,151,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.12f,0,1.54f);SolsticePaths(-3,5.43f,4.49f,7.66f,"AtelierDawnPaving");}
/// <summary>
/// Five extra trees per side: even i sit to the right of the aisle at x = 1.16 + 0.56i, and odd i
/// sit far left at x -8.32. Each also steps forward 1.86 in z and grows 0.058 in scale. Example: i
/// = 4 gives x 3.4, z 6.1, scale 1.132 and yaw 204.
/// </summary>
void IronOrchard(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderIronTree",new Vector4(-2.64f,0,-4.07f,w),1.28f,31,1.44f);for(int i=0;i<5;i++){float x=i%2==0?1.16f+i*.56f:-8.32f;PlaceScan("AtelierCinderIronTree",new Vector4(x,0,-1.34f+i*1.86f,w),.9f+i*.058f,51*i,1.43f);}PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.42f,w),1.02f,0,1.43f);}PlaceScan("AtelierCinderBlackSun",realm.exit,1.08f,180,1.54f);SolsticePaths(3,5.47f,4.51f,7.69f,"RainFlagstones");}
/// <summary>
/// The second labyrinth piece turns 90 degrees at w 0 but only 17 at w -3.
/// </summary>
void SmeltersLabyrinth(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderLabyrinth",new Vector4(AisleX,0,-2.18f,w),1.12f,0,1.44f);PlaceScan("AtelierCinderLabyrinth",new Vector4(.03f,0,-.91f,w),1,w==0?90:17,1.43f);AddAtelierGlow(new Vector4(-3.53f,2.27f,-.94f,w),"E6B8A8",1.02f,4.61f);}PlaceScan("AtelierCinderProcession",realm.exit,1.13f,0,1.54f);PlaceScan("AtelierCinderLens",new Vector4(8.12f,0,4.33f,-3),.99f,154,1.43f);SolsticePaths(-3,5.44f,4.49f,7.66f,"RainFlagstones");}
/// <summary>
/// The fault pieces have small negative y offsets, so they sit slightly below the ground plane. The
/// last two SolsticePaths values are equal here.
/// </summary>
void GoldenFault(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderGoldenFault",new Vector4(-1.66f,-.11f,-3.38f,w),1.35f,31,1.44f);PlaceScan("AtelierCinderGoldenFault",new Vector4(4.77f,-.2f,-.65f,w),1.16f,-28,1.43f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.68f,w),1.04f,0,1.43f);AddAtelierGlow(new Vector4(-1.65f,2.07f,-3.39f,w),"FFBC74",1.42f,5.15f);}PlaceScan("AtelierCinderBlackSun",realm.exit,1.1f,90,1.54f);PlaceScan("AtelierCinderGoldenFault",new Vector4(2.43f,-.15f,8.17f,3),1.04f,19,1.43f);SolsticePaths(3,5.55f,5.53f,5.53f,"AtelierDawnPaving");}
/// <summary>
/// The crucibles are yawed 159 at w 0 and 13 at w -3, so they face nearly opposite ways in the two
/// copies.
/// </summary>
void PairedCrucibles(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderTwinCrucibles",new Vector4(-1.95f,0,-3.85f,w),1.2f,w==0?159:13,1.44f);PlaceScan("AtelierCinderFoundry",new Vector4(4.14f,0,-.97f,w),1.06f,28,1.43f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.57f,w),1.03f,0,1.43f);AddAtelierGlow(new Vector4(-1.97f,1.73f,-3.8f,w),"FF9C57",1.39f,4.82f);}PlaceScan("AtelierCinderProcession",realm.exit,1.12f,0,1.54f);SolsticePaths(-3,5.46f,4.51f,7.69f,"AbbeyPaving");}
void DragonsVent(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderDragonVent",new Vector4(-1.88f,0,-3.51f,w),1.22f,168,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.57f,w),1.06f,0,1.43f);AddAtelierGlow(new Vector4(-1.87f,1.44f,-3.56f,w),"FFA15D",1.56f,5.45f);}PlaceScan("AtelierCinderDragonVent",new Vector4(-.47f,0,7.74f,3),1.06f,142,1.43f);PlaceScan("AtelierCinderBlackSun",realm.exit,1.09f,180,1.54f);SolsticePaths(3,5.44f,4.35f,7.69f,"RainFlagstones");}
void LastCoal(){foreach(int w in new[]{0,-3}){PlaceScan("AtelierCinderLastCoal",new Vector4(-2.3f,0,-3.84f,w),1.24f,22,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.58f,w),1.04f,0,1.43f);AddAtelierGlow(new Vector4(-2.29f,2,-3.84f,w),"FFB16B",1.61f,5.53f);}PlaceScan("AtelierCinderLastCoal",new Vector4(8.11f,0,4.78f,-3),1.08f,-11,1.43f);PlaceScan("AtelierCinderProcession",realm.exit,1.13f,0,1.54f);SolsticePaths(-3,5.47f,4.47f,7.72f,"AbbeyPaving");}
/// <summary>
/// The exit marker is the black sun turned 90 degrees, and an iron tree is added past it on the w 3
/// side.
/// </summary>
void DominionRekindled(){foreach(int w in new[]{0,3}){PlaceScan("AtelierCinderDominion",new Vector4(.48f,0,-1.91f,w),1.2f,w==0?17:7,1.44f);PlaceScan("AtelierCinderProcession",new Vector4(AisleX,0,-.74f,w),1.08f,0,1.43f);AddAtelierGlow(new Vector4(.48f,2.19f,-1.91f,w),"FFBA7E",1.65f,6.21f);}PlaceScan("AtelierCinderBlackSun",realm.exit,1.12f,90,1.54f);PlaceScan("AtelierCinderIronTree",new Vector4(7.91f,0,8.28f,3),1.2f,-19,1.43f);SolsticePaths(3,5.57f,5.49f,5.49f,"AtelierDawnPaving");}
/// <summary>
/// Lays out a single garden in two halves. Lines that use w 0 place the near half, and lines that
/// use w 3 place the half that holds realm.exit. It does not branch on realm.index.
/// </summary>
void BuildEchoGarden(){
PlaceScan("CourtEchoCloister",new Vector4(.3f,0,-.55f,0),.99f,-9,1.8f);
PlaceScan("CourtVernal",new Vector4(-5.65f,0,-.84f,0),.86f,0,1.66f);
PlaceScan("CourtEchoFont",new Vector4(-2.6f,0,-5f,0),1.23f,12,1.55f);PlaceScan("CourtEchoFont",new Vector4(3.42f,0,3.76f,0),1,9,1.53f);
LayPaving("AbbeyPaving",new Vector4(-5.65f,0,-4.86f,0),3.27f,8.19f,0,1.7f);LayPaving("AbbeyPaving",new Vector4(-.6f,0,3.25f,0),2.65f,6.63f,90,1.55f);
PlaceScan("CourtBench",new Vector4(-2.77f,0,-2.75f,0),1.03f,15,1.55f);PlaceScan("CourtBench",new Vector4(-8.26f,0,3.2f,0),1.03f,90,1.45f);PlaceScan("CourtBench",new Vector4(2.1f,0,5.8f,0),1.02f,158,1.52f);
RealProp("gothic_statue",new Vector4(-3.54f,0,-1.33f,0),.74f,21,1.48f);PlaceScan("island_tree_02",new Vector4(3.65f,-.03f,-2.52f,0),1.22f,-66,2.3f);RealProp("jacaranda_tree",new Vector4(-8.32f,0,1.55f,0),.31f,23,2.12f);
// The bell is placed on the w 3 side, on the same x line, -5.65, as the vernal court at w 0.
PlaceScan("CourtEchoBell",new Vector4(-5.65f,0,-1.82f,3),1.03f,0,1.82f);
PlaceScan("CourtEchoCloister",new Vector4(.1f,0,5.56f,3),.96f,13,1.62f);PlaceScan("CourtVernal",realm.exit,1.05f,0,1.72f);
LayPaving("AbbeyPaving",new Vector4(-5.65f,0,-.45f,3),3.11f,8.34f,0,1.66f);LayPaving("AbbeyPaving",new Vector4(.75f,0,2.4f,3),2.62f,9.63f,90,1.64f);LayPaving("AbbeyPaving",new Vector4(4.1f,0,6.75f,3),2.91f,6.02f,0,1.65f);
PlaceScan("CourtBench",new Vector4(-1.9f,0,4.12f,3),1.04f,148,1.58f);PlaceScan("CourtEchoFont",new Vector4(6.96f,0,5.27f,3),.88f,8,1.54f);RealProp("jacaranda_tree",new Vector4(7.46f,0,.73f,3),.31f,88,2.15f);RealProp("gothic_statue",new Vector4(6.43f,0,7.64f,3),.66f,-16,1.62f);
// With side set to -1 and then 1, each herb and lantern is mirrored about x -5.65 or x 4.1. The
// yaw sign flips with side, so each pair faces symmetrically.
for(int side=-1;side<=1;side+=2){PlaceScan("CourtHerbs",new Vector4(-5.65f+side*1.63f,0,-4.12f,0),1.03f,side*14,1.52f);PlaceScan("CourtHerbs",new Vector4(-5.65f+side*2.02f,0,-1.66f,0),.95f,-side*13,1.52f);PlaceScan("CourtHerbs",new Vector4(-5.65f+side*1.78f,0,.55f,3),1.04f,side*14,1.55f);PlaceScan("CourtHerbs",new Vector4(-5.65f,0,.33f,3+side*1.97f),.91f,side*12,1.35f);PlaceScan("CourtHerbs",new Vector4(4.1f+side*1.83f,0,7.3f,3),.94f,-side*12,1.52f);
AddGardenLantern(new Vector4(-5.65f+side*1.28f,0,-5.68f,0),side*19,1.47f);AddGardenLantern(new Vector4(-5.65f+side*1.37f,0,-2.65f,3),side*12,1.46f);AddGardenLantern(new Vector4(4.1f+side*1.66f,0,8.46f,3),side*21,1.48f);}
// Thirteen small plants alternate between x -9.02 at w 0 for even i and x 8.77 at w 3 for odd i.
// They step 1.19 in z from -7.32 to 6.96, and i%3 chooses the model. Example: i = 4 gives x -9.02,
// z -2.56, grass_medium_01, scale 0.822 and yaw 256.
PlaceScan("coastal_cliff_04",new Vector4(-1.05f,-3.36f,-11.16f,0),.28f,0,1.72f);PlaceScan("coastal_cliff_04",new Vector4(-11.9f,-3.95f,2.85f,0),.39f,6,2.15f);PlaceScan("namaqualand_cliff_02",new Vector4(12.78f,-4.85f,2.12f,0),.54f,132,2.15f);PlaceScan("mountainside",new Vector4(-12.9f,-4.96f,5.54f,3),.59f,161,2.21f);PlaceScan("coastal_cliff_04",new Vector4(12.01f,-3.82f,1.25f,3),.34f,162,2.35f);for(int i=0;i<13;i++){float z=-7.32f+i*1.19f;float x=i%2==0?-9.02f:8.77f;RealProp(i%3==0?"shrub_01":i%3==1?"grass_medium_01":"flower_heliophila",new Vector4(x,.018f,z,i%2==0?0:3),.47f+i%5*.088f,i*64,1.38f);}}
/// <summary>
/// Creates the CourtWater material once and returns the cached instance on later calls. No
/// properties are set, so the shader's defaults apply.
/// </summary>
Material EchoWater(){if(sceneMaterials.TryGetValue("echo water",out var m))return m;m=new Material(Resources.Load<Shader>("CourtWater"));sceneMaterials["echo water"]=m;return m;}
}
}
