using System;
using System.IO;
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        public static PeltarixGame Instance;
        public Realm realm;
        public Vector4 player;
        const float ActorHeight = 1.4f, ActorRadius = 0.1f, AisleX = -5.2f;
        const float StickRadius = 100f, DialRadius = 86f, DialDeadZone = 14f;
        const int VideoWidth = 1280, VideoHeight = 800;
        const string SceneArt = "SceneArt/", PrivacyUrl = "https://studio.example/peltarix4dprivacy.html";
        const string PaymentDisclosure = "Each purchase is a one-time payment to your store account. Unlocked realms stay yours and can be restored on any device that uses the same account.";
        int realmIndex, mapRegion, journalPage, mobilePage, storeRealm, grandRegion, plane, videoFrames;
        bool intro, paused, map, help, journal, ending, observatory, storeOpen, grounded, validation, recording, qaOnly, uiShots, motionReady, stylesBuilt;
        bool carryingRelic, hasEcho, cameraSettled, hideInkHUD, reversePlane;
        float yVelocity, quarterTurn, quarterTurnZ, rotatedX, rotatedZ, dialAngle, facing, autosave, toastUntil, objectiveUntil;
        float mobileWidth, mobileExtraHeight, mobileScale, dollyHeight, dollyVelocity, recordingXW, recordingZW;
        Vector2 stick, stickOrigin, dialStart, mobileOffset;
        Vector4 echoPosition, walkedFrom;
        Rect objectiveRect;
        string savePath;
        Transform root, avatar, carriedRelic, questEcho, beacon;
        Camera cam;
        WeaveAudio music;
        WeaveStore store;
        WayfarerMotion keeperMotion;
        Material beaconMaterial, sparkMaterial, faceMaterial;
        ParticleSystem beaconMotes;
        RealismCatalog realCatalog;
        RenderTexture screenCapture, scaledCapture;
        Texture2D titleArt, captureTexture, pixel, inkCover, topShade, bottomShade;
        System.Diagnostics.Process encoder;
        Font sans, serif, mobileSymbols;
        GUIStyle body, small, heading, big, titleStyle, uiTag, button;
        GUIStyle inkName, inkMeta, inkText, inkQuote, inkCentered, hudName, hudMeta, hudInfo, hudHelp;
        GUIStyle mobileText, mobileSmall, mobileHeading, mobileTitle, mobileButton, mobileButtonDark;

        /// <summary>
        /// Stands in for the scene: the directional light the season code finds by name, and the
        /// camera with its atmosphere effect, which also carries the game.
        /// </summary>
        [RuntimeInitializeOnLoadMethod]
        static void Boot()
        {
            new GameObject("Moonlight").AddComponent<Light>().type = LightType.Directional;
            new GameObject("Main Camera").AddComponent<Atmosphere>().gameObject.AddComponent<PeltarixGame>();
        }

        private void Awake()
        {
            Instance = this;
            cam = GetComponent<Camera>();
            validation = Array.IndexOf(Environment.GetCommandLineArgs(), "-peltarix-validation") >= 0;
            savePath = Path.Combine(Application.persistentDataPath, "journey.json");
            LoadSave();
            // The volume, score and effects settings are read back where ToggleSound, ToggleScore,
            // ToggleEffects and OnApplicationQuit write them.
            music = gameObject.AddComponent<WeaveAudio>();
            music.volume = PlayerPrefs.GetFloat("music", music.volume);
            music.musicOn = PlayerPrefs.GetInt("score", 1) == 1;
            music.sfxOn = PlayerPrefs.GetInt("sfx", 1) == 1;
            sans = Resources.Load<Font>("Fonts/NotoSans-Regular");
            serif = Resources.Load<Font>("Fonts/NotoSerif-Regular");
            MonetizationInit();
            ConfigurePlatform();
            PeltarixPlayGames.Create(save);
            int first = StartChamber(save.current);
            avatar = WayfarerModel.Create(null, first / Campaign.PerRegion, first % Campaign.PerRegion);
            autosave = Time.unscaledTime + 12f;
            LoadRealm(first);
            if (validation) StartCoroutine(RunQA());
        }

        /// <summary>
        /// Materials lit by the scene are shared per colour; unlit ones are made fresh each time.
        /// </summary>
        private Material Mat(Color color, bool lit = true)
        {
            if (lit && mats.TryGetValue(color, out Material known)) return known;
            Material material = new Material(Shader.Find(lit ? "Standard" : "Unlit/Color")) { color = color };
            if (lit) mats[color] = material;
            return material;
        }

        private Transform MakePrimitive(PrimitiveType type, Transform parent, Vector3 position, Vector3 scale, Color color, bool glow = false)
        {
            GameObject shape = GameObject.CreatePrimitive(type);
            // The shapes are purely visual; movement is blocked by the 4D boxes alone.
            Destroy(shape.GetComponent<Collider>());
            shape.transform.SetParent(parent, false); shape.transform.localPosition = position; shape.transform.localScale = scale;
            shape.GetComponent<Renderer>().sharedMaterial = Mat(color, !glow);
            return shape.transform;
        }

        /// <summary>
        /// A circle of the given radius in the parent's XY plane, drawn as a closed line.
        /// </summary>
        private LineRenderer Ring(Transform parent, float radius, float thickness, Color color)
        {
            LineRenderer line = new GameObject("Ring").AddComponent<LineRenderer>();
            line.transform.SetParent(parent, false); line.useWorldSpace = false; line.positionCount = 33;
            line.startWidth = line.endWidth = thickness; line.sharedMaterial = Mat(color, false);
            for (int i = 0; i < 33; i++) line.SetPosition(i, new Vector3(Mathf.Cos(i * Mathf.PI / 16f), Mathf.Sin(i * Mathf.PI / 16f), 0f) * radius);
            return line;
        }

        private void LoadRealm(int index)
        {
            realm = Campaign.Create(index); realmIndex = save.current = index;
            player = walkedFrom = realm.start; yVelocity = 0f; frame = new Frame4();
            rotatedX = rotatedZ = quarterTurn = quarterTurnZ = 0f;
            intro = true;
            lastOrigin = new Vector4(9999f, 0f, 0f, 0f);
            // The last chamber's objects go with the old root; their meshes and lists go with them.
            if (root) Destroy(root.gameObject);
            root = new GameObject("Chamber").transform;
            foreach (Mesh mesh in meshes) Destroy(mesh);
            meshes.Clear(); solids.Clear(); lightObjects.Clear(); pavingSections.Clear(); cameraOccluders.Clear();
            BuildDetailedEnvironment();
            ComputeRenderInflate();
            foreach (Box4 box in realm.boxes)
            {
                GameObject solid = new GameObject(box.name); solid.transform.SetParent(root, false);
                Mesh mesh = new Mesh(); mesh.MarkDynamic(); solid.AddComponent<MeshFilter>().sharedMesh = mesh;
                solid.AddComponent<MeshRenderer>().sharedMaterial = ArchitectureMaterial(box);
                solids.Add(solid); meshes.Add(mesh);
            }
            foreach (QuestStep step in realm.steps)
            {
                Transform rite = new GameObject("Rite · " + step.name).transform; rite.SetParent(root, false);
                BuildInkRite(rite, step.rite); lightObjects.Add(rite);
            }
            BuildInkChamber();
            BuildChamberComposition();
            BuildMountainSet();
            BuildPerimeterSets();
            BuildQuestVisuals();
            BuildPolish();
            RestoreQuestState();
            music.SetRealm(realm.region);
            music.SetRain(Array.Exists(root.GetComponentsInChildren<MeshFilter>(), f => f.name == "Rain over the bell courts"));
            AnimateCharacter(0f);
        }

        /// <summary>
        /// The world is cut again only when the feet point or the frame has moved since the last
        /// cut; the props, relic, beacon and mountains follow every frame.
        /// </summary>
        private void Rebuild()
        {
            Vector4 origin = new Vector4(player.x, 0f, player.z, player.w);
            bool moved = (origin - lastOrigin).sqrMagnitude > 0f;
            for (int i = 0; i < 4; i++) if ((frame.b[i] - lastFrame.b[i]).sqrMagnitude > 0f) moved = true;
            if (moved)
            {
                lastOrigin = origin; lastFrame = frame.Copy();
                for (int i = 0; i < meshes.Count; i++) Slice4.Mesh(RenderBox(i), frame, origin, meshes[i]);
                // A rite stone is a 4D sphere of radius 0.85 standing on its step, so its slice
                // shrinks toward the floor as |w| grows, as RitePenetration has it; a lit one is gone.
                for (int i = 0; i < lightObjects.Count; i++)
                {
                    Vector4 local = frame.Local(realm.steps[i].position - origin);
                    float scale = Slice4.SphereRadius(0.85f, local.w) / 0.85f;
                    lightObjects[i].gameObject.SetActive(scale > 0.01f && (save.lights[realmIndex] & (1 << i)) == 0);
                    lightObjects[i].localPosition = (Vector3)local + Vector3.up * 0.85f; lightObjects[i].localScale = Vector3.one * scale;
                }
                UpdatePavingSections(origin);
                UpdateUndersides();
            }
            UpdateDetailedEnvironment(origin);
            UpdateQuestVisuals(origin);
            UpdateMountainSet(origin);
            UpdateBeacon(origin);
        }

        /// <summary>
        /// The figure stands at the player's place in the slice and turns toward where it walks;
        /// a jump of a metre or more in one step is a teleport and is not walked.
        /// </summary>
        private void AnimateCharacter(float dt)
        {
            Vector3 step = frame.Local(player - walkedFrom); step.y = 0f; walkedFrom = player;
            bool walking = step.sqrMagnitude > 0.000001f && step.sqrMagnitude < 1f;
            float turn = walking ? Mathf.DeltaAngle(facing, Mathf.Atan2(step.x, step.z) * Mathf.Rad2Deg + 180f) : 0f;
            facing += turn * (1f - Mathf.Exp(-dt * 12f));
            if (!avatar) return;
            avatar.localPosition = frame.Local(player - new Vector4(player.x, 0f, player.z, player.w));
            avatar.localRotation = Quaternion.Euler(0f, facing, 0f);
            if (dt > 0f) avatar.GetComponent<WayfarerMotion>().Animate(walking ? step.magnitude / dt : 0f, grounded, yVelocity, dt, Mathf.Clamp(turn / 45f, -1f, 1f));
        }
    }
}
