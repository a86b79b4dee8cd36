/*
 * Turns screen touches into the key-style input the rest of the game reads, and draws the mobile
 * screens on a scaled virtual canvas 720 units tall. Each frame ReadTouchControls recomputes the
 * layout and routes every touch by phase to BeginTouch, MoveTouch or EndTouch. BeginTouch binds a
 * finger to a tap target, an on-screen button, the Weave dial, the move stick or camera orbit, in
 * that priority, and later moves and the release act on that binding. Buttons and stick directions
 * land in touchDown and touchHeld by KeyCode, while the dial rotates the frame directly and snaps
 * through pending quarterTurn values that FlushTurns applies. MobileGUI uses the same scale and
 * offset as the touch mapping and draws whichever screen flag is set, falling back to MobileHUD.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Peltarix {
public partial class PeltarixGame : MonoBehaviour {
 void MobileLayout(){
		// Maps the safe area onto a virtual canvas 720 units tall. Aspect below 1.65 also caps the
		// scale by width 1700, so narrow screens shrink to fit. mobileWidth is the virtual width, mobileExtraHeight the
		// extra virtual height beyond 720, and mobileOffset the offset from the top-left.
		var s=Screen.safeArea;bool tall=s.width/s.height<1.65f;mobileScale=tall?Mathf.Min(s.height/720f,s.width/1700f):s.height/720f;
		// Screen y grows upward, so the top inset is Screen.height minus the safe area's yMax.
		// Example: a 2048×1536 safe area has aspect 1.33, so the scale is min(2.13, 1.20) = 1.20,
		// giving mobileWidth 1700 and mobileExtraHeight 555.
		mobileWidth=s.width/mobileScale;mobileExtraHeight=s.height/mobileScale-720f;mobileOffset=new Vector2(s.x,Screen.height-s.yMax);}
	/// <summary>
	/// Inverts y and removes offset and scale, so touches land in the same virtual units as the GUI
	/// matrix in MobileGUI. Example: with scale 1.5, zero offset and a 1080-pixel screen, a touch
	/// at (300,1000) maps to (200,53.3).
	/// </summary>
	Vector2 TouchPoint(Vector2 p)=>new((p.x-mobileOffset.x)/mobileScale,(Screen.height-p.y-mobileOffset.y)/mobileScale);
	/// <summary>
	/// These anchors are measured from the right edge and pushed down by the extra height, so they
	/// stay fixed relative to the bottom-right corner on any aspect.
	/// </summary>
	Vector2 WMinus=>new(mobileWidth-398,388+mobileExtraHeight);
	Vector2 WPlus=>new(mobileWidth-274,388+mobileExtraHeight);
	Vector2 ObservatoryTurn=>new(mobileWidth-520,640+mobileExtraHeight);
	/// <summary>
	/// Order matters: BeginTouch binds a finger to the first button in reach, so Jump wins any
	/// overlap. In the observatory the action button sends LeftControl as "Sink" instead of F.
	/// </summary>
	IEnumerable<TouchButton>TouchButtons(){
		yield return new TouchButton(KeyCode.Space,JumpCenter,62,observatory?"Rise":"Jump");
		if(observatory)yield return new TouchButton(KeyCode.LeftControl,ActCenter,54,"Sink");
		else{ActReady(out var label);yield return new TouchButton(KeyCode.F,ActCenter,54,label);}
		if(realm.region>=2||observatory){yield return new TouchButton(KeyCode.Z,WMinus,40,"W −");yield return new TouchButton(KeyCode.C,WPlus,40,"W +");}
		// Tap keeps plane in 0–5 by taking it modulo 6, so this button sends one of Alpha1 to
		// Alpha6 for the current plane.
		if(observatory)yield return new TouchButton((KeyCode)((int)KeyCode.Alpha1+plane),ObservatoryTurn,50,"Turn");
	}
	/// <summary>
	/// Each key is a case number in Tap. The objective rect is offered only after it has a positive
	/// width, and the two plane controls exist only in the observatory.
	/// </summary>
	IEnumerable<KeyValuePair<int,Rect>>TapTargets(){
		yield return new(1,MenuRect);yield return new(2,ResetRect);yield return new(6,SoundRect);
		if(objectiveRect.width>0)yield return new(3,objectiveRect);
		if(observatory){yield return new(4,new Rect(24,240,230,64));yield return new(5,new Rect(24,316,230,64));}
	}
	void Tap(int target){switch(target){
		case 1:paused=true;break;
		case 2:ResetView(true);break;
		// Uses unscaled time so the 15-second display window keeps running while game time is
		// paused or slowed.
		case 3:objectiveOpen=!objectiveOpen;objectiveUntil=Time.unscaledTime+15;break;
		case 4:plane=(plane+1)%6;break;
		case 5:reversePlane=!reversePlane;break;
		case 6:ToggleSound();break;}}
	/// <summary>
	/// When muted, volume goes back to 0.5, otherwise to 0. The new volume is saved under "music".
	/// </summary>
	public void ToggleSound(){music.volume=music.Muted?0.5f:0;PlayerPrefs.SetFloat("music",music.volume);PlayerPrefs.Save();Notify(music.Muted?"Sound off.":"Sound on.");}
	public void ToggleScore(){music.musicOn=!music.musicOn;PlayerPrefs.SetInt("score",music.musicOn?1:0);PlayerPrefs.Save();}
	public void ToggleEffects(){music.sfxOn=!music.sfxOn;PlayerPrefs.SetInt("sfx",music.sfxOn?1:0);PlayerPrefs.Save();}
	/// <summary>
	/// Returns true within 1.3 units of an active rite, even when the label is "Turn first" or a
	/// plain "Act". At the exit, within 2 units, it returns true only once the quest is complete;
	/// elsewhere it gives "Act" and false.
	/// </summary>
	bool ActReady(out string label){
		label="Act";var quest=CurrentQuest();
		if(quest!=null&&quest.rite!=Rite.None&&Vector4.Distance(player,quest.position)<=1.3f){
			switch(quest.rite){
				case Rite.Lens:case Rite.Resonance:label=OrientationMatches(quest)?"Align":"Turn first";break;
				case Rite.Carry:label="Lift";break;case Rite.Deliver:label=carryingRelic?"Offer":"Act";break;
				case Rite.Mechanism:label="Use";break;case Rite.Echo:label="Echo";break;}
			return true;}
		if(Vector4.Distance(player,realm.exit)<2){label=QuestComplete()?"Enter":"Gate";return QuestComplete();}
		return false;
	}
	void ReadTouchControls(){
		// Both input maps are rebuilt from scratch each frame, so a key in touchHeld stays pressed
		// only while MoveTouch keeps rewriting it.
		touchHeld.Clear();touchDown.Clear();if(!MobileMode)return;MobileLayout();
		// Overlay screens drop all finger bindings so that no touch started in a menu turns into
		// movement once play resumes.
		if(title||intro||paused||map||journal||help||ending||storeOpen){ClearTouches();return;}
		foreach(Touch touch in Input.touches){
			var p=TouchPoint(touch.position);
			// A Began touch also falls through to MoveTouch below, so a new button press lands in
			// both touchDown and touchHeld in its first frame.
			if(touch.phase==TouchPhase.Began)BeginTouch(touch.fingerId,p);
			// Only Ended counts as completed; a Canceled touch releases its bindings but never
			// fires a tap.
			if(touch.phase==TouchPhase.Ended||touch.phase==TouchPhase.Canceled)EndTouch(touch.fingerId,p,touch.phase==TouchPhase.Ended);
			else MoveTouch(touch.fingerId,p);}
		// Pinch works only with exactly two orbit fingers. The first frame only records the
		// distance, since -1 marks no baseline. Example: spreading from 200 to 280 units lowers
		// zoom by 80 × 0.025 = 2, within the 6–24 range.
		if(orbitFingers.Count==2){using var e=orbitFingers.Values.GetEnumerator();e.MoveNext();var a=e.Current;e.MoveNext();
			var distance=Vector2.Distance(a,e.Current);if(pinchDistance>0)zoom=Mathf.Clamp(zoom-(distance-pinchDistance)*0.025f,6,24);pinchDistance=distance;}else pinchDistance=-1;
		// Reverse plane in the observatory is held as a continuous LeftShift press.
		if(observatory&&reversePlane)touchHeld[KeyCode.LeftShift]=1;
	}
	void BeginTouch(int id,Vector2 p){
		// A finger's first hit decides its role for its whole life; later moves never rebind it.
		foreach(var target in TapTargets())if(target.Value.Contains(p)){tapFingers[id]=target.Key;return;}
		// Buttons accept presses 16 units beyond their drawn radius.
		foreach(var button in TouchButtons())if((p-button.center).magnitude<=button.radius+16){touchOwners[id]=button.key;touchDown.Add(button.key);return;}
		// Only one finger can own the dial, within 138 units of its center. Pending snaps are
		// flushed first so a new swipe starts from the settled orientation.
		if(dialFinger<0&&(p-DialCenter).magnitude<=138){dialFinger=id;dialStart=p;dialAxis=-1;dialAngle=0;FlushTurns();return;}
		// The stick zone is the left 42% of the width, below a line that moves down by half the
		// extra height. A second finger there while the stick is taken falls to orbit.
		if(moveFinger<0&&p.x<mobileWidth*0.42f&&p.y>230+mobileExtraHeight*0.5f){moveFinger=id;
			// The origin is clamped inward so the full stick travel fits inside the zone and above
			// the bottom edge.
			stickOrigin=new Vector2(Mathf.Clamp(p.x,118,mobileWidth*0.42f-52),Mathf.Clamp(p.y,230+mobileExtraHeight*0.5f+62.4f,720+mobileExtraHeight-StickRadius-8));stick=Vector2.zero;}
		else orbitFingers[id]=p;
	}
	void MoveTouch(int id,Vector2 p){
		// 78 units of drag is full deflection, with a 0.12 dead zone. Up is negative y, so it maps
		// to W. Example: a drag of (39,−60) gives (0.5,−0.77), which holds D at 0.5 and W at 0.77.
		if(id==moveFinger){stick=Vector2.ClampMagnitude((p-stickOrigin)/78,1);if(stick.magnitude<0.12f)stick=Vector2.zero;touchHeld[KeyCode.D]=Mathf.Max(0,stick.x);touchHeld[KeyCode.A]=Mathf.Max(0,-stick.x);touchHeld[KeyCode.W]=Mathf.Max(0,-stick.y);touchHeld[KeyCode.S]=Mathf.Max(0,stick.y);return;}
		if(id==dialFinger){DragDial(p);return;}
		// The hold survives while the finger stays within the radius plus 44, wider than the press
		// margin, so sliding well off a button releases it.
		if(touchOwners.TryGetValue(id,out var key)){foreach(var b in TouchButtons())if(b.key==key&&(p-b.center).magnitude<=b.radius+44)touchHeld[key]=1;return;}
		// Yaw follows horizontal drag at 0.22 per virtual unit only with a single orbit finger;
		// with two, the gesture is pinch only.
		if(orbitFingers.TryGetValue(id,out var previous)){if(orbitFingers.Count==1)cameraYaw-=(p.x-previous.x)*0.22f;orbitFingers[id]=p;}
	}
	void EndTouch(int id,Vector2 p,bool completed){
		if(id==moveFinger){moveFinger=-1;stick=Vector2.zero;}
		if(id==dialFinger){ReleaseDial();dialFinger=-1;}
		touchOwners.Remove(id);orbitFingers.Remove(id);
		// A tap fires only when the finger lifts inside the same target it started on.
		if(tapFingers.TryGetValue(id,out var tap)){tapFingers.Remove(id);if(completed)foreach(var target in TapTargets())if(target.Key==tap&&target.Value.Contains(p))Tap(tap);}
	}
	/// <summary>
	/// Applies pending snap rotations to the frame in the planes of axes 0/3 and 2/3 and adds them
	/// to the rotation totals.
	/// </summary>
	void FlushTurns(){if(Mathf.Abs(quarterTurn)>0){frame.Rotate(0,3,quarterTurn);rotatedX+=quarterTurn;quarterTurn=0;}if(Mathf.Abs(quarterTurnZ)>0){frame.Rotate(2,3,quarterTurnZ);rotatedZ+=quarterTurnZ;quarterTurnZ=0;}}
	void DragDial(Vector2 p){
		// The axis locks once the drag passes the dead zone, to whichever of horizontal or
		// vertical is larger; it stays locked until release.
		var delta=p-dialStart;if(dialAxis<0&&delta.magnitude>DialDeadZone)dialAxis=Mathf.Abs(delta.x)>=Mathf.Abs(delta.y)?0:1;
		if(dialAxis<0)return;
		// The dead zone is subtracted so rotation starts from zero at the lock point. Upward drag
		// counts as positive for the vertical axis.
		float input=dialAxis==0?delta.x:-delta.y;input=Mathf.Sign(input)*Mathf.Max(0,Mathf.Abs(input)-DialDeadZone);
		// Dragging DialRadius past the dead zone gives a quarter turn. Only the change since the
		// last frame is applied, so the frame's total rotation tracks dialAngle.
		float target=input/DialRadius*(Mathf.PI*0.5f),increment=target-dialAngle;if(Mathf.Abs(increment)<1e-6f)return;
		dialAngle=target;if(dialAxis==0){frame.Rotate(0,3,increment);rotatedX+=increment;}else{frame.Rotate(2,3,increment);rotatedZ+=increment;}
	}
	/// <summary>
	/// Rounds the drag to the nearest 45° and stores the remainder for FlushTurns. Example:
	/// dialAngle 0.9 rad rounds to one step, 0.785, so −0.115 is queued.
	/// </summary>
	void ReleaseDial(){if(dialAxis<0)return;float step=Mathf.PI*0.25f,snap=Mathf.Round(dialAngle/step)*step-dialAngle;if(dialAxis==0)quarterTurn+=snap;else quarterTurnZ+=snap;dialAxis=-1;dialAngle=0;}
	/// <summary>
	/// Wraps into (−180, 180]. Example: 270° becomes −90, and −180 becomes 180.
	/// </summary>
	static int Degrees(float radians){int d=Mathf.RoundToInt(Mathf.Rad2Deg*radians)%360;if(d>180)d-=360;if(d<=-180)d+=360;return d;}
	Color Lin(Color c)=>QualitySettings.activeColorSpace==ColorSpace.Linear?c.linear:c;
	/// <summary>
	/// With a border of zero the rounded rect is filled; otherwise only an outline that many units
	/// wide is drawn.
	/// </summary>
	void Round(Rect r,Color c,float radius,float border=0)=>GUI.DrawTexture(r,Texture2D.whiteTexture,ScaleMode.StretchToFill,true,0,Lin(c),border,radius);
	void Disc(Vector2 center,float radius,Color c,float border=0)=>Round(new Rect(center.x-radius,center.y-radius,radius*2,radius*2),c,radius,border);
	Color Fade(Color c,float a){c.a=a;return c;}
	/// <summary>
	/// Draws a copy offset by 2 units at 55% of the given alpha, then the text, and restores the
	/// shared style's color afterwards.
	/// </summary>
	void Shadowed(Rect r,string text,GUIStyle style,float alpha=1){var old=style.normal.textColor;style.normal.textColor=new Color(0,0,0,0.55f*alpha);GUI.Label(new Rect(r.x+2,r.y+2,r.width,r.height),text,style);style.normal.textColor=Fade(old,old.a*alpha);GUI.Label(r,text,style);style.normal.textColor=old;}
	void MLabel(Rect r,string text,bool large=false){GUI.Label(r,text,large?mobileHeading:mobileText);}
	/// <summary>
	/// Primary buttons use the realm accent and the dark text style; others get a 2-unit light
	/// outline. GUI.enabled is restored so an inactive button does not disable later controls.
	/// </summary>
	bool MButton(Rect r,string text,bool active=true,bool primary=false){Round(r,primary?Fade(realm.accent,0.92f):new Color(0.035f,0.065f,0.085f,active?0.8f:0.45f),Mathf.Min(22,r.height/2));if(!primary)Round(r,new Color(1,1,1,active?0.16f:0.07f),Mathf.Min(22,r.height/2),2);bool old=GUI.enabled;GUI.enabled=active;bool pressed=GUI.Button(r,text,primary?mobileButtonDark:mobileButton);GUI.enabled=old;return pressed;}
	string MobileCaption()=>TouchCaption(QuestCaption());
	/// <summary>
	/// Rewrites keyboard hints into touch wording: B becomes Reset view, C and Z become the W
	/// buttons, J the Journal, and F the action button, including a bare F after "then" or "and".
	/// </summary>
	static string TouchCaption(string caption){caption=Regex.Replace(caption,@"\b(?:reset(?: with)?|press) B\b","tap Reset view",RegexOptions.IgnoreCase);caption=Regex.Replace(caption,@"\b(?:press|hold) ([CZ])\b",m=>m.Groups[1].Value.Equals("C",StringComparison.OrdinalIgnoreCase)?"hold W +":"hold W −",RegexOptions.IgnoreCase);caption=Regex.Replace(caption,@"\bpress J\b","open Journal from Menu",RegexOptions.IgnoreCase);caption=Regex.Replace(caption,@"\bpress F\b|(?<=\bthen )F\b|(?<=\band )F\b","tap the action button",RegexOptions.IgnoreCase);
		// Treat a complete turn instruction as one unit: it must not also become
		// a second, weaker instruction when a later sentence mentions "Q/E".
		caption=Regex.Replace(caption,@"(?:\bpress\s+|(?<=,\s))(?<half>shift\s*\+\s*)?(?<turn>[\]\[.,])(?=\s|[.,!?]|$)(?:\s+(?:for|to turn)\s+(?:XW|ZW)\s*[+−-]?\d+°)?",m=>{char key=m.Groups["turn"].Value[0];bool xw=key is(']'or'['),half=m.Groups["half"].Success;
				string direction=key switch{']'=>"right",'['=>"left",'.'=>"up",_=>"down"};
				return "swipe "+direction+" on the dial for "+(xw?"XW ":"ZW ")+(xw&&!half?"90":"45")+"°";},RegexOptions.IgnoreCase);
		// Removes leftover " with <key>" phrases that have no touch equivalent.
		caption=Regex.Replace(caption," with [\\]\\[GTQE](?=[ .,!]|$)","");
		// Capitalizes the first letter at the start, after a newline, or after ". ", which the
		// rewrites can leave in lowercase.
		return Regex.Replace(caption,@"(^|\n|\. )([a-z])",m=>m.Groups[1].Value+m.Groups[2].Value.ToUpperInvariant());
	}
	/// <summary>
	/// The styles are built once; a non-null mobileText marks them as done.
	/// </summary>
	void MobileStyles(){if(mobileText!=null)return;mobileSymbols=Resources.Load<Font>("Fonts/NotoSansSymbols2-Regular");mobileText=new GUIStyle(body){fontSize=26,wordWrap=true};mobileSmall=new GUIStyle(body){fontSize=21,wordWrap=false};mobileHeading=new GUIStyle(heading){fontSize=40,wordWrap=true};mobileTitle=new GUIStyle(heading){fontSize=76};mobileButton=new GUIStyle(button){fontSize=27,wordWrap=true,alignment=TextAnchor.MiddleCenter};mobileButtonDark=new GUIStyle(mobileButton){normal={textColor=new Color(.06f,.08f,.09f)},hover={textColor=Color.black}};}
	/// <summary>
	/// Centers a column up to 1100 wide with 24-unit margins. Example: width 1280 gives left 90 and
	/// width 1100; width 1000 gives left 24 and width 952.
	/// </summary>
	void MobileGUI(){MobileLayout();MobileStyles();GUI.matrix=Matrix4x4.TRS(new Vector3(mobileOffset.x,mobileOffset.y,0),Quaternion.identity,new Vector3(mobileScale,mobileScale,1));float left=Mathf.Max(24,(mobileWidth-1100)/2),width=Mathf.Min(mobileWidth-48,1100);
		// Menu screens shift the canvas down by half the extra height so the 720-unit layout sits
		// vertically centered.
		if(title||intro||paused||map||journal||help||ending){GUI.matrix=Matrix4x4.TRS(new Vector3(mobileOffset.x,mobileOffset.y+mobileExtraHeight*mobileScale*0.5f,0),Quaternion.identity,new Vector3(mobileScale,mobileScale,1));var game=GUI.matrix;GUI.matrix=Matrix4x4.identity;
			/* Global paper covers the whole device, including the metadata strip at
			   top and the bottom home area.  Drawing it under the ordinary GUI
			   matrix keeps every title/history/menu surface on one paper layer. */
			if(titleArt)GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),titleArt,ScaleMode.ScaleAndCrop);
		// The veil is lighter on the title and intro screens and darker over the other menus.
		Panel(new Rect(0,0,Screen.width,Screen.height),new Color(.015f,.03f,.045f,(title||intro)?.25f:.62f));GUI.matrix=game;}
		if(title){float column=Mathf.Min(760,mobileWidth*.56f);Round(new Rect(24,24,column,672),new Color(.02f,.04f,.06f,.72f),28);
			Shadowed(new Rect(60,58,column-70,100),"Peltarix II",mobileTitle);Shadowed(new Rect(64,160,column-80,40),"THE INKBOUND REALMS  ·  a four-dimensional fantasy",mobileSmall);
			Shadowed(new Rect(64,226,column-90,150),"A kingdom slipped into a direction no one remembers how to see. Walk, turn the world through 4D, and bring it home.",mobileText);
			bool continuing=save.unlocked>0||save.lights[0]>0;if(MButton(new Rect(60,420,column-72,96),continuing?"Continue your journey":"Begin the journey",true,true)){title=false;intro=true;music.Chime(0);}if(MButton(new Rect(60,536,column-72,84),"How to play",true,false)){title=false;help=true;}return;}
		if(storeOpen){StoreGUI(left,width);return;}
		if(intro){float column=Mathf.Min(820,mobileWidth*.6f);Round(new Rect(24,24,column,672),new Color(.02f,.04f,.06f,.74f),28);Round(new Rect(56,58,140,4),realm.accent,2);
			Shadowed(new Rect(56,76,column-70,40),Chronicle.Names[realm.region].ToUpperInvariant()+"  ·  "+(realm.chamber+1)+" / 17",mobileSmall);Shadowed(new Rect(54,118,column-70,110),realm.name,mobileHeading);
			Shadowed(new Rect(56,236,column-80,300),MobileCaption(),mobileText);if(MButton(new Rect(56,560,column-64,100),"Enter the chamber",true,true))intro=false;return;}
		if(map){Round(new Rect(left-12,12,width+24,696),new Color(.02f,.04f,.06f,.78f),28);MLabel(new Rect(left,24,width,65),Campaign.RegionNames[mapRegion],true);
			if(MButton(new Rect(left,100,190,80),"‹  Realm",mapRegion>0)){mapRegion--;mobilePage=0;}if(MButton(new Rect(left+width-190,100,190,80),"Realm  ›",mapRegion<7)){mapRegion++;mobilePage=0;}
			// Four rows per page over 17 chambers, so page 4 shows only chamber 17. A chamber
			// counts as complete when all of its Chronicle.Count bits are lit, e.g. a count of 3
			// needs 7. The map closes only if TryEnter succeeds.
			for(int row=0;row<4;row++){int local=mobilePage*4+row;if(local>=17)break;int index=mapRegion*17+local;bool complete=save.lights[index]==(1<<Chronicle.Count(index))-1;if(MButton(new Rect(left,204+row*92,width,82),index<=save.unlocked?(local+1)+"  ·  "+Campaign.Title(index)+(complete?"   ✓":""):"◇  Undiscovered chamber",index<=save.unlocked)&&TryEnter(index))map=false;}
			if(MButton(new Rect(left,604,200,84),"Back",true,true))map=false;
			if(!RealmOpen(mapRegion)&&MButton(new Rect(left+214,604,Mathf.Max(160,width-628),84),"Unlock realm",true,true))OpenStore(mapRegion);
			if(MButton(new Rect(left+width-400,604,190,84),"‹  Page",mobilePage>0))mobilePage--;if(MButton(new Rect(left+width-190,604,190,84),"Page  ›",mobilePage<4))mobilePage++;return;}
		// 136 pages, one per chamber across the eight regions. Memory text appears only once that
		// memory is recorded.
		if(journal){int page=Mathf.Clamp(journalPage,0,135);Round(new Rect(left-12,12,width+24,696),new Color(.02f,.04f,.06f,.78f),28);MLabel(new Rect(left,38,width,80),"The Wayfarer’s journal",true);MLabel(new Rect(left,140,width,90),(page+1)+"  ·  "+(page<=save.unlocked?Campaign.Title(page):"Unwritten"));MLabel(new Rect(left,240,width,260),save.memories[page]?Realm.Make(page).memory:"A memory waits beyond the visible world.");
			if(MButton(new Rect(left,592,200,90),"Back",true,true))journal=false;if(MButton(new Rect(left+width-400,592,190,90),"‹  Earlier",page>0))journalPage--;if(MButton(new Rect(left+width-190,592,190,90),"Later  ›",page<135))journalPage++;return;}
		if(help){Round(new Rect(left-12,12,width+24,696),new Color(.02f,.04f,.06f,.8f),28);MLabel(new Rect(left,28,width,70),"A new direction",true);
			MLabel(new Rect(left,100,width,470),"You see a 3D slice of a world with four spatial directions. W is the depth outside that slice.\n\n•  Drag your left thumb to walk. Tap Jump or the glowing action button.\n•  Swipe the pink Weave dial sideways for XW, or vertically for ZW. It settles at 45° steps.\n•  An XW quarter-turn lets you walk sideways along W. Later realms add W + and W − buttons.\n•  Drag the scene to look around. Pinch to zoom.\n•  Tap Reset view to restore the ordinary viewing angle while staying at your current W depth.");
			if(MButton(new Rect(left,596,width*.55f,90),"Ready to explore",true,true))help=false;if(MButton(new Rect(left+width*.58f,596,width*.42f,90),"Privacy & support",true,false))Application.OpenURL(PrivacyUrl);return;}
		if(ending){Round(new Rect(left-12,60,width+24,600),new Color(.02f,.04f,.06f,.78f),28);MLabel(new Rect(left,100,width,100),"The world remembers.",true);MLabel(new Rect(left,220,width,200),"136 chambers restored. The eight threads are home. You have learned to reach the unseen world.");
			if(MButton(new Rect(left,520,width,100),"Keep exploring",true,true)){ending=false;map=true;mapRegion=realm.region;}return;}
		// Two columns of buttons in rows 100 units apart, starting at 96.
		if(paused){Round(new Rect(left-12,8,width+24,704),new Color(.02f,.04f,.06f,.8f),28);MLabel(new Rect(left,16,width,68),"Between the worlds",true);float gap=20,half=(width-gap)/2;float y0=96,y1=y0+100,y2=y1+100,y3=y2+100,y4=y3+100,y5=y4+100;
			if(MButton(new Rect(left,y0,half,84),"Resume",true,true))paused=false;if(MButton(new Rect(left+half+gap,y0,half,84),"Chambers",true,false)){paused=false;map=true;mapRegion=realm.region;mobilePage=realm.chamber/4;}
			if(MButton(new Rect(left,y1,half,84),"Journal",true,false)){paused=false;journal=true;journalPage=realmIndex;}if(MButton(new Rect(left+half+gap,y1,half,84),"How to play",true,false)){paused=false;help=true;}
			if(MButton(new Rect(left,y2,half,84),"Reset view",true,false)){ResetView(true);paused=false;}if(MButton(new Rect(left+half+gap,y2,half,84),"Return to arrival",true,false)){player=realm.start;yVelocity=0;ResetView(false);Notify("Returned to the arrival stone. Your discoveries are safe.");paused=false;}
			// Leaving the observatory also sends the player back to the realm start.
			if(MButton(new Rect(left,y3,half,84),observatory?"Leave Observatory":"Observatory · free flight",true,false)){observatory=!observatory;ResetView(false);if(!observatory){player=realm.start;yVelocity=0;}paused=false;}if(MButton(new Rect(left+half+gap,y3,half,84),"Title screen",true,false)){paused=false;title=true;}
			// These buttons step zoom by 2 within the same 6–24 range as pinch.
			if(MButton(new Rect(left,y4,half,84),WeaveStore.Enabled?"Unlock realms":"Zoom closer",true,false)){if(WeaveStore.Enabled)OpenStore(0);else zoom=Mathf.Max(6,zoom-2);}
			if(MButton(new Rect(left+half+gap,y4,half,84),"Zoom farther",true,false))zoom=Mathf.Min(24,zoom+2);
			// The bottom row splits into four columns when the achievements button is available,
			// otherwise three.
			int columns=PeltarixPlayGames.Available?4:3;float w=(width-gap*(columns-1))/columns;
			if(MButton(new Rect(left,y5,w,84),music.Muted?"Sound: off":"Sound: on",true,false))ToggleSound();if(MButton(new Rect(left+w+gap,y5,w,84),music.musicOn?"Music: on":"Music: off",true,false))ToggleScore();
			if(MButton(new Rect(left+2*(w+gap),y5,w,84),music.sfxOn?"Effects: on":"Effects: off",true,false))ToggleEffects();
			if(PeltarixPlayGames.Available&&MButton(new Rect(left+3*(w+gap),y5,w,84),"Achievements",true,false))PeltarixPlayGames.Instance?.ShowAchievements();
			return;}
		MobileHUD();
	}
}
}
