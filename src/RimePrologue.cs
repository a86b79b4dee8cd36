/*
 * Rebuilds and retells realms 51 to 58, two groups of snowy chapters, on top of an existing Realm.
 * Each Build clears every box, moves the start to z = -8.35 and overwrites light, exit and memory
 * positions by index. It then lays solid foundations sized to reach from W = 0 to the exit's W.
 * Each Describe writes the story, the memory line and step titles and instructions, then copies
 * step 0's instruction into the hint. Both methods index into r.seeds and r.steps without adding
 * entries, so those lists must already hold enough items.
 */
using System.Collections.Generic; using System;
using UnityEngine;

namespace Peltarix {
internal static class RimeCrossingPlan {
	/// <summary>
	/// X of the left-hand lane where most chapters start and place their early lights.
	/// </summary>
	const float Lane=-5.2f;
	static Vector4 Seed(float x,float z,float w){return new Vector4(x,.85f,z,w);}
	/// <summary>
	/// Only the listed slots of r.seeds are replaced; other slots keep whatever the realm already
	/// held. Realms 55 and 58 start at x = 0, and the rest start on the lane.
	/// </summary>
	public static void Build(Realm r){r.boxes.Clear();r.start=new Vector4(r.index==55||r.index==58?0:Lane,0,-8.35f,0);switch(r.index){
// Realm 55 returns early with its own three blocks: an arrival foundation, a narrow causeway at W
// = 4 and a far foundation at W = 4 under the exit.
case 55:r.seeds[0]=Seed(0,-4.81f,0);r.exit=new Vector4(0,0,8.13f,4);r.memoryAt=new Vector4(6.42f,0,6.52f,4);r.B(-.33f,-1.84f,-6.15f,1.83f,6.71f,1.84f,4.18f,3.75f,r.stone,true,"Foundation");r.B(0,-.25f,.29f,4,1.32f,.25f,2.31f,1.43f,r.stone,true,"Rime causeway");r.B(.23f,-1.84f,6.46f,4,9.98f,1.84f,3.95f,1.5f,r.stone,true,"Foundation");return;
case 56:r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.27f,3);r.seeds[2]=Seed(-1.16f,4.27f,3);r.exit=new Vector4(5.44f,0,7.61f,3);r.memoryAt=new Vector4(7.71f,0,4.42f,3);break;
case 57:r.seeds[0]=Seed(Lane,-4.81f,0);r.seeds[1]=Seed(Lane,-1.41f,-3);r.seeds[2]=Seed(Lane,4.26f,-3);r.exit=new Vector4(5.53f,0,7.62f,-3);r.memoryAt=new Vector4(7.21f,0,4.39f,-3);break;
case 58:r.seeds[0]=Seed(0,-4.81f,0);r.seeds[1]=Seed(0,-4.81f,-3);r.exit=new Vector4(0,1.17f,7.77f,-3);r.memoryAt=new Vector4(5.39f,1.17f,6.04f,-3);r.B(0,-1.85f,-3.14f,-1.5f,10.41f,1.85f,7.2f,5.58f,r.stone,true,"Foundation");for(int i=1;i<10;i++){float top=i*.13f;r.B(0,top*.5f,1.02f+i*.515f,-3,1.34f,top*.5f,.258f,1.42f,r.stone,true,"Glacier tread");}r.B(0,-.52f,8.265f,-3,10.41f,1.69f,2.35f,1.44f,r.stone,true,"Foundation");return;}
// Realms 56 and 57 fall through to one foundation centred at half the exit's W. Example: an exit
// at W = 3 centres it at W = 1.5, between the start at W = 0 and the exit.
r.B(0,-1.85f,0,r.exit.w*.5f,10.41f,1.85f,10.35f,5.58f,r.stone,true,"Foundation");
}
/// <summary>
/// Indices outside 55 to 58 leave the text unchanged but still copy steps[0]'s instruction into the
/// hint.
/// </summary>
public static void Describe(Realm r){switch(r.index){
case 55:r.story="A fall of warm rain took away the middle of the ice road. Follow the old lanterns to the bridge from the colder year.";r.memory="“By spring the road was gone. In the other year it was still snowing.”";Label(r,0,"Release the older causeway","Press F at the first lantern. Hold C to W +4 and follow the flags over the bridge.");break;
case 56:r.story="The last fire warmed two rooms. The ember can still be lifted in one and returned to the hearth in the other.";r.memory="“We saw smoke before we saw the door.”";Label(r,0,"Open the winter hearth","Press F beside the first ash pan.");Label(r,1,"Lift the surviving ember","Hold C to W +3 and walk forward. Press F at the ember.");Label(r,2,"Return it to the lit hearth","Follow the flags forward and right. Press F at the far grate.");break;
case 57:r.story="A pair of silver antlers held the northern gate open during the migrations. Follow the old route, then answer with the second axis.";r.memory="“The antlers fell in spring. The gate remembered the shape they had made.”";Label(r,0,"Find the silver track","Follow the steps to the first silver track.");Label(r,1,"Leave an echo beneath the antlers","Hold Z to W −3 and follow the path. Press F at the second track.");Label(r,2,"Answer the antler gate","Follow the flags and press . twice, then F.");break;
case 58:r.story="Meltwater wears down the steps from the top. The lower treads are only joined to the upper landing in an older winter.";r.memory="“All the way up, the glacier sounded like a door about to open.”";Label(r,0,"Lift the glacier weight","Walk to the first marker and press F.");Label(r,1,"Return it to the stair’s other end","Hold Z to W −3 and press F. Then climb the stairs toward the gate.");break;
}r.hint=r.steps[0].instruction;}
/// <summary>
/// Overwrites the name and instruction of an existing step; i must be below r.steps.Count.
/// </summary>
static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}}

