/*
 * Lays out the scenery for several realms and builds the materials they use. Each layout method
 * calls PlaceScan, RealProp, LayPaving, the lantern helpers and AddAtelierGlow with a Vector4 spot
 * whose fourth component is the level, and reads realm.exit and realm.mechanisms.
 * BuildVernalCrossing and BuildVernalFinale choose one layout by realm.index, and loops over side
 * -1 and 1 mirror props across AisleX. AtelierGlass and DawnGlass return a cached glass material
 * by name. AtelierMaterial and CrossingMaterial style a material they are given and store it in
 * sceneMaterials under the separate key.
 */
using System.Collections.Generic; using UnityEngine; using Rnd=UnityEngine.Random; using Object=UnityEngine.Object;
namespace Peltarix {
public partial class PeltarixGame:MonoBehaviour {
/// <summary>
/// Lower-level pieces sit at y near zero and level 0, and upper-terrace pieces mostly at y 1.44 or
/// 1.445 and level 3. The mosaic strip in the next call and the stair are exceptions placed on
/// level 3 at their own heights.
/// </summary>
void BuildSwanStair(){
PlaceScan("AtelierStair",new Vector4(AisleX,0,-.1f,3),1,180,1.36f);
LayPaving("AtelierMosaic",new Vector4(AisleX,.005f,-5.99f,0),3.18f,6.38f,0,1.45f);
LayPaving("AtelierMosaic",new Vector4(AisleX,.005f,-4.56f,3),2.65f,5.21f,0,1.45f);
LayPaving("AtelierMosaic",new Vector4(AisleX,1.445f,4.15f,3),2.96f,4.65f,0,1.41f);
LayPaving("AtelierMosaic",new Vector4(1.06f,1.445f,5.03f,3),2.9f,9.5f,90,1.45f);
LayPaving("AtelierMosaic",new Vector4(4.38f,1.445f,7.98f,3),2.79f,2.96f,0,1.45f);
PlaceScan("AtelierSwanGate",realm.exit,1.08f,0,1.56f);
PlaceScan("AtelierSwanGate",new Vector4(AisleX,1.44f,2.64f,3),1.03f,0,1.45f);
PlaceScan("AtelierSwanGate",new Vector4(.35f,0,-4.07f,0),1.03f,-26,1.41f);
PlaceScan("AtelierTerrace",new Vector4(-8.12f,1.44f,1.73f,3),.57f,0,1.4f);
PlaceScan("AtelierTerrace",new Vector4(-1.08f,1.44f,1.73f,3),1,0,1.43f);
PlaceScan("AtelierTerrace",new Vector4(4.23f,1.44f,1.73f,3),1,0,1.43f);
PlaceScan("AtelierTerrace",new Vector4(8.47f,1.44f,1.73f,3),.6f,0,1.43f);
PlaceScan("CourtEchoFont",new Vector4(-2.44f,1.44f,3.5f,3),1.22f,9,1.45f);
PlaceScan("AtelierRill",new Vector4(-.42f,1.44f,7.38f,3),1.38f,90,1.46f);
PlaceScan("AtelierRill",new Vector4(1.83f,0,-3.25f,0),1.07f,90,1.4f);
PlaceScan("island_tree_02",new Vector4(-8.41f,0,-4.08f,0),1.15f,-72,1.62f);
PlaceScan("island_tree_02",new Vector4(7.68f,1.44f,7.3f,3),1.24f,72,1.64f);
// side takes only -1 and 1, so each call places a mirrored pair, and yaws multiplied by side
// mirror too: herbs turn -20 and +20.
for(int side=-1;side<=1;side+=2){
PlaceScan("AtelierRill",new Vector4(AisleX+side*1.94f,0,-6.12f,0),1.08f,0,1.44f);
PlaceScan("CourtHerbs",new Vector4(AisleX+side*2.1f,0,-3.04f,3),.96f,side*20,1.41f);
AddGardenLantern(new Vector4(AisleX+side*1.68f,0,-4.29f,0),side*17,1.41f);
AddGardenLantern(new Vector4(AisleX+side*1.75f,1.44f,4.31f,3),side*20,1.42f);}
PlaceAtelierCliffs();
}
/// <summary>
/// The first cliff is fixed to level 0, while the other two take realm.exit.w, so they follow
/// whichever level the exit is on. BuildSwanStair and PetalCompass both end by calling this.
/// </summary>
void PlaceAtelierCliffs(){float d=realm.exit.w;
PlaceScan("coastal_cliff_04",new Vector4(-11.48f,-5.36f,-2.65f,0),.55f,73,1.63f);
PlaceScan("namaqualand_cliff_02",new Vector4(11.82f,-5.08f,5.45f,d),.58f,133,1.68f);
PlaceScan("mountainside",new Vector4(-11.54f,-6.13f,7.32f,d),.6f,48,1.73f);}
/// <summary>
/// The light is parented to root with worldPositionStays false, but its position is not set here.
/// The point at is kept only in the Prop added to detailedProps, with scale 1, yaw 0 and radius
/// 1.43.
/// </summary>
void AddAtelierGlow(Vector4 at,string color,float strength,float range){var lightObject=new GameObject("Atmosphere light");lightObject.AddComponent<Light>().transform.SetParent(root,false);var light=lightObject.GetComponent<Light>();light.type=LightType.Point;light.range=range;light.intensity=strength;light.color=Realm.Hex(color);detailedProps.Add(new Prop{t=lightObject.transform,p=at,scale=1,yaw=0,radius=1.43f});}
/// <summary>
/// The cache is keyed by name. "atelier_prism" gives B8DDFF at density .63, "atelier_violet" gives
/// AA83D5 at .29, and any other name gives 77BFCA at .17.
/// </summary>
Material AtelierGlass(string name){Material m;if(sceneMaterials.TryGetValue(name,out m))return m;m=new Material(Resources.Load<Shader>("AtelierGlass"));bool prism=name=="atelier_prism";m.color=Realm.Hex(prism?"B8DDFF":name=="atelier_violet"?"AA83D5":"77BFCA");m.SetFloat("_Density",prism?.63f:name=="atelier_violet"?.29f:.17f);sceneMaterials[name]=m;return m;}
/// <summary>
/// For "atelier_glow" the passed material is destroyed and replaced by one using the
/// AtelierSeedLight shader, with no colour or surface values set. Every other name starts from grey
/// 737985, roughness .69 and metal 0, and the switch below overrides those values.
/// </summary>
Material AtelierMaterial(string name,string key,Material material){if(name=="atelier_glow"){Object.Destroy(material);material=new Material(Resources.Load<Shader>("AtelierSeedLight"));}else{string path=null;string color="737985";float rough=.69f,metal=0;
switch(name){
case"atelier_stone":path="SeasonMaterials/marble_cliff_01";color="838099";break;
case"atelier_marble":path="SeasonMaterials/marble_01";color="C2C7C3";rough=.58f;break;
case"atelier_iron":color="465365";rough=.44f;metal=.39f;break;
case"atelier_brass":color="BE9462";rough=.37f;metal=.42f;break;
case"atelier_verdigris":color="62958A";rough=.54f;metal=.3f;break;
case"atelier_moss":path="Materials/forest_floor";color="78924F";rough=.86f;break;
case"atelier_basalt":path="Materials/mossy_stone_wall";color="829284";rough=.81f;break;
case"atelier_ivory_petal":color="E3CEC8";rough=.76f;break;
case"atelier_pink_petal":color="CA8FA5";rough=.78f;break;
case"atelier_lily_leaf":color="65874E";rough=.54f;break;
case"atelier_sandstone":path="SeasonMaterials/white_sandstone_bricks";color="D8B489";break;
case"atelier_amber":color="AB6E43";rough=.46f;metal=.32f;break;
case"atelier_briar_iron":color="394B49";rough=.53f;metal=.54f;break;}
// A name missing from the switch, such as "atelier_unknown", keeps the defaults. Without a path,
// no texture is assigned, so the material keeps any textures it already had.
material.color=Realm.Hex(color);material.SetFloat("_Rough",rough);material.SetFloat("_Metal",metal);
// The diffuse and normal maps come from the same base path plus "_diff" and "_normal". For
// example, marble_01 gives "SeasonMaterials/marble_01_diff".
if(path!=null){material.SetTexture("_MainTex",Resources.Load<Texture2D>(path+"_diff"));material.SetTexture("_BumpMap",Resources.Load<Texture2D>(path+"_normal"));}}
// This stores under key, not name, and no cached entry is looked up first, so a second call for
// the same key overwrites the first.
sceneMaterials[key]=material;return material;
}
/// <summary>
/// Only indices 11, 12 and 13 build anything. Any other index places nothing.
/// </summary>
void BuildVernalCrossing(){switch(realm.index){case 11:DawnConservatory();break;case 12:RootLibrary();break;case 13:BrokenTrellis();break;}}
void DawnConservatory(){
// The house appears twice, on level 0 and level -3, and both copies get foldedWidth .62.
PlaceScan("AtelierDawnHouse",new Vector4(AisleX,0,.03f,0),1,0,1.4f).foldedWidth=.62f;
PlaceScan("AtelierDawnHouse",new Vector4(AisleX,0,.06f,-3),1.03f,0,1.44f).foldedWidth=.62f;
// The seal is placed only while the first mechanism is solid. If PlaceScan returns null, nothing
// is linked to the mechanism.
if(realm.mechanisms[0].solid){var prop=PlaceScan("AtelierDawnSeal",new Vector4(AisleX,0,-1.88f,0),1,0,1.16f);if(prop!=null)prop.mechanism=realm.mechanisms[0];}
PlaceScan("AtelierDawnGate",realm.exit,1.04f,0,1.53f);PlaceScan("AtelierDawnGate",new Vector4(4.1f,0,4.45f,0),.98f,17,1.41f);
PlaceScan("AtelierLilyBasin",new Vector4(.15f,0,-1.62f,0),1.18f,16,1.4f);PlaceScan("AtelierRill",new Vector4(.55f,0,8.16f,-3),1.02f,90,1.39f);
PlaceScan("CourtBench",new Vector4(-8.87f,0,3.9f,-3),1.1f,90,1.48f);PlaceScan("island_tree_02",new Vector4(7.75f,0,3.13f,0),1.36f,124,1.66f);
RealProp("jacaranda_tree",new Vector4(7.52f,0,7.82f,-3),.39f,-7,1.59f,Vector3.zero);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,.007f,-4.51f,0),3.04f,9.42f,0,1.5f);LayPaving("AtelierDawnPaving",new Vector4(AisleX,.007f,-.72f,-3),3.05f,12.05f,0,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(-.62f,.007f,5.3f,-3),2.48f,6.1f,90,1.5f);LayPaving("AtelierDawnPaving",new Vector4(3.82f,.007f,7.2f,-3),2.78f,4.42f,0,1.5f);
// Columns stand at AisleX ± 1.79. The six z steps run from -5.75 to 1.85 in steps of 1.52.
for(int side=-1;side<=1;side+=2){float x=AisleX+side*1.79f;
// Scale cycles .91, 1.01, 1.11 with i%3. Yaw is side*(i+1)*19, so on the left side i=2 gives -57.
for(int i=0;i<6;i++){float z=-5.75f+i*1.52f;PlaceScan("AtelierDawnPlanter",new Vector4(x,0,z,0),.91f+i%3*.1f,side*(i+1)*19,1.37f);
// The level -3 twin is shifted .15 along z and scales 1.02 or 1.13 by i%2. Its yaw side*i*23 is 0
// for i=0.
PlaceScan("AtelierDawnPlanter",new Vector4(x,0,z+.15f,-3),1.02f+i%2*.11f,side*i*23,1.41f);}
// 3.8 ± 2.05 puts the two extra level -3 planters at x 1.75 and 5.85.
AddGardenLantern(new Vector4(AisleX+side*1.44f,0,-6.43f,0),side*15,1.4f);PlaceScan("AtelierDawnPlanter",new Vector4(3.8f+side*2.05f,0,7.05f,-3),1.24f,side*24,1.45f);}
// Seven rows from z -4.75 to 5.57 in steps of 1.72. Flowers line level 0 at x -8.87 and grass
// lines level -3 at x 8.17.
for(int i=0;i<7;i++){float z=-4.75f+i*1.72f;
RealProp("flower_heliophila",new Vector4(-8.87f,0,z,0),.69f+i%3*.13f,37*i,1.41f,Vector3.zero);
RealProp("grass_medium_01",new Vector4(8.17f,0,z,-3),.72f,91*i,1.43f,Vector3.zero);}
AddAtelierGlow(new Vector4(-6.49f,2.38f,-.13f,-3),"FFCA96",1.35f,5.1f);AddAtelierGlow(new Vector4(-4.47f,2.12f,2.14f,-3),"FFD0AA",1.27f,4.8f);
PlaceScan("coastal_cliff_04",new Vector4(-11.53f,-5.28f,-3.2f,0),.52f,72,1.51f);
PlaceScan("mountainside",new Vector4(11.7f,-6.12f,4.7f,-3),.58f,135,1.67f);}
void RootLibrary(){
PlaceScan("AtelierRootVault",new Vector4(AisleX,0,0,3),1.03f,0,1.44f);PlaceScan("AtelierRootVault",new Vector4(AisleX,0,-1.2f,0),.98f,0,1.41f);
// Arches stand at z -2.6, 0 and 2.6 on level 3. The i<2 test leaves out the 2.6 arch on level 0.
for(int i=0;i<3;i++){float z=-2.6f+i*2.6f;PlaceScan("AtelierRootArch",new Vector4(AisleX,0,z,3),1.04f,0,1.48f);
if(i<2)PlaceScan("AtelierRootArch",new Vector4(AisleX,0,z,0),1.05f,0,1.44f);}
for(int side=-1;side<=1;side+=2){float x=AisleX+side*2.72f;
// The two sides are not mirrored in z. The right side (side 1) uses -4.2, -1.12 and 1.96, and the
// left uses -3.7, -0.48 and 2.74. Yaw -side*90 gives +90 on the left and -90 on the right.
for(int i=0;i<3;i++){float z=(side>0?-4.2f:-3.7f)+i*(side>0?3.08f:3.22f);PlaceScan("AtelierRootShelf",new Vector4(x,0,z,3),1.02f,-side*90,1.43f);
if(i<2)PlaceScan("AtelierRootShelf",new Vector4(x,0,z,0),.94f,-side*90,1.43f);}
AddGardenLantern(new Vector4(AisleX+side*1.53f,0,-5.73f,0),side*12,1.42f);AddGardenLantern(new Vector4(AisleX+side*1.74f,0,.68f,3),side*16,1.42f);}
PlaceScan("AtelierRootDesk",new Vector4(-2.85f,0,-5.69f,0),1,28,1.45f);PlaceScan("AtelierRootDesk",new Vector4(-6.62f,0,6.21f,3),1,202,1.43f);
PlaceScan("AtelierRootShelf",new Vector4(-.26f,0,6.21f,3),1,188,1.44f);PlaceScan("AtelierRootShelf",new Vector4(3.1f,0,6.53f,3),1,194,1.44f);
PlaceScan("AtelierRootArch",realm.exit,1.06f,90,1.52f);PlaceScan("CourtEchoFont",new Vector4(.79f,0,-3.4f,0),1.12f,11,1.42f);
PlaceScan("CourtBench",new Vector4(.81f,0,2.37f,3),1.02f,19,1.43f);RealProp("jacaranda_tree",new Vector4(-8.91f,0,5.12f,3),.39f,118,1.62f,Vector3.zero);
RealProp("pine_tree_01",new Vector4(7.81f,0,7.27f,3),.75f,-48,1.63f,Vector3.zero);PlaceScan("island_tree_02",new Vector4(-8.83f,0,-1.16f,0),1.07f,-61,1.58f);
RealProp("gothic_statue",new Vector4(5.36f,0,1.26f,0),.79f,46,1.43f,Vector3.zero);LayPaving("RainFlagstones",new Vector4(AisleX,.009f,-5.12f,0),3.22f,7.6f,0,1.5f);
LayPaving("RainFlagstones",new Vector4(AisleX,.009f,-1.65f,3),3.23f,9.25f,0,1.5f);LayPaving("RainFlagstones",new Vector4(AisleX,.009f,4.21f,3),3.23f,2.4f,0,1.5f);
LayPaving("RainFlagstones",new Vector4(1.4f,.009f,4.25f,3),2.46f,9.97f,90,1.5f);
// Ten props along z 8.54, from x -8.85 to 6.27. i = 0, 3, 6 and 9 are shrubs and the rest are
// grass, and scale cycles .75 to 1.02 with i%4.
for(int i=0;i<10;i++){RealProp(i%3==0?"shrub_01":"grass_medium_01",new Vector4(-8.85f+i*1.68f,0,8.54f,3),.75f+i%4*.09f,i*63,1.39f,Vector3.zero);}
AddAtelierGlow(new Vector4(-6.48f,1.67f,-3.5f,3),"F5BE76",1.5f,4.8f);AddAtelierGlow(new Vector4(-4.49f,2.07f,1.4f,3),"98C4AA",1.5f,4.4f);AddAtelierGlow(new Vector4(-.52f,1.96f,5.94f,3),"FFD495",1.35f,4.22f);
PlaceScan("mountainside",new Vector4(-11.81f,-5.34f,4.1f,3),.62f,58,1.59f);PlaceScan("coastal_cliff_04",new Vector4(11.71f,-5.42f,6,3),.5f,127,1.6f);
}
void BrokenTrellis(){
PlaceScan("AtelierTrellisBroken",new Vector4(AisleX,0,-2.72f,0),1.06f,0,1.47f);PlaceScan("AtelierTrellisBroken",new Vector4(AisleX,0,-6.65f,0),1,0,1.42f);
// The first standing trellis shares the broken one's x and z -2.72, but sits on level 4 instead of
// level 0.
PlaceScan("AtelierTrellisStanding",new Vector4(AisleX,0,-2.72f,4),1.06f,0,1.44f);PlaceScan("AtelierTrellisStanding",new Vector4(AisleX,0,2.89f,4),1.06f,0,1.42f);
PlaceScan("AtelierTrellisBridge",new Vector4(AisleX,0,.11f,4),1,0,1.4f);PlaceScan("AtelierTrellisStanding",realm.exit,1.08f,0,1.51f);
PlaceScan("OrchardBaskets",new Vector4(-7.58f,0,-5.48f,0),1.1f,17,1.43f);PlaceScan("OrchardBaskets",new Vector4(-7.7f,0,-5.12f,4),1.02f,-18,1.42f);
PlaceScan("CourtEchoFont",new Vector4(-7.87f,0,4.04f,4),1.05f,14,1.41f);PlaceScan("RainParapet",new Vector4(1.31f,0,3.02f,4),1,0,1.48f);
PlaceScan("RainParapet",new Vector4(8.23f,0,5.95f,4),1,90,1.43f);PlaceScan("CourtBench",new Vector4(1.84f,0,7.46f,4),1.08f,-10,1.44f);
PlaceScan("island_tree_02",new Vector4(-8.63f,0,-3.74f,0),1.2f,125,1.64f);RealProp("pine_tree_01",new Vector4(7.12f,0,8.52f,4),.7f,-23,1.66f,Vector3.zero);
// The first two strips are the same rectangle laid once on level 0 and once on level 4.
LayPaving("AbbeyPaving",new Vector4(AisleX,.007f,-6.24f,0),2.88f,8.16f,0,1.5f);LayPaving("AbbeyPaving",new Vector4(AisleX,.007f,-6.24f,4),2.88f,8.16f,0,1.5f);
LayPaving("AbbeyPaving",new Vector4(AisleX,.007f,3.6f,4),2.83f,2.46f,0,1.5f);LayPaving("AbbeyPaving",new Vector4(.315f,.007f,5.12f,4),2.46f,8.18f,90,1.5f);
LayPaving("AbbeyPaving",new Vector4(5.82f,.007f,6.49f,4),2.83f,5.33f,0,1.5f);
// AddRainLantern takes no radius, unlike AddGardenLantern.
for(int side=-1;side<=1;side+=2){AddRainLantern(new Vector4(AisleX+side*1.81f,0,-6.03f,0),side*13);AddRainLantern(new Vector4(AisleX+side*1.67f,0,3.78f,4),side*17);
// Along x = AisleX ± 2.2, five props on level 0 run from z -7.93 to -3.37, and five on level 4
// from 3.2 to 7.72. i = 0 and 3 are flowers.
for(int i=0;i<5;i++){float x=AisleX+side*2.2f;RealProp(i%3==0?"flower_heliophila":"grass_medium_01",new Vector4(x,0,-7.93f+i*1.14f,0),.54f+i%3*.1f,i*59,1.38f,Vector3.zero);
RealProp(i%3==0?"flower_heliophila":"grass_medium_01",new Vector4(x,0,3.2f+i*1.13f,4),.59f+i%3*.12f,i*36,1.4f,Vector3.zero);}}
PlaceScan("coastal_cliff_04",new Vector4(-8.7f,-5.19f,-3.8f,0),.48f,-17,1.47f);PlaceScan("mountainside",new Vector4(-11.03f,-6.52f,1.65f,4),.63f,61,1.69f);
PlaceScan("namaqualand_cliff_02",new Vector4(9.93f,-5.51f,6.89f,4),.59f,-68,1.64f);
}
/// <summary>
/// Works the same way as AtelierGlass, cached by name: dawn glass E5A789 at .25, clear glass B5DBC9
/// at .13, any other name FFE3B7 at .15.
/// </summary>
Material DawnGlass(string name){
Material material;if(sceneMaterials.TryGetValue(name,out material))return material;material=new Material(Resources.Load<Shader>("AtelierGlass"));
material.color=Realm.Hex(name=="crossing_dawn_glass"?"E5A789":name=="crossing_clear_glass"?"B5DBC9":"FFE3B7");
material.SetFloat("_Density",name=="crossing_dawn_glass"?.25f:name=="crossing_clear_glass"?.13f:.15f);sceneMaterials[name]=material;return material;}
/// <summary>
/// The prefix is cut by its length without being checked. A name shorter than "crossing_" makes
/// Substring throw. For a name such as "crossing_oak", suffix is "oak". Each look is a tuple of texture
/// base path (or null), hex colour, roughness and metal. A suffix that is not listed gets the green
/// 789153 look with roughness .83 and no texture.
/// </summary>
Material CrossingMaterial(string name,string key,Material m){var suffix=name.Substring("crossing_".Length);var look=suffix=="travertine"?("SeasonMaterials/marble_01","DCCAB0",.59f,0f):suffix=="limestone"?("SeasonMaterials/white_sandstone_bricks","B7AD90",.76f,0f):suffix=="copper"?("Materials/rock_face","88604A",.48f,.46f):suffix=="brass"?(null,"CAA879",.37f,.53f):suffix=="oak"?("SeasonMaterials/coated_pine","765D43",.76f,0f):suffix=="root"?("SeasonMaterials/coated_pine","695547",.81f,0f):suffix=="slate"?("Materials/rock_face","637477",.81f,0f):suffix=="moss"?("Materials/forest_floor","565B38",.94f,0f):suffix=="book_red"?(null,"854D49",.77f,0f):suffix=="book_green"?(null,"51766A",.65f,0f):suffix=="paper"?(null,"DBBF90",.85f,0f):suffix=="rope"?(null,"C5B28E",.91f,0f):suffix=="porcelain"?("SeasonMaterials/marble_01","CBDEDC",.56f,0f):suffix=="jade"?(null,"5F9789",.46f,.18f):suffix=="petalcopper"?(null,"A86573",.42f,.49f):suffix=="inkstone"?("Materials/rock_face","4D5367",.78f,0f):suffix=="petal"?(null,"EEB098",.68f,0):(null,"789153",.83f,0);
// When the look has no texture path, the material's existing textures are left untouched. Only
// colour and surface values change.
if(look.Item1!=null){m.SetTexture("_MainTex",Resources.Load<Texture2D>(look.Item1+"_diff"));m.SetTexture("_BumpMap",Resources.Load<Texture2D>(look.Item1+"_normal"));}
// Like AtelierMaterial, the result is stored under key without checking for a cached entry.
m.color=Realm.Hex(look.Item2);m.SetFloat("_Rough",look.Item3);m.SetFloat("_Metal",look.Item4);sceneMaterials[key]=m;return m;}
void BuildVernalFinale(){
// Index 14 and 15 have their own layouts. Every other index, including ones below 14, builds
// AbbeyAwakes.
if(realm.index==14)PetalCompass();else if(realm.index==15)SleepingFountain();else AbbeyAwakes();
}
void PetalCompass(){
// The compass is placed at the same x and z on levels 0 and -3, turned 14 and -29.
PlaceScan("AtelierPetalCompass",new Vector4(-.67f,0,-1.65f,0),1.25f,14,1.44f);PlaceScan("AtelierPetalCompass",new Vector4(-.67f,0,-1.65f,-3),1.25f,-29,1.44f);
// Each level gets an inlay flagged floorInlay, unless PlaceScan returns null, and a dawn gate at z
// -3.35.
foreach(int level in new[]{0,-3}){var inlay=PlaceScan("AtelierPetalInlay",new Vector4(-.67f,.009f,-1.65f,level),1.04f,15,1.4f);if(inlay!=null)inlay.floorInlay=true;PlaceScan("AtelierDawnGate",new Vector4(AisleX,0,-3.35f,level),1,0,1.43f);}
PlaceScan("AtelierDawnGate",realm.exit,1.08f,90,1.52f);PlaceScan("AtelierLilyBasin",new Vector4(6.64f,0,-2.47f,-3),1.18f,14,1.4f);
PlaceScan("AtelierLilyBasin",new Vector4(4.86f,0,3.64f,0),1.03f,24,1.42f);PlaceScan("island_tree_02",new Vector4(-8.64f,0,1.46f,0),1.2f,48,1.55f);
RealProp("jacaranda_tree",new Vector4(7.84f,0,7.55f,-3),.43f,-13,1.62f,Vector3.zero);RealProp("gothic_statue",new Vector4(5.02f,0,-4.6f,0),.81f,17,1.43f,Vector3.zero);
// Planter and flower share each step's z. Planters alternate between level 0 for even i and
// level -3 for odd i. Planters 0 to 3 and 5 stand at x -7.86, and 4 and 6 at x -2.75.
for(int i=0;i<7;i++){float z=-6.96f+i*1.89f;PlaceScan("AtelierDawnPlanter",new Vector4(i<4||i==5?-7.86f:-2.75f,0,z,i%2==0?0:-3),1.15f,21*i,1.41f);
// Flowers stay on level -3 at x 8.03. Scale cycles .72, .82 and .92.
RealProp("flower_heliophila",new Vector4(8.03f,0,z,-3),.72f+i%3*.1f,i*43,1.42f,Vector3.zero);}
// One lantern stands on level 0 and the other on level -3. The glow hangs over the level -3
// compass.
PlaceScan("CourtBench",new Vector4(1.29f,0,5.96f,-3),1.19f,13,1.41f);AddGardenLantern(new Vector4(-7.06f,0,-5.79f,0),18,1.42f);AddGardenLantern(new Vector4(4.01f,0,5.02f,-3),22,1.42f);AddAtelierGlow(new Vector4(-.81f,2.7f,-1.88f,-3),"FFC6A6",1.36f,4.3f);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,.008f,-5.97f,0),2.7f,5.5f,0,1.5f);LayPaving("AtelierDawnPaving",new Vector4(AisleX,.008f,-.8f,-3),2.7f,11.35f,0,1.5f);LayPaving("AtelierDawnPaving",new Vector4(1.92f,.008f,3.7f,-3),2.3f,11.52f,90,1.5f);
// The shared cliffs place two of their three pieces on realm.exit.w, so here they follow the
// exit's level.
PlaceAtelierCliffs();}
}}
