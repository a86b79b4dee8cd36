using System;
using System.Collections.Generic;
using UnityEngine;
namespace Peltarix {
    public partial class PeltarixGame : MonoBehaviour {
        private void BuildAbbeyApproach() {
            PlaceScan("mountainside", new Vector4(-1.05f, -1.22f, -7.9f, 0), .82f, 90, 1.14f);
            PlaceScan("namaqualand_cliff_02", new Vector4(.17f, -3.3f, -.32f, 0), .99f, 91, 1.32f);
            PlaceScan("coastal_cliff_04", new Vector4(-8.3f, -4.3f, -5.7f, 0), .34f, 90, 3.8f);
            PlaceScan("namaqualand_cliff_02", new Vector4(4.7f, -5.15f, 1.48f, 0), .69f, 3, 2.4f);
            PlaceScan("coastal_cliff_04", new Vector4(4.82f, -2.94f, .92f, 0), .225f, 5, 2.2f);
            PlaceScan("mountainside", new Vector4(-16.5f, -11.2f, 13.8f, 0), 1.18f, 69, 5);
            PlaceScan("namaqualand_cliff_02", new Vector4(-11.2f, -6.3f, 9.7f, 0), .64f, 26, 4.2f);
            PlaceScan("AbbeyGate", new Vector4(-5, .72f, 1.65f, 0), .96f, 0, 1.7f);
            LayPaving("AbbeyPaving", new Vector4(-5, 0, -5.7f, 0), 3.92f, 9.72f, 0, 1.2f);
            PlaceScan("AbbeyGate", realm.exit, .85f, 24, 1.6f);
            PlaceScan("AbbeyGate", new Vector4(3, .72f, 4.9f, 3), .79f, -12, 1.55f);
            RealProp("heritage_vernal_arcade", new Vector4(2.7f, .72f, 9.5f, 0), .69f, 0, 2.3f, default);
            PlaceScan("island_tree_02", new Vector4(-8.03f, -.43f, -2.17f, 0), 1.22f, 148, 2.1f);
            PlaceScan("island_tree_02", new Vector4(-8.6f, -.83f, 6.7f, 0), 1.07f, 220, 2.1f);
            RealProp("fir_sapling", new Vector4(-9.4f, -2.6f, 6.2f, 0), 1.38f, 57, 1.8f, default);
            RealProp("fir_sapling", new Vector4(7.5f, .72f, 10.1f, 0), 1.1f, 165, 2.2f, default);
            RealProp("gothic_statue", new Vector4(-6.76f, .72f, 3.1f, 0), .61f, 18, 1.4f, default);
            RealProp("Lantern_01", new Vector4(-6.68f, .72f, 1.22f, 0), 2.25f, 32, 1.35f, default);
            RealProp("Lantern_01", new Vector4(-3.18f, .72f, 1.38f, 0), 2.25f, -33, 1.35f, default);
            RealProp("coast_land_rocks_02", new Vector4(-7.02f, -.19f, -6.8f, 0), .18f, 16, 1.58f, default);
            RealProp("coast_land_rocks_02", new Vector4(-7, -.12f, -1.4f, 0), .17f, 31, 1.58f, default);
            // Ten plants alternate between x = -6.87 and -3.24 and step .85 along z, from -9.2 to
            // -1.55. Indices 0, 3, 6 and 9 are shrubs, the rest grass. Scale cycles .38, .46, .54,
            // .62, and yaw grows by 52 degrees each step.
            for (int i = 0; i < 10; i++) {
                float x = i % 2 == 0 ? -6.87f : -3.24f;
                float z = -9.2f + i * .85f;
                RealProp(i % 3 == 0 ? "shrub_01" : "grass_medium_01", new Vector4(x, .01f, z, 0), .38f + i % 4 * .08f, i * 52, 1.52f, default);
            }
        }
        private Prop PlaceScan(string asset, Vector4 location, float scale, float yaw, float depth) {
            Transform t = new GameObject(asset).transform;
            t.SetParent(root, false);
            // The holder is destroyed when the asset cannot be loaded, and null is returned.
            // LayPaving checks for null. The scene builders in this file ignore the result.
            if (!CreateSceneAsset(asset, t)) { Destroy(t.gameObject); return null; }
            // The depth argument is stored in radius, and the fourth component of location is kept
            // in p unchanged. Layouts here use 0, 3 and -3 for it.
            Prop prop = new Prop { t = t, p = location, scale = scale, yaw = yaw, radius = depth };
            AttachPropSolids(prop, asset, null);
            detailedProps.Add(prop);
            return prop;
        }
        private void LayPaving(string asset, Vector4 center, float width, float length, float yaw = 0, float depth = 1.5f) {
            // This is the footprint of each paving model at scale 1, and any asset not named gets
            // the 3.95 × 9.82 size. Stretch is the requested size over this footprint.
            // RainFlagstones at 3.01 × 8.3 gives about .901 × 1.297, and AbbeyPaving at 3.92 ×
            // 9.72 gives about .992 × .990.
            Vector2 native = asset == "RainFlagstones" ? new Vector2(3.34f, 6.4f) : asset == "AtelierMosaic" || asset == "AtelierDawnPaving" || asset == "AtelierLapisPaving" ? new Vector2(3.12f, 6.15f) : new Vector2(3.95f, 9.82f);
            // The scale is fixed at 1 so that the stretch alone sets the paved size.
            Prop prop = PlaceScan(asset, center, 1, yaw, depth);
            // A paving model that cannot be loaded also gets no paving section.
            if (prop == null) return;
            prop.stretch = new Vector3(width / native.x, 1, length / native.y);
            prop.floorInlay = true;
            prop.hasPavingSection = true;
            CreatePavingSection(asset, center, width, length, yaw, depth);
        }
        private Transform CreateSceneAsset(string asset, Transform parent) {
            GameObject imported = Resources.Load<GameObject>(SceneArt + asset);
            // A missing resource logs and returns null. PlaceScan then destroys its empty holder
            // object.
            if (!imported) { Debug.LogError("Missing scene mesh " + asset); return null; }
            Transform instance = Instantiate(imported, parent, false).transform;
            bool ownMaterials = asset == "AbbeyGate" || asset == "AbbeyPaving" || asset == "island_tree_02" || asset.StartsWith("Rose") || asset.StartsWith("Court") || asset.StartsWith("Rain") || asset.StartsWith("Orchard") || asset.StartsWith("Atelier");
            foreach (MeshRenderer renderer in instance.GetComponentsInChildren<MeshRenderer>()) {
                // Only realms with an index above zero register these cliff renderers. A model
                // with several renderers adds one entry per renderer.
                if (realm.index > 0 && (asset == "mountainside" || asset == "coastal_cliff_04" || asset == "namaqualand_cliff_02")) cameraOccluders.Add(renderer);
                // The array is modified and then written back further down. Editing it alone does
                // not change the renderer.
                Material[] materials = renderer.sharedMaterials;
                for (int i = 0; i < materials.Length; i++) {
                    // Only when ownMaterials is set does each slot keep its imported material name
                    // as the key. Otherwise every slot, and any empty slot, is keyed by the asset
                    // name. So the glass and water cases below can only match on ownMaterials
                    // assets. For example, mountainside gets one material built from
                    // mountainside_diff_2k, while island_tree_02 slots reach the island_tree_02
                    // branch under their own names.
                    string material = materials[i] && ownMaterials ? materials[i].name : asset;
                    // Switching shadows off affects the whole renderer, so one glass or water slot
                    // stops every other slot of that renderer from casting shadows too.
                    if (material == "rose_glazing" || material == "rose_ruby_glazing") { materials[i] = Glazing(material == "rose_ruby_glazing"); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "rime_frost_glass" || material == "rime_aurora_glass") { materials[i] = RimeGlass(material); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "rime_mirror_water") { materials[i] = RimeMirrorWater(); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "tidal_sea_glass") { materials[i] = TidalGlass(); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "tidal_basin_water") { materials[i] = TidalWaterMaterial(); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "cinder_lava") { materials[i] = CinderLava(true); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "court_water") { materials[i] = EchoWater(); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "rain_water" || material == "rain_runoff") { materials[i] = RainWater(material); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "solstice_oasis_glass" || material == "vesper_hourglass") { materials[i] = AtelierGlass("atelier_glass"); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "solstice_salt_glass") { materials[i] = AtelierGlass("atelier_violet"); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "crossing_dawn_glass" || material == "crossing_clear_glass" || material == "crossing_roof_glass") { materials[i] = DawnGlass(material); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else if (material == "atelier_glass" || material == "atelier_violet" || material == "atelier_prism") { materials[i] = AtelierGlass(material); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off; }
                    else materials[i] = SceneMaterial(material);
                }
                // Writing the array back replaces all material slots at once.
                renderer.sharedMaterials = materials;
            }
            return instance;
        }
        private Material SceneMaterial(string name) {
            // The cache key adds the region because the gate and fallback tints depend on it. The
            // same name in two regions therefore builds two materials.
            string key = name + realm.region;
            if (sceneMaterials.TryGetValue(key, out Material material)) return material;
            // The delegated branches below receive this material and the key, and have to cache
            // whatever they return themselves.
            material = new Material(Resources.Load<Shader>("RealismLit"));
            string diffuse = null, normal = null, orm = null;
            float roughness = .94f;
            Color tint = Color.white;
            if (name.StartsWith("paving_")) {
                diffuse = "Materials/rock_face_diff"; normal = "Materials/rock_face_normal";
                tint = name.EndsWith("light") ? Realm.Hex("DBD3C3") : Realm.Hex("B3AC9E"); material.SetFloat("_Desaturate", .61f);
            } else if (name.StartsWith("island_tree_02")) {
                string p = SceneArt + "island_tree_02/" + name; diffuse = p + "_diff_1k"; normal = p + "_nor_gl_1k"; orm = p + "_arm_1k";
                tint = Realm.Hex("A4AA93"); material.SetFloat("_Desaturate", .22f); if (name.EndsWith("_branches")) material.SetTextureScale("_MainTex", new Vector2(15, 3.4f));
            } else if (name.StartsWith("court_")) return CourtMaterial(name, key, material);
            else if (name.StartsWith("rain_")) return RainMaterial(name, key, material);
            else if (name.StartsWith("orchard_")) return OrchardMaterial(name, key, material);
            else if (name.StartsWith("astral_")) return AstralMaterial(name, key, material);
            else if (name.StartsWith("mycel_")) return MycelMaterial(name, key, material);
            else if (name.StartsWith("cinder_")) return CinderMaterial(name, key, material);
            else if (name.StartsWith("tidal_")) return TidalMaterial(name, key, material);
            else if (name.StartsWith("rime_")) return RimeMaterial(name.Substring(5), key, material);
            else if (name.StartsWith("vesper_")) return VesperMaterial(name, key, material);
            else if (name.StartsWith("solstice_")) return SolsticeMaterial(name, key, material);
            else if (name.StartsWith("crossing_")) return CrossingMaterial(name, key, material);
            else if (name.StartsWith("atelier_")) return AtelierMaterial(name, key, material);
            else if (name.StartsWith("rose_") || name.StartsWith("seal_")) {
                diffuse = "SeasonMaterials/white_sandstone_bricks_diff"; normal = "SeasonMaterials/white_sandstone_bricks_normal";
                switch (name) {
                    case "rose_limestone": tint = Realm.Hex("BCB1A0"); break;
                    case "seal_limestone": tint = Realm.Hex("B6A489"); break;
                    case "rose_cap": tint = Realm.Hex("777D70"); break;
                    case "rose_soil": diffuse = "Materials/forest_floor_diff"; normal = "Materials/forest_floor_normal"; tint = Realm.Hex("645447"); break;
                    case "rose_iron": tint = Realm.Hex("36554F"); material.SetFloat("_Metal", .35f); roughness = .63f; break;
                    case "rose_brass": case "seal_bronze": tint = Realm.Hex("A96F3F"); material.SetFloat("_Metal", .43f); roughness = .49f; break;
                    case "seal_inlay": tint = Realm.Hex("E3AF66"); material.SetFloat("_Metal", .54f); roughness = .4f; break;
                    case "seal_patina": tint = Realm.Hex("405E51"); roughness = .76f; break;
                    // Petal, leaf and stem parts clear both textures and use a flat tint. Any
                    // rose_ or seal_ name not listed keeps white and the sandstone textures.
                    case "rose_leaf": case "rose_stem": case "rose_petal": case "rose_petal_inner": case "rose_petal_edge": normal = null; diffuse = null; tint = Realm.Hex(name == "rose_leaf" ? "42634A" : name == "rose_stem" ? "554837" : name == "rose_petal_inner" ? "A9304E" : name == "rose_petal" ? "C25B6C" : "EBA196"); roughness = .78f; break;
                }
            } else if (name.StartsWith("gate_")) {
                diffuse = "SeasonMaterials/white_sandstone_bricks_diff"; normal = "SeasonMaterials/white_sandstone_bricks_normal";
                // Region 0 keeps white. Other regions move 36% toward the realm stone colour
                // before the named overrides below replace it.
                if (realm.region > 0) tint = Color.Lerp(Color.white, realm.stone, .36f);
                if (name == "gate_cap") tint = Realm.Hex("A39B8E");
                if (name == "gate_slate") { tint = Realm.Hex("596363"); roughness = .72f; }
                if (name == "gate_bronze") { tint = Realm.Hex("98683E"); roughness = .68f; }
                if (name == "gate_oak") { diffuse = "SeasonMaterials/coated_pine_diff"; normal = "SeasonMaterials/coated_pine_normal"; tint = Realm.Hex("984D34"); }
            } else {
                string p = SceneArt + name + "/" + name;
                diffuse = p + "_diff_2k"; normal = p + "_nor_gl_2k"; orm = p + "_arm_2k";
                // Only regions 3 and 5 tint the fallback. Every other region stays white.
                if (realm.region == 3) tint = Realm.Hex("D9E8EE"); if (realm.region == 5) tint = Realm.Hex("AA8880");
                material.SetFloat("_Desaturate", .19f);
            }
            // Roughness stays at .94 unless a branch above lowered it.
            material.color = tint; material.SetFloat("_Rough", roughness);
            if (diffuse != null) material.SetTexture("_MainTex", Resources.Load<Texture2D>(diffuse));
            if (normal != null) material.SetTexture("_BumpMap", Resources.Load<Texture2D>(normal));
            if (orm != null) material.SetTexture("_ORM", Resources.Load<Texture2D>(orm));
            sceneMaterials[key] = material;
            return material;
        }
        private void PlaceTerrain(TerrainPatch patch, Vector3 anchor, float breadth, float relief, float yaw) {
            GameObject terrain = new GameObject(patch.ToString()); terrain.transform.SetParent(root, false);
            // The mesh spans -.5 to .5 in x and z and 0 to 1 in y, so breadth sets the footprint
            // and relief sets the peak height.
            terrain.transform.localRotation = Quaternion.Euler(0, yaw, 0); terrain.transform.localScale = new Vector3(breadth, relief, breadth);
            terrain.AddComponent<MeshFilter>().sharedMesh = TerrainMesh(patch);
            MeshRenderer renderer = terrain.AddComponent<MeshRenderer>(); renderer.sharedMaterial = TerrainMaterial(); renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            // Each terrain remembers its anchor so UpdateMountainSet can shift it later. Entries
            // are only added here.
            terrainAnchors.Add(new KeyValuePair<Vector3, Transform>(anchor, terrain.transform));
        }
        private Material TerrainMaterial() {
            // Realm index 3 shares one material regardless of region. That material keeps the snow
            // colour and snowline of whichever region first built it.
            string key = realm.index == 3 ? "rain horizon" : "terrain" + realm.region;
            if (sceneMaterials.TryGetValue(key, out Material material)) return material;
            material = new Material(Resources.Load<Shader>("MountainTerrain"));
            material.SetTexture("_Detail", Resources.Load<Texture2D>("Materials/rock_face_diff"));
            // RockTints, LowlandTints and Snowlines are read by realm.region, so the region must
            // index all three. For realm index 3 only the two tints are replaced by fixed colours.
            material.SetColor("_Rock", Realm.Hex(realm.index == 3 ? "394C59" : RockTints[realm.region]));
            material.SetColor("_Meadow", Realm.Hex(realm.index == 3 ? "365652" : LowlandTints[realm.region]));
            material.SetColor("_Snow", realm.region == 3 ? Realm.Hex("E1E8EF") : Realm.Hex("B4BCB5"));
            material.SetFloat("_Snowline", Snowlines[realm.region]); sceneMaterials[key] = material; return material;
        }
        private Mesh TerrainMesh(TerrainPatch patch) {
            if (terrainMeshes.TryGetValue(patch, out Mesh cached)) return cached;
            byte[] map = Resources.Load<TextAsset>(SceneArt + patch.ToString()).bytes;
            // BitConverter reads in the machine's byte order, so on little-endian hardware the
            // file must start with a little-endian UInt16 grid size. Samples follow as size × size
            // Int16 values, row by row along z, so the file needs at least 2 + 2·size² bytes or
            // the reads below throw. Meshes default to 16-bit indices, so a size above 255 (65,025
            // vertices) does not fit.
            int size = BitConverter.ToUInt16(map, 0);
            float[] heights = new float[size * size]; float minimum = float.MaxValue, maximum = float.MinValue;
            for (int i = 0; i < heights.Length; i++) { float value = BitConverter.ToInt16(map, 2 + i * 2); heights[i] = value; minimum = Mathf.Min(minimum, value); maximum = Mathf.Max(maximum, value); }
            Vector3[] vertices = new Vector3[size * size]; Vector2[] uvs = new Vector2[vertices.Length];
            int[] triangles = new int[(size - 1) * (size - 1) * 6];
            for (int z = 0; z < size; z++) for (int x = 0; x < size; x++) {
                int index = z * size + x; float u = x / (float)(size - 1), v = z / (float)(size - 1);
                // Heights are rescaled to 0..1 between the lowest and highest sample. A map whose
                // samples are all equal divides zero by zero here, so it needs at least two
                // distinct heights. The skirt pulls every edge down to height 0 and reaches full
                // height 1/9.5 (about .105) of the width in from the edge. For example, u = .05
                // gives a skirt of .475.
                float height = (heights[index] - minimum) / (maximum - minimum); float skirt = Mathf.Clamp01(Mathf.Min(Mathf.Min(u, 1 - u), Mathf.Min(v, 1 - v)) * 9.5f);
                // The vertical texture coordinate is the rescaled height before the skirt is
                // applied, not z, so texture lookups follow elevation.
                vertices[index] = new Vector3(u - .5f, height * skirt, v - .5f); uvs[index] = new Vector2(u, height);
                // The last row and column have no cell starting at them. Each cell gives two
                // triangles that share the diagonal from index+1 to index+size.
                if (z == size - 1 || x == size - 1) continue;
                int cell = (z * (size - 1) + x) * 6;
                triangles[cell] = index; triangles[cell + 1] = index + size; triangles[cell + 2] = index + 1;
                triangles[cell + 3] = index + 1; triangles[cell + 4] = index + size; triangles[cell + 5] = index + size + 1;
            }
            // The initializer assigns in the written order, so vertices exist before triangles
            // refer to them.
            Mesh mesh = new Mesh { name = patch.ToString(), vertices = vertices, uv = uvs, triangles = triangles };
            // The mesh is cached per patch and shared by every terrain object that uses that
            // patch, in any realm.
            mesh.RecalculateNormals(); mesh.RecalculateBounds(); terrainMeshes[patch] = mesh; return mesh;
        }
        private void UpdateMountainSet(Vector4 origin) {
            Vector3 anchor = new Vector3(origin.x, 0, origin.z);
            // Only x and z of the origin count, and the anchor's own y stays in place. An anchor
            // of (100, 0, 50) with origin (10, _, 20) lands at (90, 0, 30).
            foreach (KeyValuePair<Vector3, Transform> entry in terrainAnchors) entry.Value.localPosition = entry.Key - anchor;
        }
        private void BuildMycelEntry() {
            switch (realm.index) {
                case 102: FirstWhisper(); break;
                case 103: SporeCathedral(); break;
                case 104: RememberingRoot(); break;
                case 105: VioletChime(); break;
            }
            // Spores and cliffs are built for every index, including ones with no layout case
            // above.
            BuildMycelSpores(); PlaceAtelierCliffs();
        }
        private void FirstWhisper() {
            // The same pieces are placed once for each w value. Only the glow colour differs
            // between them.
            foreach (int w in new[] { 0, 3 }) {
                PlaceScan("AtelierMycelWhisper", new Vector4(0, 0, -1.46f, w), 1.18f, 0, 1.44f);
                PlaceScan("AtelierMycelRememberingRoot", new Vector4(5.81f, 0, -0.74f, w), 1.04f, 26, 1.43f);
                LayPaving("RainFlagstones", new Vector4(0, .008f, -5.64f, w), 3.01f, 8.3f, 0, 1.5f);
                AddAtelierGlow(new Vector4(0, 3.21f, -1.44f, w), w == 0 ? "A1D7C7" : "D5B1FB", 1.34f, 5.41f);
            }
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.11f, 0, 1.54f);
            PlaceScan("AtelierMycelVioletChime", new Vector4(-5.24f, 0, 6.46f, 3), 1.1f, 22, 1.43f);
            // The pieces after the loop exist only at w = 3.
            LayPaving("RainFlagstones", new Vector4(0, .008f, 4.61f, 3), 3.01f, 9.29f, 0, 1.5f);
        }
        private void SporeCathedral() {
            foreach (int w in new[] { 0, -3 }) {
                PlaceScan("AtelierMycelCathedral", new Vector4(AisleX, 0, -0.48f, w), 1.16f, 0, 1.44f);
                PlaceScan("AtelierMycelRememberingRoot", new Vector4(-0.32f, 0, -3.39f, w), 1.08f, w == 0 ? 22 : 37, 1.43f);
                // side takes only -1 and 1, giving two glows 1.72 either side of the aisle.
                for (int side = -1; side <= 1; side += 2) AddAtelierGlow(new Vector4(AisleX + side * 1.72f, 2.92f, -0.52f, w), "B5DEDD", 1.17f, 5.11f);
            }
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.1f, 0, 1.54f);
            PlaceScan("AtelierMycelCathedral", new Vector4(6.67f, 0, -0.41f, -3), 0.92f, 74, 1.43f);
            SolsticePaths(-3, 5.44f, 4.5f, 7.69f, "RainFlagstones");
        }
        private void RememberingRoot() {
            foreach (int w in new[] { 0, 3 }) {
                PlaceScan("AtelierMycelRememberingRoot", new Vector4(-2.21f, 0, -3.37f, w), 1.19f, w == 0 ? 18 : -24, 1.44f);
                PlaceScan("AtelierMycelWhisper", new Vector4(AisleX, 0, -0.64f, w), 1.05f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.25f, 2.89f, -3.34f, w), "C2C5FC", 1.29f, 5.52f);
            }
            PlaceScan("AtelierMycelRememberingRoot", new Vector4(-0.16f, 0, 7.32f, 3), 1.07f, 29, 1.43f);
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.12f, 0, 1.54f);
            SolsticePaths(3, 5.45f, 4.35f, 7.71f, "AbbeyPaving");
        }
        private void VioletChime() {
            foreach (int w in new[] { 0, -3 }) {
                PlaceScan("AtelierMycelVioletChime", new Vector4(AisleX, 0, -0.69f, w), 1.19f, 0, 1.44f);
                PlaceScan("AtelierMycelVioletChime", new Vector4(3.62f, 0, -2.03f, w), 1.11f, 41, 1.43f);
                AddAtelierGlow(new Vector4(AisleX, 2.75f, -0.67f, w), "D3B4FD", 1.44f, 5.48f);
            }
            PlaceScan("AtelierMycelVioletChime", realm.exit, 1.12f, 0, 1.54f);
            PlaceScan("AtelierMycelRememberingRoot", new Vector4(7.95f, 0, 4.12f, -3), 1.01f, -29, 1.43f);
            SolsticePaths(-3, 5.42f, 4.48f, 7.68f, "RainFlagstones");
        }
        private void BuildMycelSpores() {
            // 136 quads need 544 vertices and 816 indices.
            Vector3[] vertices = new Vector3[136 * 4]; Vector2[] uvs = new Vector2[vertices.Length]; int[] triangles = new int[136 * 6];
            // The seed depends only on the realm index, so the same realm always scatters its
            // spores the same way and each realm gets its own layout.
            System.Random random = new System.Random(8061 + realm.index);
            for (int i = 0; i < 136; i++) {
                // x and z fall in [-11.5, 11.5) and y in [0, 1).
                Vector3 p = new Vector3((float)random.NextDouble() * 23 - 11.5f, (float)random.NextDouble(), (float)random.NextDouble() * 23 - 11.5f);
                // The four corners collapse onto one point and differ only by uv, so each triangle
                // has zero area until the spore shader spreads the corners apart.
                int v = i * 4, t = i * 6; for (int k = 0; k < 4; k++) vertices[v + k] = p;
                uvs[v] = Vector2.zero; uvs[v + 1] = Vector2.right; uvs[v + 2] = Vector2.one; uvs[v + 3] = Vector2.up;
                triangles[t] = v; triangles[t + 1] = v + 1; triangles[t + 2] = v + 2; triangles[t + 3] = v; triangles[t + 4] = v + 2; triangles[t + 5] = v + 3;
            }
            Mesh mesh = new Mesh { name = "Drifting Mycel spores", vertices = vertices, uv = uvs, triangles = triangles };
            // All four corners of each quad share one point, so the automatic bounds would shrink
            // to the scattered points. This fixed box spans x and z from -13.5 to 13.5 and y from
            // -1.5 to 7.5. Whatever the shader draws has to stay inside it, or the field is culled
            // while still on screen.
            mesh.bounds = new Bounds(new Vector3(0, 3, 0), new Vector3(27, 9, 27));
            GameObject spores = new GameObject("Luminous spore field"); spores.transform.SetParent(root, false);
            spores.AddComponent<MeshFilter>().sharedMesh = mesh;
            spores.AddComponent<OwnedMesh>();
            MeshRenderer renderer = spores.AddComponent<MeshRenderer>();
            renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            string key = "mycel_spores/" + realm.index;
            // The material is cached per realm index, not per region, because its colour comes
            // from realm.accent.
            if (!sceneMaterials.TryGetValue(key, out Material material)) {
                material = new Material(Resources.Load<Shader>("MycelSpores")); material.SetColor("_SporeColor", Color.Lerp(realm.accent, Realm.Hex("B3F3D6"), .51f));
                sceneMaterials[key] = material;
            }
            renderer.sharedMaterial = material;
        }
        private Material MycelMaterial(string name, string key, Material material) {
            if (name == "mycel_lumen") {
                // The lumen case throws away the material built by SceneMaterial and caches a
                // material with a different shader under the same key.
                Destroy(material); Material glow = new Material(Resources.Load<Shader>("AtelierSeedLight")); glow.color = Realm.Hex("A9E9CF"); sceneMaterials[key] = glow; return glow;
            }
            (string diffuse, string colour, float rough, float metal) = name.Substring(6) switch {
                "root" => ("Materials/rock_face", "655271", .94f, 0f),
                "stem" => ("SeasonMaterials/white_sandstone_bricks", "C4ABC3", .81f, 0f),
                "cap" => ("Materials/forest_floor", "A371BC", .83f, 0f),
                "gill" => (null, "D5ADD5", .91f, 0f),
                "moss" => ("Materials/forest_floor", "719A80", .96f, 0f),
                "stone" => ("SeasonMaterials/marble_cliff_01", "797298", .86f, 0f),
                _ => (null, "B993DB", .67f, .04f)
            };
            // The table holds path stems, so _diff and _normal are appended here. Entries with a
            // null stem, such as gill, get no textures.
            if (diffuse != null) { material.SetTexture("_MainTex", Resources.Load<Texture2D>(diffuse + "_diff")); material.SetTexture("_BumpMap", Resources.Load<Texture2D>(diffuse + "_normal")); }
            // Any name not in the table gets the fallback values, the only ones with some
            // metalness (.04).
            material.color = Realm.Hex(colour); material.SetFloat("_Rough", rough); material.SetFloat("_Metal", metal); sceneMaterials[key] = material; return material;
        }
        /// <summary>
        /// Only indexes 106 to 118 get a landmark layout, but spores and cliffs are always built.
        /// </summary>
        private void BuildMycelLandmarks() {
            switch (realm.index) {
                case 106: MyceliumCrossing(); break;
                case 107: DreamInJar(); break;
                case 108: BonewhiteChoir(); break;
                case 109: MushroomStair(); break;
                case 110: HeartwoodPrison(); break;
                case 111: SleepingMoth(); break;
                case 112: BlueRootLabyrinth(); break;
                case 113: LuminousGrove(); break;
                case 114: MemoryOfRain(); break;
                case 115: TwinDreamers(); break;
                case 116: AmethystVein(); break;
                case 117: LastFirefly(); break;
                case 118: SanctuarySings(); break;
            }
            BuildMycelSpores(); PlaceAtelierCliffs();
        }
    }
}
