/*
 * Builds the level data for one realm of a four-dimensional puzzle game. A Realm holds the text,
 * palette, start and exit points, light positions and lists of Box4 solids for its scene. MakeBase
 * fills these by index from eight parallel tables. It then adds shared scenery in a fixed order:
 * boxes, trees, rings of waystones, paving, the gate, its arch and pillars. Scenery draws from one
 * seeded random generator, so the same index always gives the same layout. Make passes the stage
 * number to Campaign.Create, and MakeBase ends by handing the realm to FantasyArchitecture.Add.
 */
using System.Collections.Generic; using System; using UnityEngine; using UnityEngine.SceneManagement;
namespace Peltarix{
public class Realm{public string name,subtitle,story,hint,memory;public Color sky,stone,accent,leaf;public Vector4 memoryAt;public List<Box4>boxes=new List<Box4>();public List<Vector4>seeds=new List<Vector4>();
public Vector4 start=new Vector4(-7,0,-6,0),exit=new Vector4(7,0,7,0);public List<Box4>crowns=new List<Box4>();public List<QuestStep>steps=new List<QuestStep>();public List<Box4>mechanisms=new List<Box4>();public List<Vector4>trees=new List<Vector4>();public int layout,index;public int region;public int chamber;public float gateAngle;public bool orderedLights;
/// <summary>
/// Appends one box. The first four arguments are its centre in X, Y, Z and W, and the next four are
/// its per-axis sizes, passed to Box4 in that order. Boxes are solid unless solid is false.
/// </summary>
public void B(float x,float y,float z,float w,float hx,float hy,float hz,float hw,Color col,bool solid=true,string name="Stone"){boxes.Add(new Box4(new Vector4(x,y,z,w),new Vector4(hx,hy,hz,hw),col,solid,name));}
/// <summary>
/// Stage numbers go through Campaign.Create rather than straight to MakeBase.
/// </summary>
public static Realm Make(int stage){return Campaign.Create(stage);}
/// <summary>
/// Every table here has eight entries and is read at index i, so only 0 to 7 are valid. Any other
/// index throws IndexOutOfRangeException when titles[i] is read.
/// </summary>
public static Realm MakeBase(int i){string[] titles={"The Waking Glade","Thornbound Cloister","The Amber Archive","Isles of the Unseen","The Glass Cathedral","The Ember Labyrinth","The Starwell","The Heart of the Weave"};string[] sub={"I · A direction without a name","II · Beyond the sealed wall","III · A library between worlds","IV · Walk where nothing was","V · The shape of absence","VI · Threads through the fire","VII · Where the sky remembers","VIII · Bring the kingdom home"};string[] story={"You are Elowen, the last Wayfarer. The kingdom did not fall. It slipped sideways. Gather three weave-lights and wake the gate.","The thorns sealed every door. But a wall has an edge in a direction its builders never knew. Find that edge.","The archivists stored their memories beside the world. Your compass can now carry you directly through the unseen direction.","These islands share a sky, but not a slice. Turn toward a distant shore, then walk into the direction you have revealed.","The cathedral was carved from glass that extends through four directions. Its chambers change shape as you turn.","The old furnaces still guard their embers. Follow the openings through the weave; each wall ends at a different depth.","Three stars fell into different folds of the sky. The stairways still remember how to reach them.","Seven realms remember their names. Gather the last three threads and restore the Heart. A world is more than the part we can see."};string[] hint={"Hold Q or E to rotate X↔W. At a quarter-turn, A/D walks along W. The compass points toward the nearest weave-light. F activates a lit gate.","Walk toward the enclosed light. Rotate with E, move sideways beyond W = 2.5, pass the wall, then return to its depth.","Z/C moves along the unseen normal to your current slice. Use the compass depth: a light appears as its depth approaches zero.","The crossing runs along W. Rotate to make it visible. Space jumps; R returns you to the arrival stone if you fall.","Try both X↔W (Q/E) and Z↔W (T/G). Their order matters. Cross-sections are cut from the same solid glass.","Inspect the depth of the next light. Slip past each wall's W boundary, then return to the pathway. Look for the amber memory.","Space jumps onto the low steps. Turn before crossing the sky bridge. All three stars have a different W coordinate.","Use everything you learned. Restore all three lights, then press F at the Heart. The completed realms remain yours to explore."};
string[] mem={"We called the unseen direction aether. It was always space. We simply had no word for it.","A prison built in three directions is an open garden in four.","A shape may vanish from sight without ceasing to exist. Remember this when you feel alone.","The shortest road is sometimes the one no map can draw.","The glass did not change. Our meeting with it did.","We mistook our slice for the whole world. That was the first fracture.","The stars did not fall. We turned away from them.","Restoration is not returning to what was. It is learning how much more there is."};
// Colours are stored as bare hex digits; Hex adds the leading '#' before parsing.
string[] sky={"172C35","241F36","352D25","192D42","202F40","321F2D","191D38","172E32"};
string[] stone={"60766F","69627A","99846A","687F99","8EA5B2","856567","666E97","77918A"};
string[] accent={"8CF4D7","CBA5FF","FFD28D","94D9FF","B5EEFF","FFAE7B","CDC1FF","F8E3A1"};
// Leaf colour has its own value for realms 6, 5 and 2 and a shared default for the rest.
Realm r=new Realm{index=i,name=titles[i],subtitle=sub[i],story=story[i],hint=hint[i],memory=mem[i],sky=Hex(sky[i]),stone=Hex(stone[i]),accent=Hex(accent[i]),leaf=Hex(i==6?"8B87B5":i==5?"B96566":i==2?"B49352":"72A996")};
// The default memory spot is at W = -4; realm 3 moves it onto its far island at W = 4.
r.memoryAt=new Vector4(-7,0,7,-4);if(i==3){
// Realm 3 gets no single foundation. Its arrival slab is centred at W = 0 and its exit slab at W =
// 4, with two low steps at W = 2 and W = 4 between them, so the crossing needs a move along W.
// Every other realm gets one large foundation block instead.
r.start=new Vector4(-7,0,-5,0);r.exit=new Vector4(7,0,6,4);r.B(-6,-1.2f,-4,0,4,1.2f,5,1.7f,r.stone);r.B(5,-1.2f,4,4,5,1.2f,6,1.7f,r.stone);r.B(-2,-0.45f,0,2,2.3f,0.45f,1.4f,3.5f,r.stone);r.B(1,-0.45f,1,4,2,0.45f,2,1.6f,r.stone);r.memoryAt=new Vector4(7,0,-1,4);}else r.B(0,-1.25f,0,0,11,1.25f,11,8,r.stone,true,"Realm foundation");
// Realms 1 and 4 share the walled cloister, and w sets the cloister's W centre. Realm 1 sits at W
// = 0 and realm 4 at W = 2, so in realm 4 the walls are only met after a shift along W.
if(i==1||i==4){float w=(i==1?0:2);r.B(1,2.2f,0,w,.45f,2.2f,4,2,r.stone,true,"Stone");r.B(7,2.2f,0,w,.45f,2.2f,4,2,r.stone,true,"Stone");r.B(4,2.2f,-4,w,3.5f,2.2f,.45f,2,r.stone,true,"Stone");r.B(4,2.2f,4,w,3.5f,2.2f,.45f,2,r.stone,true,"Stone");r.B(.7f,4.55f,0,w,.25f,.18f,4.6f,2.2f,r.accent,false,"Floating cornice");r.B(7.3f,4.55f,0,w,.25f,.18f,4.6f,2.2f,r.accent,false,"Floating cornice");r.B(4,4.55f,-4.3f,w,3.55f,.18f,.25f,2.2f,r.accent,false,"Floating cornice");r.B(4,4.55f,4.3f,w,3.55f,.18f,.25f,2.2f,r.accent,false,"Floating cornice");for(int c=-3;c<=3;c+=3){r.B(.42f,2.35f,c,w,.22f,2.35f,.22f,2.3f,r.stone*.6f,false,"Cloister rib");r.B(7.58f,2.35f,c,w,.22f,2.35f,.22f,2.3f,r.stone*.6f,false,"Cloister rib");}
}
if(i==2){
// Realm 2 gets a three-by-three grid of archive shelves at z = -3, 1, 5 and x = -5, 0, 5, all
// centred at W = 2, each with a non-solid lintel.
for(int z=-3;z<=5;z+=4)for(int x=-5;x<=5;x+=5){r.B(x,1.5f,z,2,1.3f,1.5f,.4f,1.6f,r.stone,true,"Stone");r.B(x,3.05f,z,2,1.5f,.12f,.6f,1.8f,r.accent,false,"Archive lintel");}}
if(i==5||i==7){
// Realms 5 and 7 get three long solid walls, each with a cap. The walls at z = -3 and z = 5 are
// centred at W = -2 and the one at z = 1 at W = 3, so each is passed by shifting to a different W
// depth.
for(int z=-3;z<=5;z+=4){float w=z==1?3:-2;r.B(0,2,z,w,9,2,.45f,2,r.stone);r.B(0,4.12f,z,w,9,.12f,.5f,2,r.accent,false,"Runic wall cap");}}
// Each step's Y centre equals its Y size, so its base sits at 0 and its top at 0.6 + 0.7 × step:
// step 0 reaches 0.6 and step 3 reaches 2.7. The landing at x = 3 also tops out at 2.7. That is
// why realm 6's second light sits at y = 3.55, which is 0.85 above it.
if(i==6){for(int step=0;step<4;step++){r.B(-4+step*1.8f,.3f+step*.35f,2,3,.92f,.3f+step*.35f,1.4f,1.6f,r.stone);}r.B(3,1.35f,2,3,2,1.35f,1.8f,1.6f,r.stone);}
// Every realm gets three light positions, each 0.85 above the surface under it. In realms 1 and 4
// the first light follows the cloister's W centre, so it sits inside the walls.
if(i==0){r.seeds.Add(new Vector4(-3,.85f,-1,0));r.seeds.Add(new Vector4(3,.85f,1,3));r.seeds.Add(new Vector4(6,.85f,-4,-3));}if(i==1||i==4){r.seeds.Add(new Vector4(4,.85f,0,i==1?0:2));r.seeds.Add(new Vector4(-4,.85f,4,4));r.seeds.Add(new Vector4(-5,.85f,-2,-4));}
if(i==2||i==5||i==7){r.seeds.Add(new Vector4(-5,.85f,-1,4));r.seeds.Add(new Vector4(5,.85f,3,-4));r.seeds.Add(new Vector4(1,.85f,7,1));}
if(i==3){r.seeds.Add(new Vector4(-5,.85f,-1,0));r.seeds.Add(new Vector4(-2,.85f,0,3));r.seeds.Add(new Vector4(6,.85f,4,4));}
if(i==6){r.seeds.Add(new Vector4(-4,.85f,-1,-3));r.seeds.Add(new Vector4(3,3.55f,2,3));r.seeds.Add(new Vector4(6,.85f,6,-4));}
// A fixed seed per index keeps scenery identical between runs. All later calls to rnd depend on
// how many values the tree loop used first.
var rnd=new System.Random(812+i*371);
// Trees take W values from k % 5: (k%5 - 2) × 2.5 gives -5, -2.5, 0, 2.5 or 5. A tree is kept only
// outside the central 10-by-10 square and never in realm 3, so fewer than 65 survive. Twelve
// waystones ring radius 10 at 30° steps, with W cycling through -3, 0 and 3.
for(int k=0;k<65;k++){float x=(float)rnd.NextDouble()*19-9.5f,z=(float)rnd.NextDouble()*19-9.5f;float w=(k%5-2)*2.5f;if(i!=3&&(Mathf.Abs(x)>=5||Mathf.Abs(z)>=5))r.trees.Add(new Vector4(x,0,z,w));}for(int k=0;k<12;k++){float a=k*Mathf.PI/6,x=Mathf.Cos(a)*10,z=Mathf.Sin(a)*10,w=(k%3-1)*3;r.B(x,1.3f,z,w,.45f,1.3f,.45f,.7f,r.stone*.8f,false,"Waystone");r.B(x,2.7f,z,w,.54f,.12f,.54f,.8f,r.accent,false,"Luminous capital");}
// Three shrinking, darker non-solid slabs under the foundation, added in every realm except the
// islands.
if(i!=3){r.B(0,-3,0,0,9.8f,.5f,9.8f,7.5f,r.stone*.7f,false,"Bedrock I");r.B(.3f,-3.8f,-.5f,0,8.5f,.3f,8.5f,6.5f,r.stone*.56f,false,"Bedrock II");r.B(-1f,-4.4f,.7f,0,6,.3f,6,5,r.stone*.45f,false,"Bedrock III");}
// The paving W offset cycles through -3, 0 and 3 along the diagonals. Example: x = -9, z = 0 gives
// (9/3)%3 - 1 = -1, so w = -3. The sum x + z + 18 stays at or above zero, which keeps the integer
// modulo non-negative.
if(i!=3)for(int x=-9;x<=9;x+=3)for(int z=-9;z<=9;z+=3){float w=((x+z+18)/3%3-1)*3;r.B(x,.025f,z,w,1.4f,.025f,1.4f,2.8f,r.stone*(.88f+(float)rnd.NextDouble()*.2f),false,"Weathered paving");}
// Only k = 0, 3, 6 and 9 pass k % 3 == 0, so the four buttresses sit at 0°, 90°, 180° and 270°.
// All four share W = (0 - 1) × 3 = -3.
for(int k=0;k<12;k++){float a=k*Mathf.PI/6,x=Mathf.Cos(a)*9,z=Mathf.Sin(a)*9,w=(k%3-1)*3;if(i!=3&&k%3==0){r.B(x,2.3f,z,w,.8f,2.3f,.8f,1.1f,r.stone*.72f,false,"Ancient buttress");r.B(x,4.7f,z,w,.9f,.12f,.9f,1.2f,r.accent,false,"Crown of the old kingdom");}}
// Gate jambs stand 1.55 either side of the exit along X, each built from seven courses 0.48 apart,
// all at the exit's Z and W.
Vector4 e=r.exit;for(int s=-1;s<=1;s+=2)for(int k=0;k<7;k++){r.B(e.x+s*1.55f,.24f+k*.48f,e.z,e.w,.31f,.23f,.46f,1.7f,r.stone,false,"Gate masonry");r.B(e.x+s*1.55f,.15f,e.z,e.w,.52f,.15f,.64f,1.9f,r.stone,false,"Gate footing");}
for(int k=0;k<15;k++){float a=k*Mathf.PI/14;var b=new Box4(e+new Vector4(Mathf.Cos(a)*1.55f,3.1f+Mathf.Sin(a)*1.65f,0,0),new Vector4(.19f,.32f,.48f,1.7f),r.stone,false,"Arch voussoir");b.orientation=new Frame4();b.orientation.Rotate(0,1,a+1.57079633f);r.boxes.Add(b);}
// Eight pillars ring radius 8.5 at 45° steps. Each has nine courses 0.43 apart, and every third
// course, starting with course 0, is 0.05 wider. Realm 3 gets none.
for(int k=0;k<8;k++){float a=k*Mathf.PI/4,x=Mathf.Cos(a)*8.5f,z=Mathf.Sin(a)*8.5f,w=(k%3-1)*3;if(i!=3){for(int course=0;course<9;course++)r.B(x,.2f+course*.43f,z,w,.32f+(course%3==0?.05f:0),.205f,.32f+(course%3==0?.05f:0),.55f,r.stone,false,"Carved pillar courses");r.B(x,.13f,z,w,.6f,.13f,.6f,.85f,r.stone,false,"Pillar plinth");r.B(x,4.1f,z,w,.52f,.16f,.52f,.7f,r.stone,false,"Pillar capital");}}
// Runs after all the boxes above, so whatever it adds comes last in r.boxes.
FantasyArchitecture.Add(r,i);
// The bool returned by TryParseHtmlString is ignored; c holds whatever the parse wrote.
return r;}public static Color Hex(string v){Color c;ColorUtility.TryParseHtmlString("#"+v,out c);return c;}}
}
