/*
 * Dresses seasonal realms: one routine sets the sun light, ambient colours, fog and a
 * falling-particle emitter from realm.region, and two switches on realm.index pick one room
 * builder each. Every room builder places scanned props with PlaceScan and adds lanterns and
 * glows. It then lays four paving strips through SolsticePaths and finishes with
 * PlaceAtelierCliffs. Positions are Vector4s, often offset from the shared AisleX, and the shared
 * realm object supplies the exit spot and the colours. SolsticeMaterial is separate: it tunes a
 * material by its name suffix and caches it in sceneMaterials under the caller's key.
 */
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        /// <summary>
        /// Each call adds another emitter under root and another material, so calling it twice
        /// leaves two emitters running.
        /// </summary>
        void BuildSeasonWeather()
        {
            // The scene must hold an object named "Moonlight" with a Light; otherwise Find gives
            // null and GetComponent throws.
            var sun = GameObject.Find("Moonlight").GetComponent<Light>();
            // Regions 3 and 6 share the first tint, region 5 gets the second, and every other
            // region gets the third.
            sun.color = realm.region == 3 || realm.region == 6 ? new Color(.64f,.76f,1) :
                        realm.region == 5 ? new Color(1,.56f,.3f) : new Color(1,.9f,.77f);
            // Region 6 is dimmest at .65 and region 1 brightest at 1.45; the rest get 1.05.
            sun.intensity = realm.region == 6 ? .65f : realm.region == 1 ? 1.45f : 1.05f;
            // Pitch steps 8 degrees per chamber%4, so chambers 0 to 3 give 25, 33, 41 and 49, and
            // chamber 6 gives 41 again. C# remainder keeps the sign, so a negative chamber pitches
            // below 25. Yaw turns 25 degrees further per region, e.g. region 3 gives -100.
            sun.transform.rotation = Quaternion.Euler(25+(realm.chamber%4)*8,-25-realm.region*25,0);
            // Both ambient bands come from realm.sky: the sky band is moved 35% toward white here,
            // the equator band 30% toward gray below.
            RenderSettings.ambientSkyColor = Color.Lerp(realm.sky, Color.white, .35f);
            RenderSettings.ambientEquatorColor = Color.Lerp(realm.sky, Color.gray, .3f);
            // Region 4 is densest at .035 and region 1 thinnest at .014; the rest get .022.
            RenderSettings.fogDensity = realm.region==4 ? .035f : realm.region==1 ? .014f : .022f;
            var emitter = new GameObject("Seasonal weather");
            // worldPositionStays false makes the (0,9,0) below relative to root, so the emitter
            // sits 9 units above root wherever root is.
            emitter.transform.SetParent(root, false);
            emitter.transform.localPosition = new Vector3(0,9,0);
            // A Box shape emits along its local Z axis, and this 90 degree pitch turns that axis
            // straight down, so particles fall from the 24 by 24 box. It is a world rotation, so
            // it ignores root's own rotation.
            emitter.transform.rotation = Quaternion.Euler(90,0,0);
            var wx = emitter.AddComponent<ParticleSystem>();
            // The module properties are struct views that write straight into the particle system,
            // so setting fields on these locals changes it without assigning them back.
            var main = wx.main;
            // Region 4 is the fast case, with speed 7, the smallest size, 30 per second and
            // stretched rendering; other regions drift down at .6.
            main.startLifetime = 10; main.startSpeed = realm.region==4?7:.6f;
            main.startSize = realm.region==4?.028f:realm.region==3?.07f:.045f;
            main.startColor = realm.region==3 ? Color.white : realm.accent;
            // With a 10 second lifetime the steady count is rate times lifetime: 30 × 10 = 300 in
            // region 4 and 14 × 10 = 140 elsewhere, both under this cap.
            main.maxParticles = 400;
            var shape = wx.shape; shape.shapeType = ParticleSystemShapeType.Box; shape.scale = new Vector3(24,24,1);
            var emission = wx.emission; emission.rateOverTime = realm.region==4?30:14;
            // Adding a ParticleSystem also adds its ParticleSystemRenderer, which is why
            // GetComponent finds one here.
            var wr = wx.GetComponent<ParticleSystemRenderer>();
            wr.sharedMaterial = new Material(Shader.Find("Sprites/Default"));
            // In Stretch mode a lengthScale of 3 draws each region-4 particle as a streak three
            // times longer than it is wide.
            if (realm.region==4) { wr.renderMode = ParticleSystemRenderMode.Stretch; wr.lengthScale = 3f; }
            wx.Play();
        }

        /// <summary>
        /// Only indices 17 to 20 build anything; any other index places nothing here.
        /// </summary>
        void BuildSolsticeEntry()
        {
            switch (realm.index)
            {
                case 17: SapphireVestibule(); break;
                case 18: WaterSellersRoad(); break;
                case 19: SunkenSundial(); break;
                case 20: BronzePalm(); break;
            }
        }

        /// <summary>
        /// Both vaults keep the PlaceScan result to set foldedWidth .63. They differ in z, in scale
        /// and in the fourth component (0 and 3).
        /// </summary>
        void SapphireVestibule()
        {
            var vault = PlaceScan("AtelierSapphireVault", new Vector4(AisleX,0,-.68f,0), 1.07f, 0, 1.46f);
            vault.foldedWidth = .63f;
            var farVault = PlaceScan("AtelierSapphireVault", new Vector4(AisleX,0,-.86f,3), 1.03f, 0, 1.44f);
            farVault.foldedWidth = .63f;
            PlaceScan("AtelierSapphireGate", realm.exit, 1.15f, 0, 1.5f);
            PlaceScan("AtelierSapphireGate", new Vector4(2.2f,0,3.91f,0), 1.08f, -16, 1.41f);
            PlaceScan("AtelierSleepingFountain", new Vector4(4.67f,0,-1.09f,0), .86f, 21, 1.43f);
            PlaceScan("AtelierRill", new Vector4(.67f,0,7.63f,3), 1.05f, 90, 1.42f);
            PlaceScan("CourtBench", new Vector4(-8.56f,0,3.13f,3), 1.12f, 87, 1.44f);
            PlaceScan("AtelierDatePalm", new Vector4(7.57f,0,-3.74f,0), 1.1f, -12, 1.65f);
            PlaceScan("AtelierDatePalm", new Vector4(8.13f,0,7.99f,3), 1.21f, 15, 1.65f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.37f,0,4.44f,3), .92f, -29, 1.61f);
            // side runs -1 then 1, so each pass places one of a mirrored pair, and multiplying
            // angles by side mirrors them too. For side -1: x = AisleX - 1.84 and the angle is
            // -12.
            for (int side=-1; side<=1; side+=2)
            {
                float x = AisleX + side*1.84f;
                PlaceScan("AtelierDawnPlanter", new Vector4(x,0,-5.17f,0), .97f, side*12, 1.4f);
                // For side 1 the planter's x is fixed at -2.04 rather than the mirrored aisle
                // offset, so only the side -1 planter follows AisleX.
                PlaceScan("AtelierDawnPlanter", new Vector4(side>0?-2.04f:x,0,2.15f,3), 1.1f, side*38, 1.42f);
                AddGardenLantern(new Vector4(x,0,-3.63f,0), side*16, 1.42f);
                // These lanterns land at 4.86 ± 1.96, i.e. 2.9 and 6.82, around the 4.86 passed
                // below as SolsticePaths' gateX.
                AddGardenLantern(new Vector4(4.86f+side*1.96f,0,6.68f,3), side*19, 1.43f);
            }
            AddAtelierGlow(new Vector4(AisleX-.65f,2.52f,-1.02f,0), "95BDF4", 1.44f, 4.8f);
            AddAtelierGlow(new Vector4(AisleX+.94f,2.82f,.63f,3), "80D7DA", 1.51f, 5.1f);
            // The gateX, elbowZ and gateZ given here shape the paving; SolsticePaths traces these
            // exact values.
            SolsticePaths(3f, 4.86f, 4.45f, 7.58f, "AtelierLapisPaving");
            PlaceAtelierCliffs();
        }

        void WaterSellersRoad()
        {
            // The stalls use the fourth component 0 or 3 at mixed angles. Only the gate on the
            // aisle and the one at realm.exit keep angle 0.
            PlaceScan("AtelierSolsticeStall", new Vector4(-1.69f,0,-2.33f,0), 1.19f, -26, 1.44f);
            PlaceScan("AtelierSolsticeStall", new Vector4(-7.98f,0,-1.61f,0), 1, -83, 1.43f);
            PlaceScan("AtelierSolsticeStall", new Vector4(3.82f,0,1.32f,0), 1.14f, 23, 1.43f);
            PlaceScan("AtelierSolsticeStall", new Vector4(-1.37f,0,-.38f,3), 1.1f, 12, 1.42f);
            PlaceScan("AtelierSolsticeStall", new Vector4(-.99f,0,6.91f,3), 1.09f, -12, 1.41f);
            PlaceScan("AtelierSapphireGate", new Vector4(AisleX,0,-2.43f,0), 1.05f, 0, 1.41f);
            PlaceScan("AtelierSapphireGate", realm.exit, 1.13f, 0, 1.52f);
            PlaceScan("AtelierDatePalm", new Vector4(7.93f,0,6.74f,3), 1.1f, 18, 1.6f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.65f,0,4.84f,3), 1.05f, -43, 1.6f);
            PlaceScan("CourtEchoFont", new Vector4(2.65f,0,5.24f,3), 1.09f, 13, 1.4f);
            PlaceScan("OrchardBaskets", new Vector4(-7.17f,0,-6.1f,0), 1.14f, 16, 1.43f);
            PlaceScan("OrchardBaskets", new Vector4(-2.95f,0,5.29f,3), 1.08f, 19, 1.43f);
            PlaceScan("CourtBench", new Vector4(7.66f,0,2.87f,3), 1.14f, -21, 1.46f);
            // Each side gets a rain lantern at z -6 and a garden lantern at z .94, offset ±1.52
            // and ±1.54 from AisleX.
            for (int side=-1; side<=1; side+=2)
            {
                AddRainLantern(new Vector4(AisleX+side*1.52f,0,-6,0), side*17);
                AddGardenLantern(new Vector4(AisleX+side*1.54f,0,.94f,3), side*19, 1.41f);
            }
            SolsticePaths(3f, 4.83f, 3.12f, 7.36f, "AtelierLapisPaving");
            PlaceAtelierCliffs();
        }

        void SunkenSundial()
        {
            // The two dials share nearly the same x and z but use the fourth components 0 and -3
            // and angles of opposite sign.
            PlaceScan("AtelierSunkenDial", new Vector4(-.65f,0,-1.1f,0), 1.17f, -35, 1.44f);
            PlaceScan("AtelierSunkenDial", new Vector4(-.62f,0,-1.17f,-3), 1.21f, 29, 1.46f);
            PlaceScan("AtelierSapphireGate", new Vector4(AisleX,0,-3.22f,0), 1.06f, 0, 1.41f);
            PlaceScan("AtelierSapphireGate", realm.exit, 1.11f, 0, 1.52f);
            PlaceScan("AtelierRill", new Vector4(6.98f,0,-.13f,0), 1.18f, -9, 1.43f);
            PlaceScan("AtelierRill", new Vector4(7.83f,0,5.21f,-3), .94f, 0, 1.42f);
            PlaceScan("AtelierLilyBasin", new Vector4(-8.2f,0,1.8f,-3), .94f, 11, 1.42f);
            PlaceScan("CourtBench", new Vector4(.96f,0,7.49f,-3), 1.2f, 14, 1.42f);
            PlaceScan("AtelierDatePalm", new Vector4(7.54f,0,-4.92f,0), 1.02f, 57, 1.64f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.12f,0,7.75f,-3), 1.11f, 19, 1.63f);
            for (int i=0; i<8; i++)
            {
                // x runs from -2.92 to 5.69 in steps of 1.23 (for i = 7: -2.92 + 8.61), and z
                // alternates -5.21 and -4.87 with parity.
                float x = -2.92f + i*1.23f;
                float z = i%2==0 ? -5.21f : -4.87f;
                // i%3==1 holds for i = 1, 4 and 7, so three planters come from eight passes.
                if (i%3==1) PlaceScan("AtelierDawnPlanter", new Vector4(x,0,z,0), 1.1f, i*23, 1.41f);
                // The grass forms a column at x 8.1 from z -5.98 to 2.77, with size cycling .62,
                // .70, .78 and angle growing 41 per step.
                RealProp("grass_medium_01", new Vector4(8.1f,0,-5.98f+i*1.25f,-3), .62f+(i%3)*.08f, i*41, 1.37f);
            }
            AddGardenLantern(new Vector4(-6.8f,0,-5.13f,0), 12, 1.42f);
            AddGardenLantern(new Vector4(7.18f,0,6.94f,-3), -22, 1.44f);
            AddAtelierGlow(new Vector4(-.48f,1.82f,-1.05f,-3), "83E1CF", 1.21f, 4.3f);
            // The first argument is -3 here, and it becomes the fourth component of three of the
            // paving strips.
            SolsticePaths(-3f, 5.74f, 4.2f, 7.72f, "AtelierLapisPaving");
            PlaceAtelierCliffs();
        }

        void BronzePalm()
        {
            PlaceScan("AtelierBronzePalm", new Vector4(-.8f,0,-1.59f,0), 1.25f, 31, 1.43f);
            PlaceScan("AtelierBronzePalm", new Vector4(-.71f,0,.31f,3), 1.19f, -44, 1.43f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.31f,0,1.69f,0), 1.21f, 41, 1.61f);
            PlaceScan("AtelierDatePalm", new Vector4(6.88f,0,-4.98f,0), 1.02f, -22, 1.61f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.3f,0,6.42f,3), 1.12f, 67, 1.6f);
            PlaceScan("AtelierDatePalm", new Vector4(8.04f,0,8.2f,3), 1.19f, -44, 1.6f);
            PlaceScan("AtelierSapphireGate", new Vector4(AisleX,0,-2.45f,0), 1.06f, 0, 1.44f);
            PlaceScan("AtelierSapphireGate", realm.exit, 1.14f, 0, 1.52f);
            PlaceScan("AtelierRill", new Vector4(3.26f,0,-3.21f,0), 1.05f, 71, 1.43f);
            PlaceScan("AtelierLilyBasin", new Vector4(1.58f,0,7.27f,3), 1.07f, -18, 1.44f);
            PlaceScan("CourtBench", new Vector4(-7.63f,0,-5.79f,0), 1.19f, 13, 1.43f);
            PlaceScan("CourtBench", new Vector4(-6.96f,0,4.92f,3), 1.09f, 83, 1.44f);
            // Each inlay reuses the x and z of a bronze palm above, at y .009, just over the .008
            // at which SolsticePaths lays paving. floorInlay is set only when PlaceScan returned
            // an object.
            var inlayA = PlaceScan("AtelierPetalInlay", new Vector4(-.8f,.009f,-1.59f,0), .93f, 19, 1.43f); if (inlayA!=null) inlayA.floorInlay = true;
            var inlayB = PlaceScan("AtelierPetalInlay", new Vector4(-.71f,.009f,.31f,3), .95f, -19, 1.41f); if (inlayB!=null) inlayB.floorInlay = true;
            for (int side=-1; side<=1; side+=2)
            {
                // The mirrored pairs flank AisleX at ±1.44 and ±1.89, and the far lanterns sit at
                // 5.53 ± 1.58, around this room's gateX of 5.53.
                AddGardenLantern(new Vector4(AisleX+side*1.44f,0,-5.98f,0), side*15, 1.4f);
                PlaceScan("AtelierDawnPlanter", new Vector4(AisleX+side*1.89f,0,1.24f,3), 1.04f, side*32, 1.41f);
                AddGardenLantern(new Vector4(5.53f+side*1.58f,0,8.32f,3), side*23, 1.42f);
            }
            AddAtelierGlow(new Vector4(-.58f,4.67f,.41f,3), "FFD5A1", 1.27f, 5.4f);
            SolsticePaths(3f, 5.53f, 4.82f, 7.32f, "AtelierLapisPaving");
            PlaceAtelierCliffs();
        }

        /// <summary>
        /// Lays four strips: a fixed entry strip, an aisle strip from z -7.93 up to the elbow, a
        /// cross strip turned 90 degrees at elbowZ, and a gate strip at gateX up to gateZ. depth
        /// only fills the fourth component of the last three.
        /// </summary>
        void SolsticePaths(float depth, float gateX, float elbowZ, float gateZ,
                           string paving = "AtelierLapisPaving")
        {
            // This strip ignores every parameter except paving: it is always centred at AisleX, z
            // -5.82, with sizes 3.06 and 7.11 and a fourth component of 0.
            LayPaving(paving, new Vector4(AisleX,.008f,-5.82f,0), 3.06f, 7.11f, 0, 1.5f);
            // 1.335 and 1.21 are halves of the 2.67 and 2.42 passed below for the gate and cross
            // strips. So tx falls on the gate strip's near edge, and the aisle strip stops at the
            // cross strip's far edge.
            float tx=gateX-1.335f, northEnd=elbowZ+1.21f, southEnd=-7.93f;
            // The aisle strip is centred between southEnd and northEnd. For elbowZ 4.45: northEnd
            // 5.66, length 13.59, centre -1.135.
            LayPaving(paving, new Vector4(AisleX,.008f,(northEnd+southEnd)*.5f,depth), 2.91f, northEnd-southEnd, 0, 1.5f);
            // The cross strip runs from x -3.745 to tx. For gateX 4.86: tx 3.525, length 7.27,
            // centre -0.11.
            LayPaving(paving, new Vector4((-3.745f+tx)*.5f,.008f,elbowZ,depth), 2.42f, tx+3.745f, 90, 1.5f);
            // The gate strip runs from elbowZ - 1.21 to gateZ + 1.39. For elbowZ 4.45 and gateZ
            // 7.58 that is 3.24 to 8.97: length 5.73, centre 6.105.
            LayPaving(paving, new Vector4(gateX,.008f,(elbowZ-1.21f+gateZ+1.39f)*.5f,depth), 2.67f,
                      gateZ+1.39f-(elbowZ-1.21f), 0, 1.5f);
        }

        /// <summary>
        /// Every path stores its result in sceneMaterials[key], replacing any earlier entry, and
        /// returns it. For the mirror kind that result is a new material, not m.
        /// </summary>
        Material SolsticeMaterial(string name, string key, Material m)
        {
            // Only the prefix's length is used, not its text, so the kind is whatever follows that
            // many characters. A name shorter than the prefix makes Substring throw.
            string kind = name.Substring("solstice_".Length);
            if (kind == "mirror")
            {
                // m is destroyed here, so after a mirror call the caller must use the returned
                // material, not m.
                Object.Destroy(m);
                var mirror = new Material(Resources.Load<Shader>("SolsticeMirror"));
                mirror.SetTexture("_SkyTex", Resources.Load<Texture2D>("DawnHorizon"));
                mirror.color = Realm.Hex("C4DED3");
                sceneMaterials[key] = mirror;
                return mirror;
            }
            // Each tuple holds a texture base path, a hex tint, a _Rough value and a _Metal value.
            // A kind matching no listed name takes the last arm.
            var style = kind switch {
                "sand" => ("SeasonMaterials/white_sandstone_bricks","D0A774",.82f,0f),
                "alabaster" => ("SeasonMaterials/marble_01","E4D3AD",.64f,0f),
                "lapis" => ("SeasonMaterials/marble_01","395A9A",.44f,.13f),
                "azurite" => ("SeasonMaterials/marble_01","559A9D",.46f,.15f),
                "gilt" => (null,"D7A976",.38f,.52f),
                "patina" => ("Materials/rock_face","659689",.52f,.35f),
                "bronze" => ("Materials/rock_face","9B6650",.48f,.49f),
                "timber" => ("SeasonMaterials/coated_pine","856547",.79f,0f),
                "terracotta" => ("Materials/rock_face","B16C51",.78f,0f),
                "salt" => ("SeasonMaterials/marble_01","D8DEE0",.59f,0f),
                "peacock" => ("SeasonMaterials/marble_01","4E8476",.54f,.12f),
                "plaster" => ("SeasonMaterials/white_sandstone_bricks","E1D5B7",.79f,0f),
                "slate" => ("Materials/rock_face","646C6D",.88f,0f),
                "indigo_cloth" => (null,"5D6993",.86f,0f),
                "rust_cloth" => (null,"AD6249",.85f,0f),
                "palm_leaf" => (null,"73894F",.77f,0f),
                "palm_shade" => (null,"5B6F4D",.83f,0f),
                _ => ("SeasonMaterials/coated_pine","9A7952",.82f,0f),
            };
            // A null path leaves m's current textures in place and only changes its tint and the
            // two floats.
            if (style.Item1 != null)
            {
                // The base path gets "_diff" and "_normal" appended. Resources.Load returns null
                // for a missing asset, which leaves that slot with no texture.
                m.SetTexture("_MainTex", Resources.Load<Texture2D>(style.Item1+"_diff"));
                m.SetTexture("_BumpMap", Resources.Load<Texture2D>(style.Item1+"_normal"));
            }
            m.color = Realm.Hex(style.Item2);
            m.SetFloat("_Rough", style.Item3);
            m.SetFloat("_Metal", style.Item4);
            sceneMaterials[key] = m;
            return m;
        }

        void BuildSolsticeInterior()
        {
            // Only indices 21 to 24 build anything; any other index places nothing here.
            switch (realm.index)
            {
                case 21: MirroredHammam(); break;
                case 22: BlueCaravanserai(); break;
                case 23: DuneTelescope(); break;
                case 24: AmberCistern(); break;
            }
        }

        /// <summary>
        /// This room paves with "RainFlagstones", and its exit gets a fountain arch instead of a
        /// gate.
        /// </summary>
        void MirroredHammam()
        {
            PlaceScan("AtelierHammamDome", new Vector4(AisleX,0,-.75f,0), 1.07f, 0, 1.45f);
            PlaceScan("AtelierHammamDome", new Vector4(AisleX,0,-.55f,-3), 1.08f, 0, 1.43f);
            PlaceScan("AtelierHammamBath", new Vector4(.66f,0,-1.18f,0), 1.16f, 22, 1.45f);
            PlaceScan("AtelierHammamBath", new Vector4(-.61f,0,-1.3f,-3), 1.06f, -32, 1.44f);
            PlaceScan("AtelierHammamBath", new Vector4(7.49f,0,5.1f,-3), 1.04f, -17, 1.43f);
            PlaceScan("AtelierHammamMirror", new Vector4(3.32f,0,1.7f,0), 1.1f, 13, 1.42f);
            PlaceScan("AtelierHammamMirror", new Vector4(-1.31f,0,6.51f,-3), 1.14f, -13, 1.43f);
            PlaceScan("AtelierHammamMirror", new Vector4(-8.24f,0,-.5f,-3), 1.07f, -82, 1.45f);
            PlaceScan("AtelierFountainArch", realm.exit, 1.12f, 0, 1.55f);
            PlaceScan("AtelierDatePalm", new Vector4(8.31f,0,7.52f,-3), 1.14f, 26, 1.66f);
            PlaceScan("AtelierDatePalm", new Vector4(6.95f,0,-5.27f,0), 1.08f, 81, 1.63f);
            PlaceScan("CourtBench", new Vector4(-8.53f,0,3.42f,-3), 1.13f, 86, 1.44f);
            for (int side=-1; side<=1; side+=2)
            {
                AddGardenLantern(new Vector4(AisleX+side*1.51f,0,-6.05f,0), side*18, 1.43f);
                PlaceScan("AtelierDawnPlanter", new Vector4(AisleX+side*1.92f,0,2.91f,-3), 1.03f, side*21, 1.41f);
            }
            AddAtelierGlow(new Vector4(AisleX+.79f,2.4f,.73f,-3), "96D3BF", 1.46f, 4.7f);
            AddAtelierGlow(new Vector4(-5.97f,2.34f,-1.23f,0), "D0F0CC", 1.34f, 4.1f);
            SolsticePaths(-3f, 4.9f, 4.54f, 7.84f, "RainFlagstones");
            PlaceAtelierCliffs();
        }

        void BlueCaravanserai()
        {
            // The first two bays sit at the same AisleX + 1.14 with fourth components 0 and 3; the
            // other three are spread around the room.
            PlaceScan("AtelierCaravanBay", new Vector4(AisleX+1.14f,0,-2.32f,0), 1, 0, 1.46f);
            PlaceScan("AtelierCaravanBay", new Vector4(AisleX+1.14f,0,-.28f,3), 1, 0, 1.44f);
            PlaceScan("AtelierCaravanBay", new Vector4(4.39f,0,-.17f,0), 1.18f, 19, 1.43f);
            PlaceScan("AtelierCaravanBay", new Vector4(-8.38f,0,3.57f,3), 1.06f, 90, 1.45f);
            PlaceScan("AtelierCaravanBay", new Vector4(-2.71f,0,7.51f,3), 1.2f, 0, 1.47f);
            PlaceScan("AtelierSolsticeStall", new Vector4(-1,0,-2.72f,0), 1.14f, -28, 1.44f);
            PlaceScan("AtelierSolsticeStall", new Vector4(4.68f,0,-2.65f,3), 1.19f, 21, 1.43f);
            PlaceScan("AtelierSolsticeStall", new Vector4(8.71f,0,5.58f,3), 1.09f, 90, 1.42f);
            PlaceScan("AtelierSapphireGate", realm.exit, 1.11f, 0, 1.54f);
            PlaceScan("AtelierDatePalm", new Vector4(7.89f,0,-4.42f,0), 1.11f, 33, 1.63f);
            PlaceScan("AtelierDatePalm", new Vector4(8.52f,0,8.7f,3), 1.15f, 6, 1.62f);
            PlaceScan("OrchardBaskets", new Vector4(-7.49f,0,-5.12f,0), 1.17f, -12, 1.42f);
            PlaceScan("OrchardBaskets", new Vector4(-2.29f,0,1.82f,3), 1.08f, 17, 1.42f);
            PlaceScan("CourtEchoFont", new Vector4(1.03f,0,6.62f,3), 1.16f, 11, 1.43f);
            for (int side=-1; side<=1; side+=2)
            {
                // Each side pairs a rain lantern near z -5.95 with a garden lantern at z 1.4, both
                // about 1.5 from AisleX.
                AddRainLantern(new Vector4(AisleX+side*1.6f,0,-5.95f,0), side*15);
                AddGardenLantern(new Vector4(AisleX+side*1.5f,0,1.4f,3), side*15, 1.44f);
            }
            AddAtelierGlow(new Vector4(-2.51f,1.82f,6.66f,3), "FAC186", 1.33f, 4.6f);
            AddAtelierGlow(new Vector4(AisleX+.79f,2.45f,-.43f,3), "A2ABF4", 1.16f, 4.4f);
            SolsticePaths(3f, 6.03f, 4.21f, 7.5f, "AtelierLapisPaving");
            PlaceAtelierCliffs();
        }

        void DuneTelescope()
        {
            PlaceScan("AtelierDuneTelescope", new Vector4(-.66f,0,-1.16f,0), 1.34f, 32, 1.43f);
            PlaceScan("AtelierDuneTelescope", new Vector4(1.07f,0,-1.18f,-3), 1.3f, -19, 1.46f);
            PlaceScan("AtelierAwakeSpire", new Vector4(7.32f,0,.38f,0), .87f, 14, 1.43f);
            // This room uses dawn gates on the aisle and at the exit, and a sapphire gate in a
            // corner.
            PlaceScan("AtelierDawnGate", new Vector4(AisleX,0,-2.87f,0), 1.05f, 0, 1.41f);
            PlaceScan("AtelierDawnGate", realm.exit, 1.13f, 0, 1.52f);
            PlaceScan("AtelierSapphireGate", new Vector4(-6.96f,0,6.72f,-3), 1.01f, -29, 1.43f);
            PlaceScan("AtelierRill", new Vector4(1.9f,0,7.63f,-3), .98f, 90, 1.43f);
            PlaceScan("CourtBench", new Vector4(-8.19f,0,-1.77f,-3), 1.16f, 84, 1.43f);
            PlaceScan("CourtBench", new Vector4(8.15f,0,7.21f,-3), 1.06f, 86, 1.44f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.17f,0,5.12f,0), 1.04f, -18, 1.6f);
            PlaceScan("AtelierDatePalm", new Vector4(8.13f,0,-3.43f,-3), .95f, 27, 1.6f);
            // Each inlay shares x and z with a telescope above, at y .009, and is flagged as a
            // floor inlay only when PlaceScan returned an object.
            var visionInlay = PlaceScan("AtelierPetalInlay", new Vector4(-.66f,.009f,-1.17f,0), .98f, 32, 1.41f);
            if (visionInlay!=null) visionInlay.floorInlay = true;
            var homeInlay = PlaceScan("AtelierPetalInlay", new Vector4(1.07f,.009f,-1.18f,-3), 1.02f, -19, 1.43f);
            if (homeInlay!=null) homeInlay.floorInlay = true;
            for (int i=0; i<6; i++)
            {
                // z steps 1.67 from -5.77 to 2.58 (i = 5). Grass at x 7.96 and planters at x -8.84
                // share each z. Planters alternate fourth components 0 and -3, and grass size
                // cycles .61, .71, .81.
                float z=-5.77f+i*1.67f;
                RealProp("grass_medium_01", new Vector4(7.96f,0,z,0), .61f+(i%3)*.1f, 37*i, 1.39f);
                PlaceScan("AtelierDawnPlanter", new Vector4(-8.84f,0,z,(i%2==0)?0:-3), .87f, 21*i, 1.41f);
            }
            AddGardenLantern(new Vector4(-3.67f,0,-6.37f,0), 18, 1.42f);
            AddGardenLantern(new Vector4(4.11f,0,6.59f,-3), -18, 1.43f);
            // This room paves with "AtelierDawnPaving".
            SolsticePaths(-3f, 5.75f, 4.04f, 7.46f, "AtelierDawnPaving");
            PlaceAtelierCliffs();
        }

        void AmberCistern()
        {
            // Both cisterns sit near x -.55 with fourth components 0 and -3 and angles of opposite
            // sign.
            PlaceScan("AtelierAmberCistern", new Vector4(-.55f,0,-1.53f,0), 1.2f, -28, 1.43f);
            PlaceScan("AtelierAmberCistern", new Vector4(-.58f,0,-1.31f,-3), 1.19f, 24, 1.46f);
            PlaceScan("AtelierCaravanBay", new Vector4(AisleX+1.14f,0,-1.06f,0), 1, 0, 1.43f);
            PlaceScan("AtelierCaravanBay", new Vector4(AisleX+1.14f,0,.15f,-3), 1, 0, 1.43f);
            PlaceScan("AtelierFountainArch", realm.exit, 1.1f, 0, 1.51f);
            PlaceScan("AtelierHammamBath", new Vector4(7.63f,0,4.97f,-3), .92f, -14, 1.43f);
            PlaceScan("RainParapet", new Vector4(1.17f,0,7.83f,-3), .92f, 0, 1.43f);
            PlaceScan("CourtBench", new Vector4(-8.17f,0,4.91f,-3), 1.11f, 86, 1.45f);
            PlaceScan("AtelierDatePalm", new Vector4(-8.51f,0,-.61f,0), 1.01f, -17, 1.61f);
            PlaceScan("AtelierDatePalm", new Vector4(7.73f,0,8.58f,-3), 1.05f, 22, 1.65f);
            // Each pass adds two rain lanterns off the aisle and one garden lantern beside 5.27,
            // the gateX used below.
            for (int side=-1; side<=1; side+=2)
            {
                AddRainLantern(new Vector4(AisleX+side*1.57f,0,-5.91f,0), side*17);
                AddRainLantern(new Vector4(AisleX+side*1.65f,0,2.29f,-3), side*24);
                AddGardenLantern(new Vector4(5.27f+side*1.48f,0,8.26f,-3), side*26, 1.44f);
            }
            AddAtelierGlow(new Vector4(-.53f,1.41f,-1.51f,0), "FFC08E", 1.36f, 4.8f);
            AddAtelierGlow(new Vector4(-.53f,1.87f,-1.3f,-3), "FFD0A1", 1.53f, 4.9f);
            // This room paves with "AbbeyPaving".
            SolsticePaths(-3f, 5.27f, 4.49f, 7.48f, "AbbeyPaving");
            PlaceAtelierCliffs();
        }
    }
}
