/*
 * Builds 4D boxes and cuts them into 3D meshes along a viewing frame's w = 0 hyperplane, and adds
 * ruined arches, towers and parapets to a Realm as such boxes. Frame4's four basis vectors convert
 * points between world and frame coordinates, and a Box4 can carry one to be rotated. Slice4.Mesh
 * finds where each facet of a box crosses the slice and writes the resulting convex polygons into
 * a Unity Mesh.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Peltarix {
[System.Serializable] public class Frame4 {
 /// <summary>
 /// The basis starts as the identity. Rotate keeps it orthonormal, and that is what makes Local the
 /// inverse of World.
 /// </summary>
 public Vector4[] b=new[]{new Vector4(1,0,0,0),new Vector4(0,1,0,0),new Vector4(0,0,1,0),new Vector4(0,0,0,1)};
 public Vector4 Local(Vector4 p){return new Vector4(Vector4.Dot(p,b[0]),Vector4.Dot(p,b[1]),Vector4.Dot(p,b[2]),Vector4.Dot(p,b[3]));}
 public Vector4 World(Vector4 p){return b[0]*p.x+b[1]*p.y+b[2]*p.z+b[3]*p.w;}
 /// <summary>
 /// Turns the pair b[a], b[c] within their plane. For example, Rotate(0,1,π/2) makes b[0] the old
 /// b[1] and b[1] the negated old b[0].
 /// </summary>
 public void Rotate(int a,int c,float angle){var A=b[a];var B=b[c];b[a]=Mathf.Cos(angle)*A+Mathf.Sin(angle)*B;b[c]=-Mathf.Sin(angle)*A+Mathf.Cos(angle)*B;}
 public Frame4 Copy(){var f=new Frame4();for(int i=0;i<4;i++)f.b[i]=b[i];return f;}
}
[System.Serializable] public class Box4 {
 public Frame4 orientation; public Vector4 center,half; public Color color; public bool solid; public string name;
 public Box4(Vector4 c,Vector4 h,Color col,bool s=true,string n="Stone"){center=c;half=h;color=col;solid=s;name=n;}
 public bool Contains(Vector4 p,float radius=0){
  if(orientation!=null)p=center+orientation.Local(p-center);
  // The radius widens every axis equally. With half.x 1 and radius 0.5, a point 1.4 away in x
  // still counts as inside.
  for(int i=0;i<4;i++) if(Mathf.Abs(p[i]-center[i])>half[i]+radius) return false; return true;}
}
public static class Slice4 {
 public static void Mesh(Box4 box,Frame4 frame,Vector4 origin,Mesh mesh){
  var local=frame.Local(box.center-origin);
  float extent=0;
  // Projects each half-extent onto the frame's w axis to get the box's reach along w. If the
  // center lies farther than that from w = 0, the mesh is emptied.
  for(int k=0;k<4;k++){
   var axis=Vector4.zero; axis[k]=1;
   if(box.orientation!=null)axis=box.orientation.World(axis);
   extent+=Mathf.Abs(Vector4.Dot(axis,frame.b[3]))*box.half[k];}
  if(Mathf.Abs(local.w)>extent+1e-5f){if(mesh.vertexCount>0)mesh.Clear();return;}
  var vertices=new Vector4[16];
  // Bit k of i chooses the minus or plus side on axis k, giving all 16 corners.
  for(int i=0;i<16;i++){var p=box.center;for(int k=0;k<4;k++)p[k]+=((i&(1<<k))==0?-1:1)*box.half[k];
   if(box.orientation!=null)p=box.center+box.orientation.World(p-box.center);
   vertices[i]=frame.Local(p-origin);}
  var meshUVs=new List<Vector2>(64);var meshVertices=new List<Vector3>(64);var meshIndices=new List<int>(120);
  var faces=new List<(int start,int size)>(8);
  // Each axis and side picks one of the eight facets. Its polygon is made of the points where the
  // facet's edges meet w = 0.
  for(int axis=0;axis<4;axis++)for(int side=0;side<2;side++){
   var polygon=new List<Vector3>(8);
   for(int i=0;i<16;i++){if(((i>>axis)&1)!=side)continue;
    for(int bit=0;bit<4;bit++)if(bit!=axis&&(i&(1<<bit))==0){
     var a=vertices[i];var c=vertices[i|(1<<bit)];
     if(Mathf.Abs(a.w)<1e-5f)AddUnique(polygon,a);
     if(Mathf.Abs(c.w)<1e-5f)AddUnique(polygon,c);
     // Interpolates at t = a.w/(a.w−c.w). With a.w −1 and c.w 3, t is 0.25, where w reaches 0.
     if((a.w<0&&c.w>0)||(a.w>0&&c.w<0))AddUnique(polygon,Vector4.Lerp(a,c,a.w/(a.w-c.w)));}}
   if(polygon.Count<3)continue;
   var mid=Vector3.zero;foreach(var q in polygon)mid+=q;mid/=polygon.Count;
   var normal=Vector4.zero;normal[axis]=side==0?-1:1;
   if(box.orientation!=null)normal=box.orientation.World(normal);
   var normal3=(Vector3)frame.Local(normal);
   // A facet whose normal lies along the frame's w has no area in the slice and is skipped.
   if(normal3.sqrMagnitude<1e-6f)continue;normal3.Normalize();
   if(DuplicateFace(polygon,meshVertices,faces))continue;
   var u=(polygon[0]-mid).normalized;var v=Vector3.Cross(normal3,u);
   // Sorting by angle around the centroid orders the convex polygon, so a fan of n − 2 triangles
   // covers it.
   polygon.Sort((p,q)=>Mathf.Atan2(Vector3.Dot(p-mid,v),Vector3.Dot(p-mid,u)).CompareTo(Mathf.Atan2(Vector3.Dot(q-mid,v),Vector3.Dot(q-mid,u))));
   int start=meshVertices.Count;faces.Add((start,polygon.Count));meshVertices.AddRange(polygon);
   foreach(var p in polygon)meshUVs.Add(new Vector2(Vector3.Dot(p,u),Vector3.Dot(p,v)));
   for(int i=1;i<polygon.Count-1;i++){meshIndices.Add(start);meshIndices.Add(start+i);meshIndices.Add(start+i+1);}}
 mesh.Clear();
  mesh.SetVertices(meshVertices);mesh.SetTriangles(meshIndices,0);mesh.SetUVs(0,meshUVs);mesh.RecalculateNormals();mesh.RecalculateTangents();mesh.RecalculateBounds();}
 /// <summary>
 /// A face is a duplicate when an earlier face has the same point count and holds a match for every
 /// new point.
 /// </summary>
 static bool DuplicateFace(List<Vector3> polygon,List<Vector3> vertices,List<(int start,int size)> faces){
  foreach(var face in faces){if(face.size!=polygon.Count)continue;int match=0;
  foreach(var p in polygon)for(int i=face.start;i<face.start+face.size;i++)
   if((p-vertices[i]).sqrMagnitude<1e-7f){match++;break;}
  if(match==polygon.Count)return true;}return false;}
 static void AddUnique(List<Vector3> list,Vector3 p){foreach(var q in list)if((q-p).sqrMagnitude<1e-7f)return;list.Add(p);}
 /// <summary>
 /// Radius 5 at distance 3 gives 4. Any distance beyond the radius gives 0.
 /// </summary>
 public static float SphereRadius(float radius,float distance){return Mathf.Sqrt(Mathf.Max(0,radius*radius-distance*distance));}
}
public static class FantasyArchitecture {
 static void Stone(Realm r,Vector4 p,Vector4 h,string name="Ruined masonry"){r.boxes.Add(new Box4(p,h,r.stone,false,name));}
 static void Tower(Realm r,float x,float z,float w,float height){
  for(int side=0;side<4;side++){float a=side*Mathf.PI/2;
  // One course is laid for each 0.5 of height, so height 6.5 gives 13 courses per wall.
  for(int c=0;c<(int)(height/.5f);c++){
   var p=new Vector4(x+Mathf.Cos(a)*1.3f,.25f+c*.5f,z+Mathf.Sin(a)*1.3f,w);
   var h=side%2==0?new Vector4(.3f,.24f,1.3f,1.6f):new Vector4(1.3f,.24f,.3f,1.6f);
   Stone(r,p,h,"Castle tower courses");}}
  for(int side=-1;side<=1;side+=2)for(int c=-1;c<=1;c++){
  Stone(r,new Vector4(x+side*1.3f,height+.35f,z+c*.85f,w),new Vector4(.34f,.35f,.25f,1.6f),"Castle battlements");
  Stone(r,new Vector4(x+c*.85f,height+.35f,z+side*1.3f,w),new Vector4(.25f,.35f,.34f,1.6f),"Castle battlements");}
  Stone(r,new Vector4(x,height-.1f,z,w),new Vector4(1.65f,.16f,1.65f,1.8f),"Tower cornice");}
 public static void Arch(Realm r,float x,float z,float w,float span,float height,bool broken=false){
  // The half-height height/12 − 0.015 leaves a 0.03 gap between stacked blocks.
  for(int side=-1;side<=1;side+=2)for(int c=0;c<6;c++)Stone(r,new Vector4(x+side*span,height*c/6+.22f,z,w),new Vector4(.25f,height/12-.015f,.35f,1.1f),"Ruined arcade pier");
  // Fifteen blocks span the angles 0 to π. A broken arch skips indices 6–9 near the top.
  for(int i=0;i<15;i++){if(broken&&i>5&&i<10)continue;float a=i*Mathf.PI/14;
   var bx=new Box4(new Vector4(x+Mathf.Cos(a)*span,height+Mathf.Sin(a)*span,z,w),new Vector4(.17f,.27f,.36f,1.1f),r.stone,false,"Ruined arcade arch");
   bx.orientation=new Frame4();bx.orientation.Rotate(0,1,a+Mathf.PI/2);r.boxes.Add(bx);}
 }
 /// <summary>
 /// Regions 1 and 4 share a layout, as do regions 2 and 7. Any other region outside 0–7 adds
 /// nothing.
 /// </summary>
 public static void Add(Realm r,int region){
  if(region==0){Arch(r,-3,6,0,1.7f,2.3f,true);Arch(r,2,6,3,1.7f,2.3f);}
  if(region==1||region==4)for(int i=0;i<3;i++)Arch(r,-7+i*4.5f,8,(i-1)*2,1.6f,3.5f,i==1);
  if(region==2||region==7){Tower(r,7,9,0,6.5f);Tower(r,-1,8,0,5.5f);Arch(r,3,8,0,2,3.2f);
   for(int i=0;i<8;i++)Stone(r,new Vector4(i*.8f,4.7f,8,0),new Vector4(.38f,.22f,.5f,1.5f),"Keep parapet");}
  if(region==3)Arch(r,5,5,4,1.8f,3.1f,true);
  if(region==5){Tower(r,-7,7,-3,5.3f);for(int i=0;i<2;i++)Arch(r,3+i*4,8,3,1.5f,3,true);}
  if(region==6)for(int i=0;i<4;i++)Arch(r,-7+i*4.5f,8,3,1.6f,3.6f,i%2==0);
 }
}
}