internal static class RimeEntryPlan {
	const float Lane=-5.2f;
	/// <summary>
	/// Realm 51 starts at x = 0 and the rest on the lane. Unlike the crossing plan, no case returns
	/// early, so every index ends with the foundation centred at half the exit's W.
	/// </summary>
	public static void Build(Realm r){r.boxes.Clear();r.start=new Vector4(r.index==51?0:Lane,0,-8.35f,0);switch(r.index){
case 51:r.seeds[0]=new Vector4(0,.85f,-4.81f,0);r.seeds[1]=new Vector4(0,.85f,-4.81f,3);r.exit=new Vector4(0,0,7.88f,3);r.memoryAt=new Vector4(6.81f,0,4.38f,3);break;
case 52:r.seeds[0]=new Vector4(Lane,.85f,-4.81f,0);r.seeds[1]=new Vector4(Lane,.85f,-4.81f,-3);r.seeds[2]=new Vector4(Lane,.85f,2.23f,-3);r.exit=new Vector4(4.82f,0,7.63f,-3);r.memoryAt=new Vector4(7.39f,0,3.71f,-3);break;
case 53:r.seeds[0]=new Vector4(Lane,.85f,-4.81f,0);r.seeds[1]=new Vector4(Lane,.85f,-1.14f,3);r.seeds[2]=new Vector4(-1.44f,.85f,4.21f,3);r.exit=new Vector4(5.45f,0,7.67f,3);r.memoryAt=new Vector4(7.88f,0,3.79f,3);break;
case 54:r.seeds[0]=new Vector4(Lane,.85f,-4.81f,0);r.seeds[1]=new Vector4(Lane,.85f,-4.81f,-3);r.exit=new Vector4(5.44f,0,7.68f,-3);r.memoryAt=new Vector4(7.91f,0,3.53f,-3);break;
}r.B(0,-1.85f,0,r.exit.w*.5f,10.41f,1.85f,10.35f,5.58f,r.stone,true,"Foundation");
}
/// <summary>
/// As in the crossing plan, the hint always mirrors step 0, so it must be set after the Label
/// calls.
/// </summary>
public static void Describe(Realm r){switch(r.index){
case 51:r.story="The snow covers every track apart from the ones that were made in the other depth. Follow the oldest footprints to the gate.";r.memory="“Under the first winter’s snow, the footprints still lead toward home.”";Label(r,0,"Find the buried arrival mark","Follow the flags to find the buried mark.");Label(r,1,"Align the snow gate","Hold C to W +3. Press ], then Shift + ] and F.");break;
case 52:r.story="The chapel windows remember what each traveler saw outside. Bring the fragment back and look through the winter that is missing.";r.memory="“We put our candle behind the glass. Someone saw it from the other winter.”";Label(r,0,"Lift the fallen piece of frostglass","Press F at the first frostglass fragment.");Label(r,1,"Bring it back to the window","Hold Z to W −3. Press F at the other window.");Label(r,2,"Wake the chapel lens","Follow the nave and press F with both axes reset.");break;
case 53:r.story="The stone wolf kept one eye shut for a hundred years. The north wind can still be heard in the hall that it watched with the other.";r.memory="“The wolf turned to face the wind. I never saw it move.”";Label(r,0,"Release the watch hall seal","Follow the wolf tracks and press F at the first seal.");Label(r,1,"Find the other watch hall","Hold C to W +3 and follow the flags to find the silent hall.");Label(r,2,"Answer the second wolf","Follow the aisle and turn right. Press . and F at the second wolf.");break;
case 54:r.story="The spindle turned once each winter. One year its thread caught the light above the mountains and pulled a ribbon down into the workshop.";r.memory="“We knew the northern lights were near. There was green thread on the floor.”";Label(r,0,"Leave an echo at the spindle","Walk to the first spindle mark and press F.");Label(r,1,"Answer the green thread","Hold Z to W −3, then press ] and F. Reset before taking the far path.");break;
}r.hint=r.steps[0].instruction;}
static void Label(Realm r,int i,string title,string guide){r.steps[i].name=title;r.steps[i].instruction=guide;}}
}
