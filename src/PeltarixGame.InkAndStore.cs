/*
 * Builds the ink-styled title, arrival and HUD screens, dresses each chamber with a keeper,
 * banners and a backdrop, and gates realms behind store purchases. The scene builders take their
 * bearings from the flattened direction between realm.start and the first quest step. Every GUI
 * draw method first calls InkStyles, which builds the shared styles and gradient textures only
 * once. A realm holds 17 chambers, so the region is index/17. MonetizationInit must run before
 * RealmOpen, and TryEnter sends a locked region to the store screen, which closes itself once that
 * region opens.
 */
using System;
using UnityEngine;
namespace Peltarix { public partial class PeltarixGame : MonoBehaviour {
 /// <summary>
 /// P toggles the HUD. The arrow keys turn the camera at 76 degrees per second. Off mobile, a
 /// right-drag adds three times the raw mouse X, and each scroll notch moves zoom by .54, clamped
 /// to 3.4–10.5. The keeper animates only while keeperMotion is set.
 /// </summary>
 void ReadOrbit(float dt){if(Down(KeyCode.P))hideInkHUD=!hideInkHUD; cameraYaw+=(Held(KeyCode.RightArrow)-Held(KeyCode.LeftArrow))*dt*76; if(!MobileMode){if(Input.GetMouseButton(1))cameraYaw+=Input.GetAxisRaw("Mouse X")*3f; zoom=Mathf.Clamp(zoom-Input.mouseScrollDelta.y*.54f,3.4f,10.5f);} CameraUpdate(); if(keeperMotion)keeperMotion.Animate(0,true,0,dt,0);}
 void BuildInkChamber(){
  foreach(var rig in avatar.GetComponentsInChildren<LineRenderer>())rig.enabled=false; foreach(var hexLight in avatar.GetComponentsInChildren<Light>())hexLight.enabled=false;
  // The bearing is flattened to XZ. Below a squared length of .05 it falls back to world forward
  // so that Normalize never sees a near-zero vector.
  Vector3 forward=realm.steps[0].position-realm.start;forward.y=0;if(forward.sqrMagnitude<.05f)forward=Vector3.forward;forward.Normalize();
  // Clearing keeperMotion here stops ReadOrbit from animating a keeper left over from the previous
  // chamber.
  cameraYaw=Mathf.Atan2(forward.x,forward.z)*Mathf.Rad2Deg;facing=cameraYaw+180f;zoom=6.2f;cameraArm=1f;cameraSettled=false;keeperMotion=null;
  // Chamber 0 gets no keeper or banners. The offsets have w=0, so placements keep the start's w
  // and y.
  if(realm.index==0)return;var side=Vector3.Cross(Vector3.up,forward);float baseYaw=cameraYaw;Vector4 sideways=new Vector4(side.x,0,side.z,0),along=new Vector4(forward.x,0,forward.z,0);
  // Up to eight candidate spots are tried. The forward distance grows .64 every two trials, the
  // side offset grows .06 per trial and alternates side each trial, and chamber parity picks the
  // first side. Example: even chamber, trial 3 gives 2.79 forward and 1.73 to the negative side.
  int sign=realm.chamber%2==0?1:-1;for(int trial=0;trial<8;trial++){Vector4 pos=realm.start+along*(2.15f+trial/2*.64f)+sideways*(1.55f+trial*.06f)*sign*(trial%2==0?1:-1);
   if(realm.index==1&&trial==0)pos=new Vector4(-7.55f,0,-7.05f,0); if(realm.index==2&&trial==0)pos=new Vector4(-7.3f,0,-6.1f,0);
   // A rejected spot moves on to the next trial. If model creation fails, the loop stops with no
   // keeper.
   if(!InkDressingSpot(pos))continue;var host=new GameObject(InkChronicle.Keepers[realm.region]).transform;host.SetParent(root,false);var body=WayfarerModel.Create(host,realm.region,realm.chamber,true);if(!body)break;
   // Scale varies by region. Region 5 gives .96+2*.075=1.11 wide and 1.02+1*.055=1.075 tall.
   body.localScale=new Vector3(.96f+realm.region%3*.075f,1.02f+realm.region%4*.055f,1);keeperMotion=body.GetComponent<WayfarerMotion>();RealmWardrobe.DressKeeper(keeperMotion,realm.region,realm.chamber,InkAtmosphere.Accent(realm.region));
   // The keeper turns 14 to 30 degrees from the base yaw toward the chosen side. The break keeps
   // it to one keeper per chamber.
   var prop=new Prop{t=host,p=pos,scale=1,yaw=baseYaw+sign*(14+realm.chamber%5*4),radius=.74f};AttachPropSolids(prop,"Chamber keeper",null);detailedProps.Add(prop);break;}
  // Three banners sit 4.5, 7.2 and 9.9 ahead on alternating sides, 2.65 to 3.73 out. A rejected
  // slot is skipped, not retried.
  for(int slot=0;slot<3;slot++){Vector4 pos=realm.start+along*(4.5f+slot*2.7f)+sideways*((2.65f+realm.chamber%4*.36f)*(slot%2==0?sign:-sign));if(!InkDressingSpot(pos))continue;
   var banner=InkWardrobe.Banner(root,realm.region,realm.chamber,slot,InkAtmosphere.Accent(realm.region));
   detailedProps.Add(new Prop{t=banner,p=pos,scale=1,yaw=cameraYaw+20+slot*27,radius=1.45f});}
 }
 /// <summary>
 /// The GUI matrix is rotated 45 degrees about the square's centre and then restored, so later GUI
 /// calls draw unrotated.
 /// </summary>
 void Diamond(float x,float y,Color color,float size){var old=GUI.matrix;var pivot=new Vector3(x,y,0);GUI.matrix=old*Matrix4x4.TRS(pivot,Quaternion.Euler(0,0,45),Vector3.one)*Matrix4x4.Translate(-pivot);Panel(new Rect(x-size/2,y-size/2,size,size),color);GUI.matrix=old;}
 /// <summary>
 /// A spot needs a 4-D distance of at least 1.7 from every quest step.
 /// </summary>
 bool InkDressingSpot(Vector4 pos){if(Blocked(pos))return false;foreach(var quest in realm.steps)if(Vector4.Distance(quest.position,pos)<1.7f)return false;
  // The spot must also rest within .06 of the top of a solid box named Foundation, with margins of
  // .55 in x and z and .45 in w from its edges. With no such box, it is rejected.
  foreach(var box in realm.boxes)if(box.solid&&box.name=="Foundation"&&Mathf.Abs(box.center.y+box.half.y-pos.y)<=.06f&&Mathf.Abs(box.center.x-pos.x)<box.half.x-.55f&&Mathf.Abs(box.center.z-pos.z)<box.half.z-.55f&&Mathf.Abs(box.center.w-pos.w)<box.half.w-.45f)return true;return false;}
 /// <summary>
 /// The null check on inkName makes this run once. The order matters because later styles copy
 /// earlier ones, such as inkQuote from inkName and hudHelp from hudMeta.
 /// </summary>
 void InkStyles(){if(inkName!=null)return;inkCover=Resources.Load<Texture2D>("FirstLight");inkName=new GUIStyle(heading){fontSize=43,normal={textColor=Parchment}};inkMeta=new GUIStyle(small){fontSize=13,normal={textColor=Realm.Hex("E0B397")}};
  inkText=new GUIStyle(body){fontSize=19,normal={textColor=Parchment}};inkQuote=new GUIStyle(inkName){fontSize=31};inkCentered=new GUIStyle(inkMeta){alignment=TextAnchor.MiddleCenter};
  hudName=new GUIStyle(inkName){fontSize=34,wordWrap=false,normal={textColor=Realm.Hex("FFF2DC")}};hudMeta=new GUIStyle(inkMeta){fontSize=12,wordWrap=false,normal={textColor=Realm.Hex("FAE5C8")}};
  hudInfo=new GUIStyle(inkText){fontSize=16,wordWrap=true,normal={textColor=Realm.Hex("FFF1DB")}};hudHelp=new GUIStyle(hudMeta){alignment=TextAnchor.UpperRight};
  topShade=HudGradient(true);bottomShade=HudGradient(false);}
 void DrawInkTitle(){InkStyles();if(inkCover)GUI.DrawTexture(new Rect(0,0,1440,900),inkCover,ScaleMode.ScaleAndCrop);Panel(new Rect(0,0,655,900),new Color(.04f,.042f,.035f,.88f));Panel(new Rect(68,95,40,4),Vermilion);
  Label(68,120,500,25,"MAREN HOLLOWAY   /   THE SECOND EDITION",inkMeta);Label(62,190,590,122,"Peltarix II",new GUIStyle(inkName){fontSize=90});Label(68,311,535,65,"The Inkbound Realms",inkName);
  Line(68,404,457,new Color(.82f,.73f,.58f,.55f));Label(68,440,460,110,"There are roads the eye can follow, and roads the world must turn to reveal.",inkQuote);
  // The continue wording appears once any chamber is unlocked or the first light is above zero.
  if(Btn(new Rect(68,600,370,54),save.unlocked>0||save.lights[0]>0?"Continue the journey   →":"Enter the Inkbound Realms   →",true)){title=false;intro=true;music.Chime(0);}
  if(Btn(new Rect(68,669,185,43),"Field controls",true)){title=false;help=true;}Label(68,805,490,45,"136 CHAMBERS   /   8 REALMS   /   4 SPATIAL DIMENSIONS",inkMeta);}
 void DrawInkArrival(){InkStyles();Panel(new Rect(0,0,1440,900),new Color(.035f,.039f,.03f,.46f));Panel(new Rect(66,99,567,680),InkPanel);Panel(new Rect(66,99,3,680),Vermilion);
  // The chamber number is shown two-digit, so chamber 4 reads "05 OF 17".
  Label(104,132,480,40,$"{Chronicle.Names[realm.region].ToUpperInvariant()}    /    {realm.chamber+1:00} OF 17",inkMeta);Label(100,193,485,129,realm.name,new GUIStyle(inkName){fontSize=57});
  Line(104,338,440,new Color(.82f,.73f,.58f,.35f));Label(104,375,456,168,"“"+InkChronicle.Lines[realmIndex]+"”",inkQuote);Label(104,547,461,40,"— "+InkChronicle.Keepers[realm.region],inkMeta);
  // A null current quest means every rite is done, so the text points to the gate instead.
  Label(104,601,454,68,CurrentQuest()?.instruction??"The rites are restored. Find the departure gate.",inkText);
  if(Btn(new Rect(104,691,365,52),"Begin the chamber   →",true))intro=false;}
 /// <summary>
 /// A 1×32 strip with clamped wrap, stretched across the screen.
 /// </summary>
 static Texture2D HudGradient(bool top){Texture2D image=new Texture2D(1,32,TextureFormat.RGBA32,false);image.wrapMode=TextureWrapMode.Clamp;
  // Alpha is t^1.65×.67, and the top variant is darkest at y=31. At t=.5 alpha is about .21.
  // Apply(false,true) drops mipmaps and CPU readability.
  for(int y=0;y<32;y++){float t=(top?y:31-y)/31f;image.SetPixel(0,y,new Color(.027f,.033f,.043f,Mathf.Pow(t,1.65f)*.67f));}image.Apply(false,true);return image;}
 /// <summary>
 /// The style is shared, so its colour must be restored before the real draw. Otherwise every later
 /// label would render black.
 /// </summary>
 void HudLabel(Rect rect,string value,GUIStyle style){Color old=style.normal.textColor;style.normal.textColor=new Color(0,0,0,.72f);var offset=rect;offset.y+=1.5f;offset.x+=.8f;GUI.Label(offset,value,style);style.normal.textColor=old;GUI.Label(rect,value,style);}
 /// <summary>
 /// The target is the current step, or the exit once the rites are done, expressed in the rotated
 /// frame's local axes.
 /// </summary>
 void DrawInkHUD(){if(hideInkHUD)return;InkStyles();var step=CurrentQuest();Vector4 target=step!=null?step.position:realm.exit;Vector4 local=frame.Local(target-player);
  // A w offset above .85 counts as outside the slice. Heading is the signed XZ angle from the
  // camera yaw to the target, in the range -180 to 180.
  bool outside=Mathf.Abs(local.w)>.85f;float heading=Mathf.DeltaAngle(cameraYaw,Mathf.Atan2(local.x,local.z)*Mathf.Rad2Deg);float meters=local.magnitude;
  GUI.DrawTexture(new Rect(0,0,1440,111),topShade);GUI.DrawTexture(new Rect(0,768,1440,132),bottomShade);
  HudLabel(new Rect(31,18,417,20),$"{Chronicle.Names[realm.region].ToUpperInvariant()}  ·  {realm.chamber+1:00}",hudMeta);HudLabel(new Rect(29,35,500,51),realm.name,hudName);
  HudLabel(new Rect(1000,20,408,24),$"XW {rotatedX*Mathf.Rad2Deg:+0;-0;0}°     ZW {rotatedZ*Mathf.Rad2Deg:+0;-0;0}°     ΔW {local.w:+0.0;-0.0;0.0}",hudHelp);
  HudLabel(new Rect(1000,42,408,24),$"{(outside?"OUTSIDE SLICE":"IN SLICE")}   ·   {meters:0.0} M",hudHelp);
  // The compass uses 3.9 pixels per degree, clamped to ±112. The diamond pins at the edge beyond
  // about 28.7 degrees and turns vermilion when outside the slice.
  float x=720+Mathf.Clamp(heading*3.9f,-112,112);Line(600,39,240,new Color(.96f,.91f,.8f,.43f));Panel(new Rect(719,36,2,7),new Color(.96f,.91f,.8f,.59f));Diamond(x,40,outside?Vermilion:Parchment,7);
  // A single floating marker appears only when the target is roughly ahead in the 3-D view.
  if(!outside&&Mathf.Abs(heading)<55&&meters>1.35f){Vector3 screen=cam.WorldToScreenPoint((Vector3)frame.Local(target-new Vector4(player.x,0,player.z,player.w))+Vector3.up*1.3f);float sx=(screen.x-(Screen.width-1440*uiScale)/2)/uiScale,sy=(Screen.height-screen.y-(Screen.height-900*uiScale)/2)/uiScale;if(screen.z>0&&sx>75&&sx<1365&&sy>105&&sy<750){Diamond(sx,sy,InkPanel,9);Diamond(sx,sy,Parchment,5);}}
  string line=step==null?"DEPARTURE":$"RITE {QuestIndex()+1}/{realm.steps.Count}  ·  {step.rite.ToString().ToUpperInvariant()}";
  HudLabel(new Rect(32,818,592,20),line,hudMeta);HudLabel(new Rect(32,839,850,43),QuestCaption(),hudInfo);
  DrawWeaveControls();HudLabel(new Rect(976,872,431,20),"WASD  WALK  ·  RIGHT-DRAG  ORBIT  ·  H  HELP",hudHelp);
  if(Time.unscaledTime<toastUntil)HudLabel(new Rect(462,777,516,33),toast,inkCentered);
 }
 /// <summary>
 /// Turns are stored in radians: 90 degrees for XW and 45 degrees for ZW.
 /// </summary>
 void DrawWeaveControls(){if(Btn(new Rect(974,786,85,33),"XW −90°",true))quarterTurn-=Mathf.PI/2;if(Btn(new Rect(1065,786,85,33),"XW +90°",true))quarterTurn+=Mathf.PI/2;
  if(Btn(new Rect(1156,786,85,33),"ZW −45°",true))quarterTurnZ-=Mathf.PI/4;if(Btn(new Rect(1247,786,85,33),"ZW +45°",true))quarterTurnZ+=Mathf.PI/4;if(Btn(new Rect(1338,786,68,33),"Reset",true))ResetView(true);
  // Interact falls back to activating the gate when no quest interaction happens.
  if(Btn(new Rect(974,827,91,33),"Jump",true))jumpQueued=Time.time;if(Btn(new Rect(1071,827,116,33),"Interact",true)&&!InteractQuest())ActivateGate();if(Btn(new Rect(1193,827,126,33),"Chambers",true)){map=true;mapRegion=realm.region;}
  if(Btn(new Rect(1325,827,81,33),"Help",true))help=true;}
 // Monetization. The Vernal Abbey (realm 0) is free; each other realm and the rest of the journey
 // are a one-time purchase.
 static string TermsUrl=> Application.platform==RuntimePlatform.Android?"https://play.google.com/intl/en_us/about/play-terms/":"https://www.apple.com/legal/internet-services/itunes/dev/stdeula/";
 /// <summary>
 /// The grandfather value is written only on first run: the number of whole realms unlocked then.
 /// Unlocked 40 gives 2. Later progress never changes it.
 /// </summary>
 void MonetizationInit(){store=WeaveStore.Create();if(!PlayerPrefs.HasKey("af_grand")){PlayerPrefs.SetInt("af_grand",save.unlocked/17);PlayerPrefs.Save();}grandRegion=PlayerPrefs.GetInt("af_grand",0);}
 /// <summary>
 /// A region is open when the store is disabled, when it is within the grandfathered count, or when
 /// it is owned.
 /// </summary>
 public bool RealmOpen(int region){return !WeaveStore.Enabled||region<=grandRegion||store!=null&&store.RealmOwned(region);}
 /// <summary>
 /// A locked region clamps the index to at most 16, the last chamber of the first realm.
 /// </summary>
 int StartChamber(int i){return RealmOpen(i/17)?i:Mathf.Min(i,16);}
 /// <summary>
 /// Chamber 40 maps to region 2. A locked region opens the store without loading anything.
 /// </summary>
 bool TryEnter(int i){int region=i/17;if(!RealmOpen(region)){OpenStore(region);return false;}LoadRealm(i);return true;}
 /// <summary>
 /// Other overlays are closed so that only the store draws.
 /// </summary>
 void OpenStore(int region){storeRealm=region;storeOpen=true;paused=map=journal=help=false;if(store!=null)store.status="";}
 /// <summary>
 /// Returns true only when the price button is pressed and no purchase is in progress. Owned cards
 /// return false.
 /// </summary>
 bool StoreCard(Rect r,string title,string body,string price,string id,bool owned,bool primary=false){
  // A clear card per product: a badge for ownership, and a single button when purchasable.
  Round(r,new Color(.02f,.04f,.06f,.62f),22,0);Round(r,new Color(1,1,1,primary?.28f:.14f),22,2);
  Shadowed(new Rect(r.x+22,r.y+12,r.width-230,40),title,new GUIStyle(mobileText){fontStyle=FontStyle.Bold,wordWrap=false},1);
  Shadowed(new Rect(r.x+22,r.y+48,r.width-240,r.height-50),body,new GUIStyle(mobileSmall){wordWrap=true,fontSize=Mathf.RoundToInt(mobileSmall.fontSize*.9f)},1);
  if(owned){Shadowed(new Rect(r.x+r.width-200,r.y+r.height/2-18,180,36),"✓ Unlocked",mobileText,1);return false;}
  return MButton(new Rect(r.x+r.width-200,r.y+r.height/2-34,180,68),store.busy?"…":price,true,true)&&!store.busy;
 }
 void StoreGUI(float left,float width){float usable=width;
  Round(new Rect(left-12,8,width+24,704),new Color(.02f,.04f,.06f,.86f),28,0);string name=Chronicle.Names[Mathf.Clamp(storeRealm,0,7)];
  MLabel(new Rect(left,14,width-140,56),"Unlock the realms",true);if(MButton(new Rect(left+width-130,18,130,60),"Close",true,false))storeOpen=false;
  Shadowed(new Rect(left,70,width,34),storeRealm>0&&!RealmOpen(storeRealm)?name+" lies beyond this gate. Choose a realm pass or unlock the full journey.":"Continue your journey beyond the Vernal Abbey.",mobileSmall,1);
  // With no requested realm, the card offers the region after the current one, clamped to 1–7.
  int next=storeRealm>0?storeRealm:Mathf.Clamp(realm.region+1,1,7);
  if(StoreCard(new Rect(left,148,usable,128),"The Complete Weave","All seven remaining realms and 119 chambers.",store.Price("af2.weave.complete"),"af2.weave.complete",store.owned.Contains("af2.weave.complete"),true))store.Buy("af2.weave.complete");
  if(StoreCard(new Rect(left,292,usable,128),Chronicle.Names[next],"This realm and its 17 chambers.",store.Price(WeaveStore.RealmId(next)),WeaveStore.RealmId(next),store.RealmOwned(next)||next<=grandRegion,false))store.Buy(WeaveStore.RealmId(next));
  // Three equal buttons with 8-pixel gaps.
  float w=(width-16)/3;if(MButton(new Rect(left,454,w,76),"Restore purchases",!store.busy,false))store.Restore();
  if(MButton(new Rect(left+w+8,454,w,76),"Terms of Use",true,false))Application.OpenURL(TermsUrl);
  if(MButton(new Rect(left+2*(w+8),454,w,76),"Privacy Policy",true,false))Application.OpenURL(PrivacyUrl);
  // A non-empty store status replaces the payment disclosure.
  Shadowed(new Rect(left,566,width,70),store.status!=""?store.status:PaymentDisclosure,new GUIStyle(mobileSmall){wordWrap=true},1);
  // Once the requested realm opens, the store closes. It loads that realm's first chamber only if
  // the player is before it and has unlocked that far.
  if(storeRealm>0&&RealmOpen(storeRealm)){storeOpen=false;int start=storeRealm*17;if(realmIndex<start&&save.unlocked>=start){LoadRealm(start);Notify(name+" is open. Welcome.");}}
 }
 void BuildMountainSet(){
  // The same flattened bearing as the chamber dressing, with the anchors reset per chamber.
  terrainAnchors.Clear();Vector3 toGoal=realm.steps[0].position-realm.start;toGoal.y=0;if(toGoal.sqrMagnitude<.05f)toGoal=Vector3.forward;toGoal.Normalize();
  // The horizon is built for every chamber before the per-chamber set.
  var sideways=Vector3.Cross(Vector3.up,toGoal);BuildRegionalHorizon(toGoal,sideways);if(realm.index==0){BuildAbbeyApproach();return;}
  if(realm.index==1){BuildRosehouse();return;}if(realm.index==2){BuildEchoGarden();return;}
  if(realm.index==3){BuildRainBell();return;}if(realm.index==4){BuildHangingOrchard();return;}
  if(realm.index==5){BuildGlassSeed();return;}
  if(realm.index==6){BuildMossChoir();return;}if(realm.index==7){BuildSwanStair();return;}
  if(realm.index==8){BuildThornlessPrison();return;}if(realm.index==9){BuildFourfoldLily();return;}
  if(realm.index==10){BuildPerfumersPassage();return;}
  // Beyond 10, chambers share builders by index range.
  if(realm.index>=11&&realm.index<=13){BuildVernalCrossing();return;}
  if(realm.index>=14&&realm.index<=16){BuildVernalFinale();return;}
  if(realm.index>=17&&realm.index<=20){BuildSolsticeEntry();return;}
  if(realm.index>=21&&realm.index<=24){BuildSolsticeInterior();return;}
  if(realm.index>=25&&realm.index<=28){BuildSolsticeLandmarks();return;}
  if(realm.index>=29&&realm.index<=33){BuildSolsticeSummit();return;}
  if(realm.index>=34&&realm.index<=37){BuildVesperEntry();return;}
  if(realm.index>=38&&realm.index<=41){BuildVesperMiddle();return;}
  if(realm.index>=42&&realm.index<=45){BuildVesperVaults();return;}
  if(realm.index>=46&&realm.index<=50){BuildVesperFinale();return;}
  if(realm.index>=51&&realm.index<=54){BuildRimeEntry();return;}
  if(realm.index>=55&&realm.index<=58){BuildRimeCrossings();return;}
  if(realm.index>=59&&realm.index<=67){BuildRimeLandmarks();return;}
  if(realm.index>=68&&realm.index<=71){BuildTidalEntry();return;}
  if(realm.index>=72&&realm.index<=75){BuildTidalMiddle();return;}
  if(realm.index>=76&&realm.index<=84){BuildTidalLandmarks();return;}
  if(realm.index>=85&&realm.index<=88){BuildCinderEntry();return;}
  if(realm.index>=89&&realm.index<=92){BuildCinderCrossings();return;}
  if(realm.index>=93&&realm.index<=101){BuildCinderLandmarks();return;}
  if(realm.index>=102&&realm.index<=105){BuildMycelEntry();return;}
  if(realm.index>=106&&realm.index<=118){BuildMycelLandmarks();return;}
  if(realm.index>=119){BuildAstralConcord();return;}
  // Four scans ring the start, slanted 0 to 21 degrees by chamber.
  float slant=(realm.chamber%4)*7;Vector3 center=realm.start;
  for(int i=0;i<4;i++){
   // Pairs sit at ±56 and ±128 degrees from the goal bearing, 15.5 or 18 units out plus 0–2.
   float angle=(slant+(i%2==0?1:-1)*(56+(i/2)*72))*Mathf.Deg2Rad;float distance=15.5f+(i/2)*2.5f+((realm.chamber+i)%3);
   Vector3 placement=center+(toGoal*Mathf.Cos(angle)+sideways*Mathf.Sin(angle))*distance;
   bool soil=i%2==0;string asset=soil?"mountainside":"namaqualand_cliff_02";
   float scale=(soil?.63f:.56f)+((realm.chamber+i)%4)*.068f;
   // The first pair shares the start's w. Scans 2 and 3 sit 2.5 below and above it.
   float w=realm.start.w+(i<2?0:(i%2==0?-2.5f:2.5f));
   Vector4 spot=new Vector4(placement.x,-6.8f,placement.z,w);
    PlaceScan(asset,spot,scale,cameraYaw+57+i*61,3.8f);}
 }
}}
