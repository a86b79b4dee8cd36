/*
 * Builds the fixed scenery for particular realm indices: one dispatcher sends 25–28 and another
 * sends 29–33 to a layout method each, and a third sends 68–71 and then always adds the sea and
 * the cliffs. Each layout method is a flat run of PlaceScan, LayPaving, lantern, glow and path
 * calls with hard-coded positions, scales and angles. The layout methods themselves read only
 * realm.index, realm.exit and AisleX. Mirrored pairs come from loops over side -1 and 1 that
 * negate the x offset and the angle, and repeated pieces come from loops over pairs of
 * fourth-component values. The solstice layouts each end with PlaceAtelierCliffs, while the tidal
 * layouts leave that to BuildTidalEntry.
 */
using UnityEngine;
namespace Peltarix
{
public partial class PeltarixGame:MonoBehaviour
{
/// <summary>
/// Any realm.index other than 25 to 28 matches no case, so nothing is placed.
/// </summary>
void BuildSolsticeLandmarks()
{
switch(realm.index)
{
case 25:SultansDoor();break;
case 26:PeacockMosaic();break;
case 27:WindcatcherStair();break;
case 28:SaltObservatory();break;
}
}
void SultansDoor()
{
// The seal and the first gate share the point (0, -1.33) and differ in the fourth component, 0
// against 3, and slightly in the last argument. The second gate goes at realm.exit.
PlaceScan("AtelierSultanSeal",new Vector4(0f,0f,-1.33f,0f),1.14f,0f,1.45f);
PlaceScan("AtelierSultanGate",new Vector4(0f,0f,-1.33f,3f),1.14f,0f,1.44f);
PlaceScan("AtelierSultanGate",realm.exit,1.12f,0f,1.53f);
// Each pass mirrors across x=0 by multiplying both the x offset and the angle by side. For
// example, the windcatcher lands at x=-4.56 with angle -9, then at x=4.56 with angle 9.
for(int side=-1;side<=1;side+=2)
{
PlaceScan("AtelierWindcatcher",new Vector4(side*4.56f,0f,-0.52f,0f),1.12f,side*9,1.43f);
PlaceScan("AtelierCaravanBay",new Vector4(side*6.55f,0f,3.26f,3f),1.12f,side*19,1.45f);
PlaceScan("AtelierDawnPlanter",new Vector4(side*2.68f,0f,-4.26f,0f),1.13f,side*18,1.43f);
PlaceScan("AtelierDatePalm",new Vector4(side*7.9f,0f,7.44f,3f),1.12f,side*38,1.60f);
AddGardenLantern(new Vector4(side*1.48f,0f,-6.16f,0f),side*16,1.44f);
AddGardenLantern(new Vector4(side*1.55f,0f,6.69f,3f),side*19,1.44f);
}
// The three strips keep the 0.008 height that the paving in these layouts uses. The last two share
// size and differ only in z.
LayPaving("AtelierLapisPaving",new Vector4(0f,0.008f,-5.83f,0f),3.57f,7.86f,0f,1.5f);
LayPaving("AtelierLapisPaving",new Vector4(0f,0.008f,-4.4f,3f),3.59f,9.14f,0f,1.5f);
LayPaving("AtelierLapisPaving",new Vector4(0f,0.008f,4.75f,3f),3.59f,9.14f,0f,1.5f);
PlaceAtelierCliffs();
}
void PeacockMosaic()
{
PlaceScan("AtelierCaravanBay",new Vector4(-4.06f,0f,-2.23f,0f),1.0f,0f,1.42f);
PlaceScan("AtelierCaravanBay",new Vector4(-4.06f,0f,-0.13f,3f),1.0f,0f,1.43f);
PlaceScan("AtelierSultanGate",realm.exit,1.08f,0f,1.53f);
PlaceScan("AtelierCaravanBay",new Vector4(0.78f,0f,7.24f,3f),1.15f,0f,1.43f);
PlaceScan("AtelierSapphireGate",new Vector4(4.1f,0f,0.62f,0f),1.08f,15.0f,1.41f);
PlaceScan("AtelierDawnPlanter",new Vector4(-8.42f,0f,3.87f,3f),1.13f,11f,1.44f);
PlaceScan("AtelierLilyBasin",new Vector4(6.4f,0f,-2.78f,3f),1.07f,19f,1.43f);
PlaceScan("AtelierDatePalm",new Vector4(8.36f,0f,8.64f,3f),1.07f,22f,1.62f);
PlaceScan("AtelierDatePalm",new Vector4(6.98f,0f,-4.34f,0f),1.08f,22f,1.64f);
// PlaceScan can return null, so floorInlay is set only on a Prop that was actually returned. The
// same variable is then reused for the second inlay.
Prop floorPeacock=PlaceScan("AtelierPeacockInlay",new Vector4(0.84f,0.008f,3.41f,3f),1.0f,0f,1.42f);if(floorPeacock!=null)floorPeacock.floorInlay=true;
floorPeacock=PlaceScan("AtelierPeacockInlay",new Vector4(2.64f,0.008f,-0.47f,0f),0.89f,14.0f,1.41f);if(floorPeacock!=null)floorPeacock.floorInlay=true;
LayPaving("AtelierLapisPaving",new Vector4(AisleX,0.008f,-5.82f,0f),3.0f,7.11f,0f,1.5f);
LayPaving("AtelierLapisPaving",new Vector4(AisleX,0.008f,-1.49f,3f),2.94f,12.93f,0f,1.5f);
LayPaving("AtelierLapisPaving",new Vector4(-2.96f,0.008f,4.08f,3f),2.62f,1.5f,90f,1.5f);
LayPaving("AtelierLapisPaving",new Vector4(5.67f,0.008f,6.05f,3f),3.35f,5.87f,0f,1.5f);
// The first lantern pair flanks AisleX at ±1.51. The second pair is centred on x=0.84, the x of
// the first peacock inlay.
for(int side=-1;side<=1;side+=2)
{
AddGardenLantern(new Vector4(AisleX+side*1.51f,0f,-6.24f,0f),side*16,1.43f);
AddGardenLantern(new Vector4(0.84f+side*3.32f,0f,0.05f,3f),side*20,1.45f);
}
// Sits 2.13 above the first inlay's position, about 0.8 further along z.
AddAtelierGlow(new Vector4(0.86f,2.13f,4.22f,3f),"A9EED1",1.22f,4.4f);
PlaceAtelierCliffs();
}
void WindcatcherStair()
{
PlaceScan("AtelierWindcatcher",new Vector4(-1.48f,0f,-2.18f,0f),1.17f,-16.0f,1.44f);
// These pieces and the bench and palm below them use y=1.2, which places them on the raised level
// that the later paving at 1.208 covers.
PlaceScan("AtelierWindcatcher",new Vector4(-7.55f,1.2f,4.72f,3f),1.10f,16.0f,1.46f);
PlaceScan("AtelierWindcatcher",new Vector4(2.13f,1.2f,7.27f,3f),1.04f,-11.0f,1.44f);
PlaceScan("AtelierWindStair",new Vector4(AisleX,0f,0.36f,3f),1.0f,180f,1.43f);
PlaceScan("AtelierSultanGate",realm.exit,1.12f,0f,1.54f);
PlaceScan("AtelierSapphireGate",new Vector4(AisleX,0f,-2.72f,0f),1.02f,0f,1.43f);
PlaceScan("AtelierDawnPlanter",new Vector4(-8.19f,0f,-3.42f,0f),1.06f,14f,1.43f);
PlaceScan("CourtBench",new Vector4(0.48f,1.2f,7.92f,3f),1.10f,15.0f,1.42f);
PlaceScan("AtelierDatePalm",new Vector4(7.82f,1.2f,8.67f,3f),1.08f,38.0f,1.60f);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,-5.44f,0f),3.06f,7.63f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,-4.43f,3f),2.74f,5.61f,0f,1.5f);
// 1.208 is the 1.2 raised level plus the same 0.008 lift that the ground strips use.
LayPaving("AtelierDawnPaving",new Vector4(AisleX,1.208f,3.51f,3f),2.85f,3.72f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(0.19f,1.208f,4.39f,3f),2.57f,7.91f,90f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(5.55f,1.208f,6.02f,3f),2.8f,5.83f,0f,1.5f);
for(int side=-1;side<=1;side+=2)
{
// AddRainLantern takes no third argument, unlike AddGardenLantern. Only the lower lantern pair
// uses it, at y=0, while the upper pair sits at y=1.2.
AddRainLantern(new Vector4(AisleX+side*1.55f,0f,-6.13f,0f),side*15);
AddGardenLantern(new Vector4(AisleX+side*1.6f,1.2f,2.44f,3f),side*18,1.42f);
}
PlaceAtelierCliffs();
}
void SaltObservatory()
{
PlaceScan("AtelierSaltObservatory",new Vector4(-1.26f,0f,-5.82f,0f),1.15f,17f,1.45f);
PlaceScan("AtelierSaltObservatory",new Vector4(0.25f,0f,7.44f,-3f),1.15f,-13f,1.46f);
PlaceScan("AtelierSapphireGate",realm.exit,1.11f,0f,1.54f);
PlaceScan("AtelierSaltBridge",new Vector4(AisleX,0f,-0.125f,-3f),1.0f,0f,1.43f);
PlaceScan("AtelierDawnGate",new Vector4(AisleX,0f,-2.86f,0f),1.03f,0f,1.44f);
PlaceScan("AtelierDawnGate",new Vector4(AisleX,0f,2.23f,-3f),1.05f,0f,1.43f);
PlaceScan("AtelierHammamBath",new Vector4(7.85f,0f,4.66f,-3f),0.93f,13f,1.43f);
PlaceScan("CourtBench",new Vector4(-8.08f,0f,4.21f,-3f),1.06f,15f,1.43f);
PlaceScan("AtelierDatePalm",new Vector4(-8.66f,0f,-4.03f,0f),0.93f,32f,1.57f);
// Each glow repeats an observatory's x, z and fourth component and raises it to height 1.42 or
// 1.7.
AddAtelierGlow(new Vector4(-1.26f,1.42f,-5.82f,0f),"B2B9FF",1.32f,4.3f);
AddAtelierGlow(new Vector4(0.25f,1.7f,7.44f,-3f),"9FD0F8",1.41f,4.7f);
for(int side=-1;side<=1;side+=2)
{
AddRainLantern(new Vector4(AisleX+side*1.59f,0f,-6.07f,0f),side*15);
AddGardenLantern(new Vector4(AisleX+side*1.62f,0f,3.16f,-3f),side*18,1.42f);
}
// This strip and the next are identical apart from the fourth component, 0 against -3.
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,-6.12f,0f),2.98f,8.07f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,-6.12f,-3f),2.98f,8.07f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,3.63f,-3f),2.91f,3.6f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(0.14f,0.008f,4.24f,-3f),2.32f,7.75f,90f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(5.32f,0.008f,6.36f,-3f),2.6f,5.56f,0f,1.5f);
PlaceAtelierCliffs();
}
void BuildSolsticeSummit()
{
// Any realm.index other than 29 to 33 matches no case, so nothing is placed.
switch(realm.index)
{
case 29:HiddenAqueduct();break;
case 30:NoonShadow();break;
case 31:SevenSuns();break;
case 32:GlassOasis();break;
case 33:SolsticeEngine();break;
}
}
void HiddenAqueduct()
{
// This layout pairs fourth-component value 4 with 0, where the neighbouring layouts use 3 or -3.
PlaceScan("AtelierHiddenAqueduct",new Vector4(AisleX,0f,0.31f,4f),1.0f,0f,1.43f);
PlaceScan("AtelierSapphireGate",new Vector4(AisleX,0f,-2.7f,0f),1.05f,0f,1.44f);
PlaceScan("AtelierCaravanBay",new Vector4(-4.06f,0f,3.13f,4f),1.0f,0f,1.43f);
PlaceScan("AtelierSapphireGate",realm.exit,1.16f,0f,1.54f);
PlaceScan("AtelierRill",new Vector4(0.37f,0f,2.99f,4f),1.08f,90f,1.44f);
PlaceScan("AtelierRill",new Vector4(-1.76f,0f,-5.58f,0f),1.18f,0f,1.43f);
PlaceScan("AtelierDatePalm",new Vector4(-8.25f,0f,-4.53f,0f),1.02f,-13.0f,1.64f);
PlaceScan("AtelierDatePalm",new Vector4(7.87f,0f,8.02f,4f),1.11f,21.0f,1.63f);
PlaceScan("AtelierHammamBath",new Vector4(8.14f,0f,5.91f,4f),1.09f,15.0f,1.43f);
PlaceScan("CourtBench",new Vector4(-7.68f,0f,5.18f,4f),1.13f,84.0f,1.44f);
for(int side=-1;side<=1;side+=2)
{
AddGardenLantern(new Vector4(AisleX+side*1.49f,0f,-6.14f,0f),side*17.0f,1.43f);
AddGardenLantern(new Vector4(AisleX+side*1.58f,0f,3.78f,4f),side*21.0f,1.43f);
}
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,-6.1f,0f),2.91f,8.09f,0f,1.5f);
// This strip repeats the one above with fourth component 4 in place of 0.
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,-6.1f,4f),2.91f,8.09f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(AisleX,0.008f,4.37f,4f),2.91f,3.44f,0f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(.44f,.008f,4.88f,4f),2.42f,8.37f,90f,1.5f);
LayPaving("AtelierDawnPaving",new Vector4(5.93f,0.008f,6.53f,4f),2.6f,5.62f,0f,1.5f);
PlaceAtelierCliffs();
}
void NoonShadow()
{
PlaceScan("AtelierNoonCanopy",new Vector4(AisleX,0f,-0.79f,0f),1.05f,0f,1.44f);
PlaceScan("AtelierNoonCanopy",new Vector4(AisleX,0f,-0.65f,-3f),1.08f,0f,1.44f);
PlaceScan("AtelierSultanGate",realm.exit,1.09f,0f,1.54f);
PlaceScan("AtelierSunStela",new Vector4(-1.22f,0f,-1.14f,0f),1.13f,28.0f*1.0f,1.42f);
PlaceScan("AtelierSunStela",new Vector4(4.41f,0f,.58f,0f),1.12f,-23.0f,1.44f);
PlaceScan("AtelierSunStela",new Vector4(0.40f,0f,6.76f,-3f),1.10f,12.0f,1.45f);
PlaceScan("AtelierSunkenDial",new Vector4(4.48f,0f,-1.17f,-3f),1.13f,-29.0f,1.45f);
PlaceScan("AtelierDatePalm",new Vector4(8.55f,0f,-4.56f,0f),1.14f,9.0f,1.65f);
PlaceScan("AtelierDatePalm",new Vector4(7.86f,0f,8.35f,-3f),1.08f,-23.0f,1.65f);
PlaceScan("CourtBench",new Vector4(-8.58f,0f,1.59f,-3f),1.10f,90f,1.42f);
// The planters mirror around AisleX with the angle sign following side. SolsticePaths gets -3 as
// its first argument, matching the nonzero fourth component used throughout this layout.
for(int side=-1;side<=1;side+=2){PlaceScan("AtelierDawnPlanter",new Vector4(AisleX+side*1.87f,0f,-5.21f,0f),1.05f,side*23f,1.43f);PlaceScan("AtelierDawnPlanter",new Vector4(AisleX+side*2.04f,0f,2.58f,-3f),1.07f,side*27f,1.43f);}  SolsticePaths(-3f,5.53f,4.19f,7.60f,"AtelierDawnPaving");PlaceAtelierCliffs();}
void SevenSuns()
{
PlaceScan("AtelierSultanGate",new Vector4(AisleX,0f,-1.75f,0f),1.07f,0,1.44f);PlaceScan("AtelierSultanGate",new Vector4(AisleX,0f,-1.49f,3f),1.07f,0,1.43f);PlaceScan("AtelierSultanGate",realm.exit,1.14f,0,1.54f);
// Seven stelae are spaced 21 degrees apart from -63 to 63 on an ellipse centred at (2.3, -1.13),
// with radius 3.18 along x and 2.23 along z. For i=3 the angle is 0, giving (2.3, -3.36), and for
// i=0 it gives about (-0.53, -2.14). Each point gets two stelae whose fourth components swap
// between 0 and 3 on even and odd i. The first one's scale cycles 1.08, 1.16, 1.24 and its angle
// runs from -27 to 27.
for(int i=0;i<7;i++){float a=(-63+i*21)*Mathf.Deg2Rad,rx=2.3f+3.18f*Mathf.Sin(a),rz=-1.13f-2.23f*Mathf.Cos(a);PlaceScan("AtelierSunStela",new Vector4(rx,0f,rz,i%2==0?0f:3f),1.08f+i%3*.08f,i*9f-27f,1.44f);PlaceScan("AtelierSunStela",new Vector4(rx,0f,rz,i%2==0?3f:0f),1f+i%2*.05f,i*9f+26f,1.43f);}
PlaceScan("AtelierWindcatcher",new Vector4(7.83f,0,1.54f,0),.95f,21,1.42f);PlaceScan("AtelierWindcatcher",new Vector4(-8.65f,0,7.23f,3),.98f,10,1.45f);
PlaceScan("AtelierHammamBath",new Vector4(7.62f,0,5.28f,3),.98f,13,1.43f);PlaceScan("CourtBench",new Vector4(2.23f,0,7.56f,3),1.13f,12,1.44f);
Prop starGlyph=PlaceScan("AtelierPeacockInlay",new Vector4(3.19f,0.008f,-1.77f,0f),.72f,180,1.43f);if(starGlyph!=null)starGlyph.floorInlay=true;
PlaceScan("AtelierDatePalm",new Vector4(8.11f,0,-5.82f,0f),1.04f,39,1.63f);
for(int side=-1;side<=1;side+=2){AddGardenLantern(new Vector4(AisleX+side*1.50f,0,-6.12f,0f),side*17,1.43f);AddGardenLantern(new Vector4(AisleX+side*1.64f,0,2.72f,3f),side*19,1.43f);}
// SolsticePaths gets 3 here, matching the fourth component of this layout's second set of pieces.
AddAtelierGlow(new Vector4(2.41f,2.27f,-2.33f,3f),"FFC286",1.45f,5.3f);SolsticePaths(3f,5.42f,4.57f,7.70f,"AtelierLapisPaving");PlaceAtelierCliffs();
}
void GlassOasis()
{
PlaceScan("AtelierGlassOasis",new Vector4(AisleX,0f,-0.67f,0f),1.14f,0f,1.44f).foldedWidth=0.65f;
PlaceScan("AtelierGlassOasis",new Vector4(AisleX,0f,-0.59f,-3f),1.12f,0f,1.44f).foldedWidth=0.65f;
// The exit uses a dawn gate here, where most of the other solstice layouts use a sultan or
// sapphire gate.
PlaceScan("AtelierDawnGate",realm.exit,1.13f,0f,1.54f);
PlaceScan("AtelierSleepingFountain",new Vector4(1.46f,0f,-1.44f,0f),1.12f,-16f,1.44f);PlaceScan("AtelierSleepingFountain",new Vector4(1.29f,0f,-1.62f,-3f),1.07f,11f,1.43f);
PlaceScan("AtelierHammamBath",new Vector4(7.47f,0f,6.50f,-3f),0.94f,17f,1.42f);
PlaceScan("AtelierDatePalm",new Vector4(-8.34f,0f,1.43f,0f),1.06f,-19f,1.62f);PlaceScan("AtelierDatePalm",new Vector4(7.83f,0f,8.42f,-3f),1.21f,61f,1.65f);RealProp("jacaranda_tree",new Vector4(7.96f,0f,-0.62f,0f),0.43f,13f,1.63f,Vector3.zero);RealProp("jacaranda_tree",new Vector4(-8.16f,0f,6.18f,-3f),0.35f,-21f,1.63f,Vector3.zero);
for(int side=-1;side<=1;side+=2)
{
float x=AisleX+side*1.78f;
// Rows advance 1.49 in z from -5.40, giving -5.40, -3.91, -2.42 and -0.93. The first two rows use
// fourth component 0 and the last two use -3.
for(int row=0;row<4;row++)
{
float z=-5.40f+row*1.49f;
// The angle side*row*23 is 0 in row 0 and grows outward, for example ±69 in row 3.
PlaceScan("AtelierDawnPlanter",new Vector4(x,0f,z,row<2?0f:-3f),1.04f,side*row*23f,1.43f);
// Flowers sit at the far edge, x=±8.10, 1.20 ahead of each planter row. Their scale grows from
// 0.72 to 0.93 and their angle from 0 to 129.
RealProp("flower_heliophila",new Vector4(side*8.10f,0f,z+1.20f,-3f),.72f+row*.07f,row*43f,1.4f,Vector3.zero);
}
AddGardenLantern(new Vector4(AisleX+side*1.57f,0f,3.08f,-3f),side*19,1.44f);
}
AddAtelierGlow(new Vector4(-4.71f,2.39f,.41f,-3f),"7BDEBE",1.43f,5f);AddAtelierGlow(new Vector4(-5.73f,2.10f,-1.18f,0f),"B3ECE1",1.36f,4.8f);
SolsticePaths(-3f,5.4f,4.32f,7.74f,"AtelierLapisPaving");PlaceAtelierCliffs();
}
void SolsticeEngine()
{
// The two engine pieces almost overlap at fourth components 0 and 3. The exit uses
// AtelierAwakePortal rather than a gate.
PlaceScan("AtelierSolsticeEngine",new Vector4(-0.49f,0f,-1.65f,0f),1.28f,19f,1.43f);PlaceScan("AtelierSolsticeEngine",new Vector4(-0.47f,0f,-1.49f,3f),1.27f,-29f,1.46f);PlaceScan("AtelierSultanGate",new Vector4(AisleX,0f,-1.92f,0f),1.12f,0,1.44f);PlaceScan("AtelierSultanGate",new Vector4(AisleX,0f,-3.51f,3f),1.12f,0,1.43f);PlaceScan("AtelierAwakePortal",realm.exit,1.01f,0,1.55f);
PlaceScan("AtelierWindcatcher",new Vector4(7.78f,0,2.48f,0),1.12f,12,1.43f);PlaceScan("AtelierWindcatcher",new Vector4(-8.14f,0,7.0f,3),1.08f,11,1.45f);PlaceScan("AtelierSunStela",new Vector4(-1.46f,0,7.58f,3),1.15f,15,1.44f);PlaceScan("AtelierSunStela",new Vector4(2.16f,0,8.47f,3),1.14f,17,1.44f);
PlaceScan("AtelierDatePalm",new Vector4(8.10f,0,-4.84f,0),1.05f,-13,1.65f);PlaceScan("AtelierDatePalm",new Vector4(9.25f,0,8.24f,3),1.08f,22,1.64f);
PlaceScan("AtelierLilyBasin",new Vector4(3.83f,0,1.45f,3),1.12f,31,1.44f);
// Each pass places three lanterns. The rain lantern and the first garden lantern flank AisleX, and
// the second garden lantern flanks x=5.78.
for(int side=-1;side<=1;side+=2){AddRainLantern(new Vector4(AisleX+side*1.68f,0f,-6.31f,0f),side*17f);AddGardenLantern(new Vector4(AisleX+side*1.61f,0f,2.58f,3f),side*23f,1.43f);AddGardenLantern(new Vector4(5.78f+side*1.43f,0,8.44f,3f),side*16f,1.44f);}
// The glow sits 3.25 up, near the engines' shared position.
AddAtelierGlow(new Vector4(-0.43f,3.25f,-1.40f,3f),"FFD1A0",1.48f,5.7f);SolsticePaths(3f,5.78f,4.52f,7.59f,"AtelierDawnPaving");PlaceAtelierCliffs();
}
void BuildTidalEntry()
{
// Any other index skips the switch, but BuildTidalSea and PlaceAtelierCliffs below still run.
switch(realm.index){case 68:DrownedPiazza();break;case 69:CoralTribunal();break;case 70:RainmakersValve();break;case 71:MoonlitFerry();break;}
BuildTidalSea();PlaceAtelierCliffs();
}
void DrownedPiazza()
{
// Each call in the loop body runs once with fourth component 0 and once with 3, so every piece in
// it appears twice.
foreach(int w in new[]{0,3})
{
PlaceScan("AtelierTidalPiazza",new Vector4(0f,0f,-.83f,w),1.14f,0,1.46f);
// The second piazza sits 0.82 below ground level and is turned -52 degrees.
PlaceScan("AtelierTidalPiazza",new Vector4(4.68f,-.82f,4.11f,w),.84f,-52.0f,1.43f);
LayPaving("AtelierDawnPaving",new Vector4(0f,0.008f,-5.55f,w),3.16f,8.55f,0f,1.5f);
AddAtelierGlow(new Vector4(-2.85f,2.1f,-0.81f,w),"CBECE5",1.08f,4.55f);
}
PlaceScan("AtelierTidalPiazza",realm.exit,1.03f,0f,1.54f);
LayPaving("AtelierDawnPaving",new Vector4(0f,0.008f,4.92f,3f),3.16f,8.78f,0f,1.5f);
// The ferry sits 1.79 below ground level.
PlaceScan("AtelierTidalFerry",new Vector4(7.45f,-1.79f,-5.07f,0),1.02f,-32,1.43f);
PlaceScan("AtelierTidalTribunal",new Vector4(-6.8f,0,5.02f,3),.99f,155,1.43f);
}
void CoralTribunal()
{
foreach(int w in new[]{0,-3})
{
// The angle is chosen from the loop value: 162 when w is 0 and 148 when w is -3.
PlaceScan("AtelierTidalTribunal",new Vector4(-1.95f,0,-3.98f,w),1.19f,w==0?162.0f:148.0f,1.43f);
PlaceScan("AtelierTidalPiazza",new Vector4(AisleX,0f,-.66f,w),.92f,0f,1.43f);
AddAtelierGlow(new Vector4(-2.11f,1.87f,-4.04f,w),"FBC9BC",1.20f,4.47f);
}
PlaceScan("AtelierTidalTribunal",new Vector4(-.93f,0,7.47f,-3),1.14f,168,1.43f);
PlaceScan("AtelierTidalPiazza",realm.exit,.93f,0f,1.54f);
PlaceScan("AtelierLilyBasin",new Vector4(8.06f,0,3.47f,-3),1.04f,-13,1.43f);
// The first argument is -3, matching this layout's loop values.
SolsticePaths(-3f,5.42f,4.47f,7.71f,"AtelierDawnPaving");
}
void RainmakersValve()
{
foreach(int w in new[]{0,3})
{
PlaceScan("AtelierTidalValve",new Vector4(-2.29f,0,-3.82f,w),1.23f,155,1.43f);
PlaceScan("AtelierTidalPiazza",new Vector4(AisleX,0f,-.49f,w),.91f,0f,1.44f);
PlaceScan("AtelierRill",new Vector4(3.41f,0,-4.13f,w),1.13f,90,1.43f);
AddAtelierGlow(new Vector4(-2.29f,1.73f,-4.35f,w),"A2D9D3",1.23f,5f);
}
PlaceScan("AtelierTidalValve",new Vector4(-1.27f,0,6.17f,3),1.13f,175,1.43f);PlaceScan("AtelierTidalPiazza",realm.exit,.92f,0f,1.54f);
// The two puddles sit at y=0.027, above the 0.008 used for paving, and carry fourth components 0
// and 3.
AddRainPuddle(new Vector4(-7.36f,.027f,-3.37f,0),1.16f,1.44f,17f);
AddRainPuddle(new Vector4(3.41f,.027f,6.15f,3),1.02f,1.44f,-14f);
// This layout is the only one here that lays RainFlagstones through SolsticePaths, and it then
// calls BuildRainStreaks.
SolsticePaths(3f,5.43f,4.39f,7.63f,"RainFlagstones");BuildRainStreaks();
}
void MoonlitFerry()
{
foreach(int w in new[]{0,-3})
{
// Each pass places a piazza, a flagstone strip and a rain lantern at the same x and z for fourth
// components 0 and -3.
PlaceScan("AtelierTidalPiazza",new Vector4(0,0,-2.65f,w),.9f,0,1.43f);LayPaving("RainFlagstones",new Vector4(0,.008f,-5.6f,w),2.61f,7.36f,0,1.5f);AddRainLantern(new Vector4(-1.26f,0,-5.89f,w),17);
}
PlaceScan("AtelierTidalFerry",new Vector4(0,-.745f,.12f,-3),1.20f,180,1.43f);
// The null check guards the sway assignment. This is the only prop in the file given a sway
// vector.
Prop lanternBarge=PlaceScan("AtelierTidalFerry",new Vector4(-5.34f,-1.72f,2.23f,0),.96f,-42.0f,1.43f);if(lanternBarge!=null)lanternBarge.sway=new Vector3(2f,1f,3f);
AddAtelierGlow(new Vector4(-.73f,1.43f,-1.44f,-3f),"FFD393",1.13f,4.75f);LayPaving("RainFlagstones",new Vector4(0,.008f,5.52f,-3f),2.61f,6.72f,0,1.5f);
PlaceScan("AtelierTidalPiazza",realm.exit,.93f,0f,1.54f);
}
}
}
