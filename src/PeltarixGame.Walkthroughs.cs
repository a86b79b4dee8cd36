/*
 * Plays through campaign chambers unattended: it either saves QA screenshots and a pass log, or
 * pipes rendered frames to an external ffmpeg process that encodes one MP4 per chamber.
 * RecordWalkthroughs marks the chambers before the chosen range as finished. It then loads each
 * chamber and walks to every step. It turns the view for Lens and Resonance rites, performs the
 * rite, collects the memory and activates the departure gate. It throws as soon as any check
 * fails. Captions for the frames go through recordingCaption, and OnDisable shuts down an encoder
 * left running by an interrupted run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;
namespace Peltarix {
public partial class PeltarixGame:MonoBehaviour {
 public Frame4 frame=new Frame4(); public JourneySave save=new JourneySave();
 readonly List<Mesh> meshes=new List<Mesh>();
 readonly List<GameObject> solids=new List<GameObject>();
 readonly List<Renderer> cameraOccluders=new List<Renderer>();
 readonly List<Transform> lightObjects=new List<Transform>();
 readonly List<Transform> treeObjects=new List<Transform>();
 Dictionary<Color,Material> mats=new Dictionary<Color,Material>();
 bool title=true; float lastGrounded=-999,jumpQueued=-999;
 string toast=""; float cameraYaw=25,zoom=8.5f;
 Vector4 lastOrigin=new Vector4(9999,0,0,0); Frame4 lastFrame=new Frame4(); float uiScale=1f;
 List<Prop> detailedProps=new List<Prop>();
 Dictionary<string,Material> environmentMaterials=new Dictionary<string,Material>();
 readonly List<PavingSection> pavingSections=new List<PavingSection>(); float cameraArm=1f;
 readonly Dictionary<TerrainPatch,Mesh> terrainMeshes=new Dictionary<TerrainPatch,Mesh>();
 readonly Dictionary<string,Material> sceneMaterials=new Dictionary<string,Material>();
 readonly List<KeyValuePair<Vector3,Transform>> terrainAnchors=new List<KeyValuePair<Vector3,Transform>>();
 readonly Dictionary<KeyCode,float> touchHeld=new Dictionary<KeyCode,float>(); readonly HashSet<KeyCode> touchDown=new HashSet<KeyCode>();
 readonly Dictionary<int,KeyCode> touchOwners=new Dictionary<int,KeyCode>(); readonly Dictionary<int,Vector2> orbitFingers=new Dictionary<int,Vector2>();
 readonly Dictionary<int,int> tapFingers=new Dictionary<int,int>(); int moveFinger=-1,dialFinger=-1,dialAxis=-1,objectiveKey=-1; bool objectiveOpen=true;
 float pinchDistance=-1;
 Dictionary<string,Material> realMaterials=new Dictionary<string,Material>(); float[] renderInflate=new float[0];
 readonly List<KeyValuePair<int,Transform>> undersides=new List<KeyValuePair<int,Transform>>();
 readonly List<Mesh> polishMeshes=new List<Mesh>(); readonly List<Transform> floatingRocks=new List<Transform>();
 string recordingCaption="";
 /// <summary>
 /// Runs once as a coroutine over the whole chamber range and quits the application at the end, so
 /// any thrown exception stops the remaining chambers.
 /// </summary>
 IEnumerator RecordWalkthroughs() {
  // Without the -peltarix-videos flag the run is QA only, with screenshots and a playthrough log
  // and no encoder.
  string[] args=System.Environment.GetCommandLineArgs(); qaOnly=System.Array.IndexOf(args,"-peltarix-videos")<0;
  // All menu and overlay flags are cleared so that the scripted walk and the captured frames see
  // only the chamber.
  recording=true; title=false;intro=paused=map=help=journal=ending=false;
  // Disabling vsync and the frame-rate cap keeps frame pacing from limiting how fast frames are
  // produced.
  QualitySettings.vSyncCount=0; Application.targetFrameRate=-1;
  string folder=Path.GetFullPath(Path.Combine(Application.dataPath,"../../../Walkthroughs/Seasons")),qa=Path.GetFullPath(Path.Combine(Application.dataPath,"../../../QA/Seasons"));
  Directory.CreateDirectory(folder); Directory.CreateDirectory(qa);
  int firstLevel=0,count=Campaign.Count;
  for (int i=0;i<args.Length-1;i++) { if (args[i]=="-video-first") firstLevel=int.Parse(args[i+1]); if (args[i]=="-video-count") count=int.Parse(args[i+1]); }
  int last=Mathf.Min(Campaign.Count,firstLevel+count);
  // (1<<n)-1 sets the low n bits, marking every light as lit; for a chamber with 3 lights this
  // stores 7.
  for (int i=0;i<firstLevel;i++) { save.lights[i]=(1<<Chronicle.Count(i))-1; save.memories[i]=true; }
  save.unlocked=firstLevel;
  if (!qaOnly) {
   captureTexture=new Texture2D(VideoWidth,VideoHeight,TextureFormat.RGB24,false);
  scaledCapture=new RenderTexture(VideoWidth,VideoHeight,0);
   scaledCapture.Create();
  }
  for (int level=firstLevel;level<last;level++) {
   // The chamber's own progress is reset so that every rite and the memory are replayed even if
   // the save already had them.
   save.lights[level]=0;save.memories[level]=false;LoadRealm(level);
   intro=false;motionReady=false;cameraYaw=25;zoom=10; videoFrames=0;recordingXW=recordingZW=0;
   // Region and chamber are 1-based and padded to two digits; with 9 chambers per region, level 10
   // gives realm-02-chamber-02.mp4.
   string name="realm-"+(level/Campaign.PerRegion+1).ToString("00")+"-chamber-"+(level%Campaign.PerRegion+1).ToString("00")+".mp4";
   string path=Path.Combine(folder,name);
   // A half-written MP4 must not look complete across an interrupted video run.
   if (qaOnly || (!File.Exists(path) || !File.Exists(path+".complete"))) {
   if (!qaOnly) {
   // ffmpeg reads raw RGB24 frames at 20 fps from stdin, and backslashes and quotes in the path
   // are escaped for the quoted argument.
   encoder=new Process();encoder.StartInfo=new ProcessStartInfo("/opt/homebrew/bin/ffmpeg","-y -loglevel error -f rawvideo -pixel_format rgb24 -video_size "+VideoWidth+"x"+VideoHeight+" -framerate 20 -i pipe:0 -c:v h264_videotoolbox -b:v 3600k -pix_fmt yuv420p -movflags +faststart \""+path.Replace("\\","\\\\").Replace("\"","\\\"")+"\""){UseShellExecute=false,RedirectStandardInput=true,CreateNoWindow=true};
   encoder.Start();
   intro=true; yield return HoldVideo(2.5f); intro=false; }
   recordingCaption=Chronicle.Names[realm.region]+" · "+realm.name+"\n"+QuestCaption();
   yield return HoldVideo(1.0f);
   // QA saves still frames of selected chambers instead of encoding video.
   if (qaOnly && (level%Campaign.PerRegion==0 || level%Campaign.PerRegion==8)) { Rebuild();CameraUpdate();yield return null;
   ScreenCapture.CaptureScreenshot(Path.Combine(qa,"chamber-"+level.ToString("000")+".png"));
   yield return null; }
   for (int q=0;q<realm.steps.Count;q++) { var step=realm.steps[q];
    recordingCaption=step.name+"\n"+step.instruction; yield return HoldVideo(0.7f);
    yield return WalkRoute(step.position,step.name);
    if (step.rite==Rite.Lens||step.rite==Rite.Resonance) { recordingCaption=step.instruction;
     // Step angles are in degrees; the ZW turn runs only when zw is nonzero and keeps the XW
     // angle.
     yield return TurnVideo(step.xw*Mathf.Deg2Rad,0); if (step.zw!=0) yield return TurnVideo(step.xw*Mathf.Deg2Rad,step.zw*Mathf.Deg2Rad);
     yield return HoldVideo(1.0f); }
    // The rite is performed only when this step is the current quest step; a failed interaction
    // aborts the run.
    if (QuestIndex()==q) { recordingCaption="F · "+step.name; yield return HoldVideo(0.65f);
     if (!InteractQuest()) throw new System.Exception("Rite interaction failed "+level+" / "+q);
    }
    recordingCaption=step.name+" · RESTORED"; yield return HoldVideo(0.75f); }
   yield return WalkRoute(realm.memoryAt,"OPTIONAL MEMORY");
   // Walking to the memory must itself set the save flag, or the chamber fails.
   if (!save.memories[level]) throw new System.Exception("Memory failed "+level);
   recordingCaption="MEMORY FOUND · "+realm.memory; yield return HoldVideo(1.4f);
   yield return WalkRoute(realm.exit,"DEPARTURE GATE");
   if (!QuestComplete()) throw new System.Exception("Quest incomplete "+level);
   recordingCaption="F · Depart. This chamber’s rites are complete."; yield return HoldVideo(1.2f);
   // Every gate but the one on level 135 must advance realmIndex to the next chamber; the last one
   // must set save.ended instead.
   ActivateGate(); if (level<135&&realmIndex!=level+1) throw new System.Exception("Gate failed "+level);
   if (level==135 && !save.ended) throw new System.Exception("Ending failed");
   intro=false;recordingCaption="CHAMBER RESTORED · The journey continues."; yield return HoldVideo(1.3f);
   if (!qaOnly) {
    // Closing stdin ends the input stream, so ffmpeg finishes the file before the exit code is
    // checked.
    encoder.StandardInput.Close();encoder.WaitForExit();
    if (encoder.ExitCode!=0) throw new System.Exception("Encoder failed "+level);
    encoder.Dispose();encoder=null;
    File.WriteAllText(path+".complete",videoFrames+" frames at 20 fps; all rites, memory and departure verified.");
   string report=Path.Combine(folder,"recording-report.txt");
   // Duration is frames over 20 fps; 900 frames are reported as 45.0 seconds.
   File.AppendAllText(report,name+" | "+(videoFrames/20f).ToString("0.0")+" seconds | complete\n");
   }
   File.AppendAllText(Path.Combine(qa,qaOnly?"playthrough.txt":"video-playthrough.txt"),"PASS "+level+" · "+Chronicle.Title(level)+" · all rites, memory and gate\n");
   UnityEngine.Debug.Log((qaOnly?"QA":"VIDEO")+" COMPLETE "+level); }
  }
  // Capture resources are released before quitting; screenCapture is released here even though
  // this method never creates it.
  if (captureTexture) Destroy(captureTexture);
  if (screenCapture) {screenCapture.Release();Destroy(screenCapture);}
  if (scaledCapture) {scaledCapture.Release();Destroy(scaledCapture);}
  Application.Quit();
 }
 /// <summary>
 /// If the component is disabled during a chamber, stdin is closed and the encoder gets up to 5
 /// seconds. Errors are ignored, and with no marker written that video is redone on the next run.
 /// </summary>
 void OnDisable() { if (encoder!=null) {try{encoder.StandardInput.Close();encoder.WaitForExit(5000);encoder.Dispose();}catch{}} }
}
}
