/*
 * Builds one playable chamber, a Realm, from a stage number. The stage picks a region, a chamber
 * within it and one of 17 shared layouts. That layout's walls, seed points and markers are then
 * turned and mirrored per chamber. Stages with a hand-made plan overwrite that geometry and write
 * story and step text through the plan classes. Each quest step that opens something gets a
 * barrier box, held in both the box list and the mechanism list. ApplyEffect later moves that
 * barrier far along W and makes it non-solid.
 */
using System;
using UnityEngine;

namespace Peltarix
{
    public static class Campaign
    {
        /// <summary>
        /// Count equals Regions × PerRegion (8 × 17). Stages 0–16 are region 0, 17–33 region 1 and
        /// so on, so the plan ranges below end on region boundaries and 119 is the first stage of
        /// region 7.
        /// </summary>
        public const int Regions=8,PerRegion=17,Count=136;
        public static string Title(int stage){return Chronicle.Title(stage);}
        /// <summary>
        /// The order of steps matters: base layout, then turn and flip, then hand-made plans (whose
        /// coordinates are therefore not turned), then quest steps and text, then barriers, then
        /// architecture and terrace dressing.
        /// </summary>
        public static Realm Create(int stage)
        {
            // The layout advances by 3 per region, so the same chamber index gets a different
            // layout in each region. Stage 40: region 2, chamber 6, layout (6+6)%17 = 12.
            int region=stage/PerRegion,chamber=stage%PerRegion; int layout=(chamber+region*3)%PerRegion;
            // The subtitle shows the chamber 1-based, so chamber 0 reads "1 / 17".
            Realm r=new Realm{index=stage,region=region,chamber=chamber,layout=layout,name=Chronicle.Title(stage),subtitle=Chronicle.Names[region]+" · "+Chronicle.Seasons[region]+" · "+(chamber+1)+" / 17",stone=Chronicle.C(Chronicle.Stone[region]),sky=Chronicle.C(Chronicle.Sky[region]),accent=Chronicle.C(Chronicle.Accent[region]),leaf=Chronicle.C(Chronicle.Cloth[region]),memoryAt=new Vector4(-7,0,7,-4)};
            // Floor slab: centre y −1.3 with half-height 1.3 puts its top at y 0, the height the
            // start and exit points use.
            r.B(0,-1.3f,0,0,11,1.3f,11,8,r.stone,true,"Foundation");
            // Seeds float 0.85 above the floor; the fourth component is the W slice they sit in.
            Action<float,float,float> seed=(x,z,w)=>r.seeds.Add(new Vector4(x,.85f,z,w));
            // All 17 layout values have a case, and every case adds exactly three seeds, which the
            // hand-made plans later overwrite by index 0–2.
            switch(layout)
            {
            case 0:seed(-3,-1,0);seed(3,1,3);seed(6,-4,-3);break;
            // Layout 9 reuses the room of layout 1 with a deeper W extent and adds two walls in
            // slices 0 and 3.
            case 1:case 9:Room(r,3,0,0,layout==1?1.5f:2.5f);seed(3,0,0);seed(-5,5,4);seed(6,-5,-4);if(layout==9){r.B(-3,2,3,0,.3f,2,4,2,r.stone,true,"Stone");r.B(-3,2,-4,3,4,2,.3f,2,r.stone,true,"Stone");}break;
            // The loop value is used as the z coordinate: walls stand at z −3, 1 and 5, the middle
            // one in slice 3 and the outer two in slice −2.
            case 2:case 13:for(int x=-3;x<=5;x+=4)r.B(0,2,x,x==1?3:-2,8.5f,2,.35f,layout==13?2.3f:1.75f,r.stone,true,"Stone");seed(-5,-1,4);seed(5,3,-4);seed(1,7,1);break;
            case 3:case 8:case 11:case 15:
            {
                float h=layout==11?.3f:.25f;
                // Step i spans y 0 to 2h(i+1); with h 0.25 the tops are 0.5, 1, 1.5 and 2.
                for(int i=0;i<4;i++)r.B(-5+i*1.6f,h+i*h,2,3,.82f,h+i*h,1.3f,1.45f,r.stone,true,"Stone");
                // The landing's top is 8h+0.2 (2.2 for h 0.25), just above the last step. The seed
                // on it is added directly at top+0.85, because the seed helper always sets y to
                // 0.85.
                float top=8*h+.2f;r.B(2.5f,top/2,2,3,1.9f,top/2,1.6f,1.45f,r.stone,true,"Stone");
                seed(-5,-3,-3);r.seeds.Add(new Vector4(2.5f,top+.85f,2,3));seed(6,6,-4);
                if(layout==15)Room(r,5,-4,-3,1.5f);
                if(layout==8)r.B(0,1,-2,-3,5,1,.3f,1.4f,r.stone,true,"Stone");
                break;
            }
            case 4:case 12:
                // Clearing drops the floor slab added above; this layout stands on two islands
                // joined only by the crossings in slices 2 and 4.
                r.boxes.Clear();r.start=new Vector4(-7,0,-5,0);r.exit=new Vector4(7,0,6,4);
                r.B(-6,-1.2f,-4,0,4,1.2f,5,1.7f,r.stone,true,"Foundation");r.B(5,-1.2f,4,4,5,1.2f,6,1.7f,r.stone,true,"Foundation");
                r.B(-2,-.45f,0,2,2.3f,.45f,1.4f,3.5f,r.stone,true,"Hidden crossing");r.B(1,-.45f,1,4,2,.45f,2,1.6f,r.stone,true,"Hidden crossing");
                seed(-5,-1,0);seed(-2,0,3);seed(6,4,4);r.memoryAt=new Vector4(7,0,-1,4);
                // Layout 12 adds a block about 2 high in slice 4, on the exit island's side.
                if(layout==12)r.B(4,1,2,4,1,.999f,.25f,.7f,r.stone,true,"Stone");
                break;
            case 5:case 14:
                r.B(0,2,0,0,.35f,2,7,1.7f,r.stone,true,"Stone");r.B(0,2,0,3,7,2,.35f,1.4f,r.stone,true,"Stone");
                seed(-4,-4,-3);seed(-4,4,3);seed(4,4,-3);if(layout==14)r.B(4,2,-3,-3,3,2,.3f,1.7f,r.stone,true,"Stone");break;
            case 6:case 16:
                Room(r,-4,0,-3,1.15f);Room(r,4,0,3,1.15f);seed(-4,0,-3);seed(4,0,3);seed(0,6,0);
                if(layout==16)r.B(0,2,3,0,3,2,.3f,1.4f,r.stone,true,"Stone");break;
            case 7:case 10:
                // Three parallel walls at x −4, 0 and 4, in slices −3, 0 and 3 respectively.
                for(int i=0;i<3;i++){float x=-4+i*4;r.B(x,2,0,(i-1)*3,.3f,2,8,1.6f,r.stone,true,"Stone");}
                seed(-6,4,3);seed(2,-4,-3);seed(6,4,0);if(layout==10)r.B(0,2,6,-3,6,2,.3f,1.3f,r.stone,true,"Stone");
                break;
            }
            // Every chamber gets 0–3 quarter turns in the x/z plane plus an optional sign flip of
            // w. For stage 20: turns (0+1)%4 = 1 quarter turn, and (3+1)%2 = 0 so no flip.
            // SceneMap repeats this exact formula, so the two must change together.
            int turns=(chamber/4+region)%4; bool flip=((chamber+region)%2==1);
            // Box4 must be a reference type for these assignments inside foreach to compile, so
            // the boxes in the list change in place. An odd number of quarter turns swaps x and z,
            // so the x and z half-sizes swap too; the W flip needs no half-size change.
            foreach(Box4 box in r.boxes){box.center=Map(box.center,turns,flip);if(turns%2==1)box.half=new Vector4(box.half.z,box.half.y,box.half.x,box.half.w);}
            // Start, exit and memory point are turned with the geometry so they stay on the same
            // stones.
            for(int i=0;i<r.seeds.Count;i++)r.seeds[i]=Map(r.seeds[i],turns,flip);r.start=Map(r.start,turns,flip);r.exit=Map(r.exit,turns,flip);r.memoryAt=Map(r.memoryAt,turns,flip);
            // These plans run after the turn, so their coordinates are used as written. They clear
            // the boxes and reset the markers but reassign only the seeds they use; the others
            // keep their turned layout values, so stage 0 keeps its third layout seed.
            if(stage==0)BuildAbbeyPass(r);
            if(stage==1)BuildRosehousePlan(r);
            if(stage==2)BuildEchoGardenPlan(r);
            if(stage==3)BuildRainBellPlan(r);
            if(stage==4)BuildOrchardPlan(r);
            if(stage>=5 && stage<=7)BuildAtelierPlan(r);
            if(stage>=8 && stage<=10)BuildPassagePlan(r);
            if(stage>=11 && stage<=13)VernalCrossingPlan.Build(r);
            if(stage>=14 && stage<=16)VernalFinalePlan.Build(r);
            if(stage>=17 && stage<=20)SolsticeEntryPlan.Build(r);
            if(stage>=21 && stage<=24)SolsticeInteriorPlan.Build(r);
            if(stage>=25 && stage<=28)SolsticeLandmarkPlan.Build(r);
            if(stage>=29 && stage<=33)SolsticeSummitPlan.Build(r);
            if(stage>=34 && stage<=37)VesperEntryPlan.Build(r);
            if(stage>=38 && stage<=41)VesperMiddlePlan.Build(r);
            if(stage>=42 && stage<=45)VesperVaultPlan.Build(r);
            if(stage>=46 && stage<=50)VesperFinalePlan.Build(r);
            if(stage>=51 && stage<=54)RimeEntryPlan.Build(r);
            if(stage>=55 && stage<=58)RimeCrossingPlan.Build(r);
            if(stage>=59 && stage<=67)RimeLandmarkPlan.Build(r);
            if(stage>=68 && stage<=71)TidalEntryPlan.Build(r);
            if(stage>=72 && stage<=75)TidalMiddlePlan.Build(r);
            if(stage>=76 && stage<=84)TidalLandmarkPlan.Build(r);
            if(stage>=85 && stage<=88)CinderEntryPlan.Build(r);
            if(stage>=89 && stage<=92)CinderCrossingPlan.Build(r);
            if(stage>=93 && stage<=101)CinderLandmarkPlan.Build(r);
            if(stage>=102 && stage<=105)MycelEntryPlan.Build(r);
            if(stage>=106 && stage<=118)MycelLandmarkPlan.Build(r);
            if(stage>=119)AstralPlan.Build(r);
            // The story text for stages 1–4 and the Describe calls below write into r.steps by
            // index, so they need at least as many steps here as the indices they touch.
            Chronicle.Quests(r);
            if(stage==1){r.story="The gardeners hid the last living roses a few steps sideways in W. Their conservatory still stands in the ordinary slice. Turn its seal to recover the seed they left behind.";r.hint="The bronze control releases the rose vault. The seed waits at W +3. Bring the ordinary slice back before crossing into the conservatory.";r.memory="“I buried the seed in a direction the frost could not follow.” — From the keeper's field book";}
            if(stage==2){r.story="At the memorial garden, the bells were always rung in pairs. The first bell is silent. Leave your echo by the memorial, then take the other part in the court across W.";r.hint="Leave your echo at the garden seal. Turn XW to +90° and step toward W +3 to reach the answering bell.";r.memory="“The second bell was never late. We had only been listening from the wrong side of the garden.”";r.steps[0].name="Leave an echo at the memorial";r.steps[0].instruction="Press F beside the memorial seal. Your echo stays behind in the garden.";r.steps[1].name="Answer the bronze bell";r.steps[1].instruction="Press ] to turn XW to +90°. Walk right into W, then press F at the bell while aligned.";r.steps[2].name="Open the copper passage";r.steps[2].instruction="Press B. Walk forward through the bell court, then cross to the copper seal and press F.";}
            if(stage==3){r.story="The Abbey used to measure storms with a bronze bell. A copper gutter still catches the rain, but its water falls into a cistern on the far side of W.";r.hint="Turn the lens at the foot of the tower, then find the cistern at W −3. The answering rite needs a turn on each axis.";r.memory="“The bell fills with rain before it makes a sound. Last night it rang from the dry side of the wall.”";r.steps[0].name="Align the rain tower lens";r.steps[0].instruction="At the lens, press B, then ] and Shift + ] for XW +135°. Press F.";r.steps[1].name="Answer from the cistern";r.steps[1].instruction="Press B, then ] for XW +90°. Walk left into W −3. Press . for ZW +45°, then F.";}
            if(stage==4){r.story="The grafted trees span two islands. Their roots meet in a direction the orchard hands could only reach by turning the old bridge winch.";r.hint="Open the crossing at the grafting frame. Turn XW to +90° and walk into W +4 before you cross the gap.";r.memory="“An apple fell upward when the orchard split. The children saw it before any of us believed them.”";r.steps[0].name="Release the orchard crossing";r.steps[0].instruction="Press F at the winch. Press ] for XW +90° and walk right into W +4. Reset B before crossing the rope bridge.";}
            if(stage>=5 && stage<=7)WriteAtelierRites(r);
            if(stage>=8 && stage<=10)WritePassageRites(r);
            if(stage>=11 && stage<=13)VernalCrossingPlan.Describe(r);
            if(stage>=14 && stage<=16)VernalFinalePlan.Describe(r);
            if(stage>=17 && stage<=20)SolsticeEntryPlan.Describe(r);
            if(stage>=21 && stage<=24)SolsticeInteriorPlan.Describe(r);
            if(stage>=25 && stage<=28)SolsticeLandmarkPlan.Describe(r);
            if(stage>=29 && stage<=33)SolsticeSummitPlan.Describe(r);
            if(stage>=34 && stage<=37)VesperEntryPlan.Describe(r);
            if(stage>=38 && stage<=41)VesperMiddlePlan.Describe(r);
            if(stage>=42 && stage<=45)VesperVaultPlan.Describe(r);
            if(stage>=46 && stage<=50)VesperFinalePlan.Describe(r);
            if(stage>=51 && stage<=54)RimeEntryPlan.Describe(r);
            if(stage>=55 && stage<=58)RimeCrossingPlan.Describe(r);
            if(stage>=59 && stage<=67)RimeLandmarkPlan.Describe(r);
            if(stage>=68 && stage<=71)TidalEntryPlan.Describe(r);
            if(stage>=72 && stage<=75)TidalMiddlePlan.Describe(r);
            if(stage>=76 && stage<=84)TidalLandmarkPlan.Describe(r);
            if(stage>=85 && stage<=88)CinderEntryPlan.Describe(r);
            if(stage>=89 && stage<=92)CinderCrossingPlan.Describe(r);
            if(stage>=93 && stage<=101)CinderLandmarkPlan.Describe(r);
            if(stage>=102 && stage<=105)MycelEntryPlan.Describe(r);
            if(stage>=106 && stage<=118)MycelLandmarkPlan.Describe(r);
            if(stage>=119)AstralPlan.Describe(r);
            // A step with non-negative effect gets a seal at the next place the player needs: the
            // next step's position, or the exit after the last step. If that spot is within 2
            // units (4D distance) of this step or any earlier one, the exit is used instead.
            // Stages 4 and 11 use fixed spots. Lifting the centre by 1.2 with half-height 1.2
            // makes the seal span y 0 to 2.4. The effect value is then overwritten with the
            // barrier's index in mechanisms.
            foreach(QuestStep step in r.steps)if(step.effect>=0){int sIdx=r.steps.IndexOf(step);Vector4 door=sIdx+1<r.steps.Count?r.steps[sIdx+1].position:r.exit;for(int u=0;u<=sIdx;u++)if(Vector4.Distance(door,r.steps[u].position)<2f)door=r.exit;if(stage==4)door=new Vector4(-4.8f,0,-3.42f,4);if(stage==11)door=new Vector4(-5.2f,0,-1.88f,0);Box4 barrier=new Box4(door+new Vector4(0,1.2f,0,0),stage==11?new Vector4(1.13f,1.28f,.17f,.65f):new Vector4(.8f,1.2f,.8f,.65f),r.accent,true,"Moving seal");r.boxes.Add(barrier);step.effect=r.mechanisms.Count;r.mechanisms.Add(barrier);}
            SeasonArchitecture.Build(r);
            TerraceArt.Build(r);
            return r;
        }
        /// <summary>
        /// Stage 0's plan replaces the layout's boxes and markers but keeps the third layout seed.
        /// </summary>
        static void BuildAbbeyPass(Realm r)
        {
            r.boxes.Clear();r.start=new Vector4(-5,0,-7.2f,0);r.exit=new Vector4(7,.72f,8,0);r.memoryAt=new Vector4(-5.5f,0,-5,-4);
            r.seeds[0]=new Vector4(-5,1.57f,3,0);r.seeds[1]=new Vector4(3,1.57f,3,3);
            r.B(-5,-4,-5.8f,0,2.05f,4,5.3f,8,r.stone,true,"Cliff walk");
            // Tread i has top 0.24(i+1) and spans down to y −2; the third tread's top of 0.72 is
            // the exit height.
            for(int i=0;i<3;i++){float top=.24f*(i+1);r.B(-5,top*.5f-1,-.25f+i*.61f,0,2.08f,top*.5f+1,.315f,8,r.stone,true,"Abbey stair");}
            r.B(.25f,-2.4f,5.7f,0,8.05f,3.12f,4.95f,8,r.stone,true,"Foundation");r.B(-3,1.78f,-5.8f,0,.21f,1.78f,4.9f,.9f,r.stone,true,"Cliff wall");
        }
        static void BuildRosehousePlan(Realm r)
        {
            r.boxes.Clear();r.start=new Vector4(-5,0,-8.4f,0);r.exit=new Vector4(4.5f,0,8.6f,0);r.memoryAt=new Vector4(-7.5f,0,6.5f,3);
            r.seeds[0]=new Vector4(-5,.85f,-2,0);r.seeds[1]=new Vector4(-5,.85f,1.5f,3);r.seeds[2]=new Vector4(4.5f,.85f,1.5f,0);
            r.B(0,-2.4f,0,0,10.8f,2.4f,10.2f,6,r.stone,true,"Foundation");
            // s is −1 then 1, mirroring each pair: sills at x 1.38 and 7.62 and end walls at z
            // −2.76 and 5.76 enclose the conservatory around (4.5, 1.5), where seed 2 sits.
            for(int s=-1;s<=1;s+=2){float sillX=4.5f+3.12f*s;
                r.B(sillX,.48f,-1.35f,0,.18f,.48f,1.44f,1.29f,r.stone,true,"Conservatory sill");
                r.B(sillX,.48f,4.35f,0,.18f,.48f,1.44f,1.29f,r.stone,true,"Conservatory sill");
                float z=1.5f+4.26f*s;
                r.B(2.39f,.48f,z,0,.98f,.48f,.18f,1.29f,r.stone,true,"Conservatory sill");
                r.B(6.61f,.48f,z,0,.98f,.48f,.18f,1.29f,r.stone,true,"Conservatory sill");
                r.B(-8.42f,.64f,-2+s*3.1f,0,.25f,.64f,2.1f,1.1f,r.stone,true,"Garden retaining wall");
                r.B(-5,.33f,1.5f+s*1.37f,3,1.52f,.33f,.19f,.94f,r.stone,true,"Vault parapet");
            }
        }
        static void BuildEchoGardenPlan(Realm r)
        {
            r.boxes.Clear();r.start=new Vector4(-5.65f,0,-8.3f,0);r.exit=new Vector4(4.1f,0,8.25f,3);r.memoryAt=new Vector4(-8,0,6,0);
            r.seeds[0]=new Vector4(-5.65f,.85f,-3.1f,0);r.seeds[1]=new Vector4(-5.65f,.85f,-3.1f,3);r.seeds[2]=new Vector4(4.1f,.85f,2.4f,3);
            r.B(0,-1.55f,0,1.5f,10.45f,1.55f,11.1f,5.5f,r.stone,true,"Foundation");
            // Mirrored pairs: retaining walls at z ±3.26 in slice 0, and bell court parapets at z
            // −0.03 and 5.23 in slice 3.
            for(int s=-1;s<=1;s+=2){
                r.B(-9.34f,.43f,s*3.26f,0,.24f,.43f,2.72f,1.17f,r.stone,true,"Memorial garden retaining wall");
                r.B(8.75f,.44f,2.6f+s*2.63f,3,.23f,.44f,1.42f,1.3f,r.stone,true,"Bell court parapet");
            }
        }
        static void BuildRainBellPlan(Realm r)
        {
            // The exit, the second seed and the cistern wall share slice −3.
            r.boxes.Clear();r.start=new Vector4(-5.35f,0,-8.45f,0);r.exit=new Vector4(4.6f,0,7.6f,-3);r.memoryAt=new Vector4(-7.72f,0,5.5f,0);
            r.seeds[0]=new Vector4(-5.35f,.85f,-3.35f,0);r.seeds[1]=new Vector4(-5.35f,.85f,-3.35f,-3);
            r.B(0,-1.85f,0,-1.5f,10.4f,1.85f,10.45f,5.75f,r.stone,true,"Foundation");
            r.B(-4.94f,.9f,3.25f,0,1.82f,.9f,1.24f,.9f,r.stone,true,"Tower base");
            r.B(-1.8f,.29f,-.2f,-3,1.77f,.29f,1.62f,1.03f,r.stone,true,"Cistern wall");
        }
        static void BuildOrchardPlan(Realm r)
        {
            // Two foundation islands in slices 0 and 4 are linked by a crossing in slice 2 and a
            // rope bridge in slice 4; only seed 0 is reassigned.
            r.boxes.Clear();r.start=new Vector4(-4.8f,0,-8.3f,0);r.exit=new Vector4(3.72f,0,7.66f,4);r.memoryAt=new Vector4(-8.15f,0,-3.83f,0);r.seeds[0]=new Vector4(-4.8f,.85f,-4.35f,0);
            r.B(-4.4f,-1.35f,-6,0,5.1f,1.35f,4.05f,1.66f,r.stone,true,"Foundation");r.B(.6f,-1.34f,6.04f,4,8.18f,1.34f,4.12f,1.65f,r.stone,true,"Foundation");
            r.B(-4.8f,-.36f,-4.45f,2,1.42f,.36f,2.2f,3.1f,r.stone,true,"Hidden crossing");r.B(-4.8f,-.18f,-.6f,4,1.17f,.18f,3.1f,1.46f,r.stone,true,"Rope bridge");
        }
        static void BuildAtelierPlan(Realm r)
        {
            // Stage 7 raises the far side: exit and memory point sit at y 1.44, the top of the
            // sixth swan tread, and its seeds at 1.44+0.85 = 2.29. Stage 6 puts the far side in
            // slice −3, the other stages in slice 3.
            r.boxes.Clear();bool up=r.index==7;float side=r.index==6?-3:3;
            r.start=new Vector4(-5.2f,0,-8.35f,0);r.exit=new Vector4(4.38f,up?1.44f:0,7.94f,side);r.memoryAt=new Vector4(7.35f,up?1.44f:0,6,side);
            r.seeds[0]=new Vector4(-5.2f,.85f,-4.45f,0);r.seeds[1]=new Vector4(-5.2f,up?2.29f:.85f,up?4.18f:-4.45f,side);r.seeds[2]=new Vector4(-5.2f,up?2.29f:.85f,2.12f,side);
            r.B(0,-1.68f,up?-6.18f:0,side*.5f,10.35f,1.68f,up?4.37f:10.42f,5.55f,r.stone,true,"Foundation");
            // Treads 0–5 reach tops 0.24 to 1.44, each spanning up from y −1.1. The upper
            // foundation also tops out at 1.44 (−0.27+1.71), level with the last tread.
            if(up){for(int i=0;i<6;i++){float top=.24f*(i+1);r.B(-5.2f,top*.5f-.55f,-1.7f+i*.64f,3,1.46f,top*.5f+.55f,.329f,1.32f,r.stone,true,"Swan tread");}r.B(.14f,-.27f,6.1f,3,9.85f,1.71f,4.3f,1.43f,r.stone,true,"Foundation");}
        }
        static void WriteAtelierRites(Realm r)
        {
            // Stages 5 and 6 return after their own text; stage 7 falls through to the last block,
            // which fills only steps 0 and 1.
            if(r.index==5){r.story="The conservatory catalogs plants that flower in more than one direction. One seed has begun to sing. Its reflection stays behind when the rest of the room turns.";r.hint="Find the lit specimen, leave your echo at W +3, and tune the glass with a quarter turn in ZW.";r.memory="“The seeds in this case belonged to plants we could no longer find. Then one of them began to turn.”";r.steps[0].name="Discover the glass seed";r.steps[0].instruction="Follow the brass inlay to the lit specimen.";r.steps[1].name="Leave an echo with the specimen";r.steps[1].instruction="Press ] to turn XW +90°, then walk right into W +3. Press F.";r.steps[2].name="Tune the glass meridian";r.steps[2].instruction="Press B, then walk through the glasshouse. At the lens, press . twice for ZW +90°, then F.";return;}
            if(r.index==6){r.story="The choir left the roof open to the rain. When the flagstones are damp, their old pipes can be heard in the aisle that lies across W.";r.hint="Carry the choir vessel to W −3, then restore the organ at the far end of the nave.";r.memory="“Follow the moss where it thickens. The choir used to sit where the stones stay damp.”";r.steps[0].name="Lift the bronze choir vessel";r.steps[0].instruction="Follow the stones to the vessel. Press F to lift it.";r.steps[1].name="Offer it at the answering stall";r.steps[1].instruction="Press ] to turn XW +90°. Walk left to W −3 and press F at the stall.";r.steps[2].name="Sound the moss organ";r.steps[2].instruction="Reset with B. Follow the aisle to the organ control and press F.";return;}
            r.story="The stone swans mark the flood line. Above it, the stairs rise into the part of the terrace the water never reached.";r.hint="Lift the river offering. Find the stairs at W +3 and climb to the upper basin.";r.memory="“I saw a swan climb these steps without stirring the water at its feet.”";
            r.steps[0].name="Lift the river offering";r.steps[0].instruction="Walk between the rills and press F at the offering.";r.steps[1].name="Return it to the upper basin";r.steps[1].instruction="Press ] and walk right to W +3. Press B, climb the swan stairs, then press F at the basin.";
        }
        static void BuildPassagePlan(Realm r)
        {
            // Stages 8–10 share this plan unchanged, with the far side in slice 3; only the text
            // written later differs.
            r.boxes.Clear();r.start=new Vector4(-5.2f,0,-8.35f,0);r.exit=new Vector4(4.38f,0,7.94f,3);r.memoryAt=new Vector4(7.35f,0,6,3);
            r.seeds[0]=new Vector4(-5.2f,.85f,-4.45f,0);r.seeds[1]=new Vector4(-5.2f,.85f,-4.45f,3);r.seeds[2]=new Vector4(-5.2f,.85f,2.12f,3);
            r.B(0,-1.74f,0,1.5f,10.35f,1.74f,10.42f,5.55f,r.stone,true,"Foundation");
        }
        static void WritePassageRites(Realm r)
        {
            if(r.index==8){r.story="The gardeners pruned the prison hedge until it lost every thorn. The iron gate still casts a shadow into a chamber it was never meant to guard.";r.hint="Find the lock at W +3. It needs XW +90° and ZW +45° together.";r.memory="“There were no thorns on this side of the hedge. We assumed that meant the gate was safe.”";r.steps[0].name="Tune the lock across W";r.steps[0].instruction="Press ] and walk right to W +3. Press . for ZW +45°, then F at the lock.";return;}
            if(r.index==9){r.story="The abbey marked four lilies in the water calendar. Three were carried away by rain. The fourth stayed rooted in a direction the gardeners could not reach.";r.hint="Leave your echo by the first pool. Answer the lily at W +3, then release the water gate.";r.memory="“Four lilies were drawn in the margin of the book. One of the drawings casts a shadow.”";r.steps[0].name="Leave your echo by the lily pool";r.steps[0].instruction="Follow the mosaic and press F at the first pool.";r.steps[1].name="Answer the hidden lily";r.steps[1].instruction="Press ] to turn XW +90°. Walk right to W +3, then press F.";r.steps[2].name="Release the water gate";r.steps[2].instruction="Press B and walk between the basins to the control. Press F.";return;}
            r.story="The perfume makers stored their essences in folding cabinets. One bottle remembered the smell of a garden that had yet to bloom.";r.hint="Align the first lens, cross to W +3, then match the two settings of the distillery.";r.memory="“We could follow the old perfumer by the scent of crushed leaves, even through rooms that had no doors.”";r.steps[0].name="Align the first scent lens";r.steps[0].instruction="Press ] for XW +90°, then F at the first lens.";r.steps[1].name="Combine the hidden settings";r.steps[1].instruction="Keep the XW turn. Walk right to W +3, press . for ZW +45°, then F.";r.steps[2].name="Restore the distillery";r.steps[2].instruction="Press B and walk to the last lens. Press Shift + ] for XW +45°, then F.";
        }
        /// <summary>
        /// Uses the realm's stored chamber and region, so it repeats Create's transform for that
        /// realm on any point.
        /// </summary>
        public static Vector4 SceneMap(Realm r,Vector4 p)=>Map(p,(r.chamber/4+r.region)%4,((r.chamber+r.region)%2)==1);
        /// <summary>
        /// Each quarter turn maps (x, z) to (−z, x): (3, 1) becomes (−1, 3) after one turn and (−3,
        /// −1) after two. y is never changed, and mirror only negates w.
        /// </summary>
        static Vector4 Map(Vector4 p,int quarter,bool mirror)
        {for(int i=0;i<quarter;i++){float oldX=p.x;p.x=-p.z;p.z=oldX;}if(mirror)p.w=-p.w;return p;}
        /// <summary>
        /// Four walls, 0.3 thick and 4 high, stand at ±2 from (x, z). Each is 4.6 long, so the
        /// corners overlap, and depth is the half-extent along W.
        /// </summary>
        static void Room(Realm r,float x,float z,float w,float depth)
        {r.B(x-2,2,z,w,.3f,2,2.3f,depth,r.stone,true,"Stone");r.B(x+2,2,z,w,.3f,2,2.3f,depth,r.stone,true,"Stone");r.B(x,2,z-2,w,2.3f,2,.3f,depth,r.stone,true,"Stone");r.B(x,2,z+2,w,2.3f,2,.3f,depth,r.stone,true,"Stone");}
        /// <summary>
        /// The barrier is the same object held in boxes, so shifting its W centre by 18 and
        /// clearing solid moves it out of the current slice there as well. Each further call adds
        /// another 18; steps with a negative effect are ignored.
        /// </summary>
        public static void ApplyEffect(Realm r,int step){QuestStep s=r.steps[step];if(s.effect>=0){Box4 barrier=r.mechanisms[s.effect];barrier.center.w+=18;barrier.solid=false;}}
        /// <summary>
        /// This is the same array object as Chronicle.Names; readonly protects only the field, not
        /// its entries.
        /// </summary>
        public static readonly string[] RegionNames=Chronicle.Names;
    }
}
