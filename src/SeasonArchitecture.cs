/*
 * Dresses a realm with generated architecture chosen from its chamber and region numbers. Build
 * derives a door W offset, a ruin flag and a layout from the chamber. It then adds one of four
 * layout sets of arches, towers and columns, region decorations, an arch over the exit, optional
 * floor inlays with side rails, and a ring of bedrock blocks. The helpers nest: Arch stands on two
 * Columns, and Tower may become a Pyramid or end in a Dome. Each piece is appended to r.boxes
 * through Block, except dome caps, which go to r.crowns.
 */
using UnityEngine;

namespace Peltarix
{
public static class SeasonArchitecture
{
    /// <summary>
    /// Every block uses the realm's stone value and false as the fourth Box4 argument; a nonzero
    /// rotation gives it a fresh Frame4 turned by that angle in the plane of axes 0 and 1.
    /// </summary>
    static void Block(Realm r,Vector4 p,Vector4 h,string material="Masonry",float rotation=0)
    {
        var box=new Box4(p,h,r.stone,false,material);
        if(rotation!=0){box.orientation=new Frame4();box.orientation.Rotate(0,1,rotation);}
        r.boxes.Add(box);
    }
    static void Column(Realm r,float x,float z,float w,float h,float radius=.22f)
    {
        Block(r,new Vector4(x,.12f,z,w),new Vector4(radius*1.8f,.12f,radius*1.8f,.8f),"Masonry");
        // Three shaft drums each span h/3, and the half-height h/6−0.025 leaves a 0.05 gap between
        // them; for example, h 2.7 centres the drums at 0.45, 1.35 and 2.25.
        for(int i=0;i<3;i++)Block(r,new Vector4(x,h*(i+.5f)/3,z,w),new Vector4(radius,h/6-.025f,radius,.65f),r.region==3?"Timber":"Masonry");
        Block(r,new Vector4(x,h+.12f,z,w),new Vector4(radius*1.7f,.12f,radius*1.7f,.8f),"Metal trim");
    }
    static void Arch(Realm r,float x,float z,float w,float span,float height,bool ruin)
    {
        Column(r,x-span,z,w,height); Column(r,x+span,z,w,height);
        // Region 3 replaces the curve with two timber beams leaning ±45° and returns early; every
        // other region uses 18 segments.
        int segments=r.region==3?2:18;
        if(r.region==3)
        {
            for(int side=-1;side<=1;side+=2)Block(r,new Vector4(x+side*span*.5f,height+span*.55f,z,w),new Vector4(.16f,span*.78f,.30f,1),"Timber",side*Mathf.PI*.25f);
            return;
        }
        for(int i=0;i<segments;i++)
        {
            // A ruined arch drops segments 7, 8 and 9, the ones nearest u = π/2, leaving a gap at
            // the crown.
            if(ruin&&i>6&&i<10)continue;
            // u runs from 0 to π across the 18 segments, so segment 0 sits at x+span and the last
            // at x−span.
            float u=i*Mathf.PI/(segments-1);
            // Region 0 raises the sine to the power 0.6 and scales it by 1.3, giving a fuller,
            // taller curve; at the crown it reaches span·1.3 against span for the plain sine.
            float y=r.region==0?Mathf.Pow(Mathf.Sin(u),.6f)*span*1.30f:Mathf.Sin(u)*span;
            // Adding π/2 turns each segment to follow the curve; every third segment is metal
            // trim.
            Block(r,new Vector4(x+Mathf.Cos(u)*span,height+y,z,w),new Vector4(.15f,.23f,.28f,1),i%3==0?"Metal trim":"Masonry",u+1.5708f);
        }
    }
    static void Pyramid(Realm r,float x,float z,float w,float h)
    {
        for(int i=0;i<7;i++)
        {
            // Tiers shrink from half-width 2.8 at i 0 to 0.7 at i 6, since 2.8·(1−6/8) = 0.7.
            float level=2.8f*(1-i/8f);
            Block(r,new Vector4(x,(i+.5f)*h/7,z,w),new Vector4(level,h/14-.025f,level,1.7f),i%2==0?"Basalt":"Metal trim");
        }
    }
    static void Dome(Realm r,float x,float z,float w,float height,float radius)
    {
        // Only the radius is stored, in the first size component, and the cap goes to r.crowns
        // rather than r.boxes.
        r.crowns.Add(new Box4(new Vector4(x,height,z,w),new Vector4(radius,0,0,0),r.accent,false,"Roof"));
        Block(r,new Vector4(x,height+radius+.4f,z,w),new Vector4(.07f,.5f,.07f,.8f),"Metal trim");
    }
    static void Tower(Realm r,float x,float z,float w,float h)
    {
        if(r.region==5){Pyramid(r,x,z,w,h);return;}
        for(int i=0;i<5;i++)
        {
            Block(r,new Vector4(x,h*(i+.5f)/5,z,w),new Vector4(1.2f,h/10-.035f,1.2f,1.2f),r.region==3?"Timber":"Masonry");
            // Odd tiers, 1 and 3, get a wider trim band at their top edge.
            if(i%2==1)Block(r,new Vector4(x,h*(i+1)/5,z,w),new Vector4(1.38f,.09f,1.38f,1.4f),"Metal trim");
        }
        // Regions 1, 2 and 4 end in a dome, and region 3 in a two-slope roof; the rest get five
        // stepped slabs shrinking from 1.4 to 0.28, made of pearl in region 6.
        if(r.region==1||r.region==2||r.region==4){Dome(r,x,z,w,h,1.6f);return;}
        if(r.region==3)
        {
            for(int side=-1;side<=1;side+=2)Block(r,new Vector4(x+side*.7f,h+.8f,z,w),new Vector4(.12f,1.6f,1.65f,1.4f),"Roof",side*Mathf.PI*.25f);
            return;
        }
        for(int i=0;i<5;i++)
        {
            float s=1.4f*(1-i/5f);
            Block(r,new Vector4(x,h+i*.48f,z,w),new Vector4(s,.25f,s,1.3f),r.region==6?"Pearl":"Roof");
        }
    }
    public static void Build(Realm r)
    {
        int chamber=r.chamber;
        // Chamber remainders 0, 1 and 2 give W offsets of −2, 0 and 2.
        float doorZ=((chamber%3)-1)*2f;
        bool ruined=chamber%5==1;
        // Layouts pair up below (0 with 4, 1 with 5, and so on), so only chamber mod 4 picks the
        // set. Chamber 7, for example, gives doorZ 0, not ruined, layout 7, a −6, b 5 and tall
        // 4.9.
        int layout=chamber%8;
        float a=-7+(chamber%3), b=6-(chamber%2), tall=3.8f+(chamber%5)*.55f;
        if(layout==0||layout==4)
        {
            for(int i=0;i<3;i++)Arch(r,-6+i*5,8,doorZ+(i-1)*1.5f,1.65f,2.7f,ruined&&i==1);
            Tower(r,8,6,doorZ+2,tall);
        }
        if(layout==1||layout==5)
        { Tower(r,a,7,doorZ,tall+1); Tower(r,b,8,-doorZ,tall-.5f); Arch(r,0,9,0,2.1f,3,ruined); }
        if(layout==2||layout==6)
        {
            for(int i=0;i<5;i++)Column(r,-8+i*4,8,((i%3)-1)*2,3.4f+i%2);
            for(int i=0;i<3;i++)Block(r,new Vector4(-6+i*6,5.1f,8,doorZ),new Vector4(2.8f,.2f,.55f,1.5f),"Roof");
        }
        if(layout==3||layout==7)
        { Tower(r,0,9,doorZ,tall+2); for(int i=0;i<2;i++)Arch(r,-6+i*12,7,-doorZ,1.7f,2.4f,i==0&&ruined); }

        // In region 0, the arch whose index equals chamber mod 3 is built ruined.
        if(r.region==0)for(int i=0;i<3;i++)Arch(r,-6+i*6,6,(i-1)*3,1.3f,2,i==(chamber%3));
        if(r.region==1)for(int i=0;i<3;i++)Dome(r,-6+i*6,8,(i-1)*2,4,1.25f);
        if(r.region==2)
        {
            for(int i=0;i<6;i++){float u=i*Mathf.PI/3;Block(r,new Vector4(Mathf.Cos(u)*2,5+Mathf.Sin(u)*2,8,doorZ),new Vector4(.17f,.75f,.17f,1.2f),"Metal trim",u);}
        }
        if(r.region==3)for(int i=0;i<9;i++)Block(r,new Vector4(-8+i*2,1.7f,8,(i%3-1)*2),new Vector4(.14f,1.7f,.2f,.8f),"Ice");
        if(r.region==4)for(int i=0;i<12;i++)Column(r,-9+i*1.6f,9,doorZ,1,.11f);
        if(r.region==5){Pyramid(r,-7,8,-3,5);Pyramid(r,7,8,3,4);}
        if(r.region==6)for(int i=0;i<7;i++){float u=i*Mathf.PI/6;Block(r,new Vector4(Mathf.Cos(u)*5,2+Mathf.Sin(u)*5,8,doorZ),new Vector4(.22f,.65f,.4f,1.2f),"Pearl",u+1.5708f);}
        if(r.region==7)for(int i=0;i<7;i++)Column(r,-9+i*3,9,((i%3)-1)*2,5+i%3,.18f);
        // Uses r.exit as it stands when Build is called, placing the arch over the exit's x, z and
        // W.
        Arch(r,r.exit.x,r.exit.z,r.exit.w,1.5f,2.7f,false);

        // Tests the realm's own layout field, not the chamber-based local layout.
        if(r.layout!=4&&r.layout!=12)
        {
            for(int i=0;i<15;i++)
            {
                // Places 15 inlays on a 5 by 3 grid: x runs from −9 to 9 in steps of 4.5, and z
                // takes −7, 0 and 7.
                float x=-9+i%5*4.5f,z=-7+i/5*7,w=((i+chamber)%3-1)*3;
                // Even layouts lay the inlays long along x, odd ones along z.
                float along=layout%2==0?1.6f:.55f,across=layout%2==0?.55f:1.6f;
                Block(r,new Vector4(x,.018f,z,w),new Vector4(along,.018f,across,2),"Inlaid floor");
            }
            for(int side=-1;side<=1;side+=2)
                Block(r,new Vector4(side*10,-.5f,0,doorZ),new Vector4(.18f,.6f,10,3.5f),"Metal trim");
        }
        for(int i=0;i<6;i++)
        {
            // Places six blocks 60° apart on a circle of radius 10 below the floor, with the ring
            // turned 0.2 radians per chamber.
            float u=i*Mathf.PI/3+chamber*.2f;
            Block(r,new Vector4(Mathf.Cos(u)*10,-2.7f,Mathf.Sin(u)*10,(i%3-1)*3),new Vector4(1.7f,1,1.7f,1.8f),r.region==3?"Ice":"Bedrock");
        }
    }
}
}
