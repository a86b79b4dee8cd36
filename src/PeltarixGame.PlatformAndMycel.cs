/*
 * Sets up the game for its platform, lays out the touch controls and runs scripted screenshot
 * sequences. It also handles the app being suspended or losing focus, resets and checks the
 * four-dimensional view, and dresses the mycelium chambers with scanned set pieces. Startup flags
 * and the mobile check decide the frame rate, orientation and window size, and any capture
 * coroutines drive the game by setting its state fields directly on fixed timers. Touch state
 * lives in shared collections and finger ids that `ClearTouches` resets whenever the app may have
 * missed a release. Perimeter sets are placed by trying a fixed grid of candidate spots, each
 * tested against the foundation floor, the route polyline and existing props.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        /// <summary>
        /// True on a mobile device, or on any platform started with "-peltarix-touch", so touch
        /// controls can be tried on desktop; the command line is read again on every access.
        /// </summary>
        public static bool MobileMode
        {
            get { return Application.isMobilePlatform || Array.IndexOf(Environment.GetCommandLineArgs(), "-peltarix-touch") >= 0; }
        }

        Vector2 StickHome
        {
            // The touch controls use fixed UI coordinates offset by mobileWidth and mobileExtraHeight, so they follow the
            // right edge and the bottom margin.
            get { return new Vector2(178, 556 + mobileExtraHeight); }
        }

        /// <summary>
        /// The dial, jump and act controls are anchored to the right edge: each x is mobileWidth
        /// minus a fixed offset, so a mobileWidth of 1280 puts the dial centre at x 944.
        /// </summary>
        Vector2 DialCenter
        {
            get { return new Vector2(mobileWidth - 336, 566 + mobileExtraHeight); }
        }

        Vector2 JumpCenter
        {
            get { return new Vector2(mobileWidth - 104, 628 + mobileExtraHeight); }
        }

        Vector2 ActCenter
        {
            get { return new Vector2(mobileWidth - 112, 474 + mobileExtraHeight); }
        }

        /// <summary>
        /// The three top-bar rects share y 18 and height 68 and run right to left: Menu spans
        /// mobileWidth-150 to -20, Reset -352 to -164 and Sound -476 to -364, leaving gaps of 14
        /// and 12 units between them.
        /// </summary>
        Rect MenuRect
        {
            get { return new Rect(mobileWidth - 150, 18, 130, 68); }
        }

        Rect ResetRect
        {
            get { return new Rect(mobileWidth - 352, 18, 188, 68); }
        }

        Rect SoundRect
        {
            get { return new Rect(mobileWidth - 476, 18, 112, 68); }
        }

        /// <summary>
        /// Merges a keyboard press with a touch press recorded in touchDown, so gameplay code can
        /// check either source with one call.
        /// </summary>
        bool Down(KeyCode key)
        {
            return Input.GetKeyDown(key) || touchDown.Contains(key);
        }

        /// <summary>
        /// Returns the analog amount stored for a touch-held key, or 0 when the key has no entry.
        /// </summary>
        float TouchHeld(KeyCode key)
        {
            return touchHeld.TryGetValue(key, out float value) ? value : 0;
        }

        /// <summary>
        /// Each capture flag needs its following arguments; the `index + 2 &lt; Length` check makes
        /// sure both exist before indexing, and int.Parse throws if the numeric argument is not a
        /// number. More than one flag can be given, which starts more than one coroutine at once.
        /// </summary>
        void ConfigurePlatform()
        {
            // For example, with "-peltarix-storeshots out 2" starting at index 3, the check 3 + 2
            // < Length requires at least six arguments.
            int shot = Array.IndexOf(Environment.GetCommandLineArgs(), "-peltarix-storeshots");
            if (shot >= 0 && shot + 2 < Environment.GetCommandLineArgs().Length)
            {
                uiShots = true;
                Application.runInBackground = true;
                StartCoroutine(StoreShots(Environment.GetCommandLineArgs()[shot + 1], int.Parse(Environment.GetCommandLineArgs()[shot + 2])));
            }
            int storeUI = Array.IndexOf(Environment.GetCommandLineArgs(), "-peltarix-storeui");
            if (storeUI >= 0 && storeUI + 2 < Environment.GetCommandLineArgs().Length)
            {
                uiShots = true;
                Application.runInBackground = true;
                StartCoroutine(StoreUIShots(Environment.GetCommandLineArgs()[storeUI + 1], int.Parse(Environment.GetCommandLineArgs()[storeUI + 2])));
            }
            int qa = Array.IndexOf(Environment.GetCommandLineArgs(), "-peltarix-qashots");
            if (qa >= 0 && qa + 2 < Environment.GetCommandLineArgs().Length)
            {
                uiShots = true;
                Application.runInBackground = true;
                StartCoroutine(QAShots(Environment.GetCommandLineArgs()[qa + 1], Environment.GetCommandLineArgs()[qa + 2]));
            }
            int shots = Array.IndexOf(Environment.GetCommandLineArgs(), "-peltarix-uishots");
            if (shots >= 0 && shots + 1 < Environment.GetCommandLineArgs().Length)
            {
                uiShots = true;
                Application.runInBackground = true;
                StartCoroutine(UIShots(Environment.GetCommandLineArgs()[shots + 1]));
            }
            // vSyncCount is set to 0 because Unity ignores targetFrameRate while vsync is on. The
            // orientation lock applies only on real mobile devices, so a desktop run with the
            // touch flag keeps its window.
            if (MobileMode)
            {
                zoom = 7.2f;
                Application.targetFrameRate = 30;
                QualitySettings.vSyncCount = 0;
                QualitySettings.antiAliasing = 2;
                QualitySettings.pixelLightCount = 1;
                Input.multiTouchEnabled = true;
                Input.simulateMouseWithTouches = true;
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                if (Application.isMobilePlatform)
                {
                    Screen.orientation = ScreenOrientation.AutoRotation;
                    Screen.autorotateToPortrait = false;
                    Screen.autorotateToPortraitUpsideDown = false;
                    Screen.autorotateToLandscapeLeft = true;
                    Screen.autorotateToLandscapeRight = true;
                }
            }
            else if (Application.platform != RuntimePlatform.WebGLPlayer && !validation && Array.IndexOf(Environment.GetCommandLineArgs(), "-screen-width") < 0 && PlayerPrefs.GetInt("desktop-window-v2", 0) == 0)
            {
                // The desktop window is sized once. The pref stops it on later launches, and
                // WebGL, validation runs or an explicit -screen-width skip it. Height is the
                // smaller of 82% of the display height and 82% of the width divided by 1.6, giving
                // a 16:10 window: on 1920x1080, min(885.6, 984) rounds to 886 and the width to
                // 1418.
                Resolution display = Screen.currentResolution;
                int height = Mathf.RoundToInt(Mathf.Min(display.height * 0.82f, (display.width * 0.82f) / 1.6f));
                Screen.SetResolution(Mathf.RoundToInt(height * 1.6f), height, FullScreenMode.Windowed);
                PlayerPrefs.SetInt("desktop-window-v2", 1);
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Walks the main screens by setting state flags such as title, intro, paused, help and map
        /// directly instead of sending input. The fixed waits let each screen settle before a
        /// capture, and every file gets a touch- or desktop- prefix so both modes can share one
        /// folder.
        /// </summary>
        IEnumerator UIShots(string dir)
        {
            Directory.CreateDirectory(dir);
            var wait = new WaitForSeconds(1.5f);
            Action<string> shot = n => ScreenCapture.CaptureScreenshot(Path.Combine(dir, (MobileMode ? "touch-" : "desktop-") + n + ".png"));

            // Normal press-start flow: title must lead to intro, then world play.
            yield return new WaitForSeconds(5);
            shot("01-title");
            yield return wait;
            title = false;
            intro = true;
            yield return wait;
            shot("02-intro");
            yield return wait;
            intro = false;
            yield return new WaitForSeconds(2);
            shot("03-hud");
            yield return wait;

            // Fake finger ids 98 and 99 make the stick and dial look held. The frame turns a
            // quarter turn (π/2) in plane 0,3, and rotatedX is set to the same angle so the
            // recorded rotation matches the frame.
            moveFinger = 98;
            stickOrigin = StickHome;
            stick = new Vector2(0.6f, -0.5f);
            dialFinger = 99;
            dialAxis = 0;
            dialAngle = 1.5707963f;
            frame.Rotate(0, 3, 1.5707963f);
            rotatedX = 1.5707963f;
            yield return wait;
            shot("04-turning");
            yield return wait;
            // The chained assignment sets the move finger, dial finger and dial axis to -1, the
            // released state, before the next shot.
            moveFinger = dialFinger = dialAxis = -1;
            dialAngle = 0;
            stick = Vector2.zero;
            yield return new WaitForSeconds(3);
            shot("05-rotated");
            yield return wait;

            Notify("Memory found. Open the journal from the Menu to read it.");
            yield return wait;
            shot("06-toast");
            yield return wait;
            // Setting toastUntil to 0 ends the toast so it does not overlap the celebration
            // capture.
            toastUntil = 0;
            Celebrate(player, true);
            yield return new WaitForSeconds(0.3f);
            shot("06b-celebrate");
            yield return wait;

            paused = true;
            yield return wait;
            shot("07-pause");
            paused = false;
            help = true;
            yield return wait;
            shot("08-help");
            help = false;
            map = true;
            mapRegion = 0;
            yield return wait;
            shot("09-map");
            map = false;

            LoadRealm(36);
            intro = false;
            yield return new WaitForSeconds(3);
            shot("10-realm3");
            yield return wait;
            Application.Quit();
        }

        /// <summary>Promotional surfaces, single PNG for each final crop.</summary>
        IEnumerator StoreUIShots(string dir, int super)
        {
            Directory.CreateDirectory(dir);
            grandRegion = 0;
            save.unlocked = Mathf.Max(save.unlocked, 17);
            yield return new WaitForSeconds(5);
            title = false;
            LoadRealm(16);
            intro = false;
            yield return new WaitForSeconds(2);
            OpenStore(1);
            yield return new WaitForSeconds(1.5f);
            ScreenCapture.CaptureScreenshot(Path.Combine(dir, "store.png"), super);
            yield return new WaitForSeconds(1);
            storeOpen = false;
            paused = true;
            yield return new WaitForSeconds(1);
            ScreenCapture.CaptureScreenshot(Path.Combine(dir, "menu.png"), super);
            yield return new WaitForSeconds(1);
            paused = false;
            map = true;
            mapRegion = 1;
            mobilePage = 0;
            yield return new WaitForSeconds(1);
            ScreenCapture.CaptureScreenshot(Path.Combine(dir, "map-locked.png"), super);
            yield return new WaitForSeconds(1);
            Application.Quit();
        }

        /// <summary>QA: render every listed chamber from two angles.</summary>
        IEnumerator QAShots(string dir, string list)
        {
            Directory.CreateDirectory(dir);
            yield return new WaitForSeconds(5);
            title = false;
            foreach (string part in list.Split(','))
            {
                int chamber = int.Parse(part);
                LoadRealm(chamber);
                intro = false;
                for (int variant = 0; variant < 2; variant++)
                {
                    cameraYaw = 20 + variant * 95;
                    yield return new WaitForSeconds(2.5f);
                    ScreenCapture.CaptureScreenshot(Path.Combine(dir, chamber.ToString("000") + "-" + variant + ".png"));
                    yield return new WaitForSeconds(0.8f);
                }
            }
            Application.Quit();
        }

        /// <summary>Unattended Unity capture for App Store promotional art.</summary>
        IEnumerator StoreShots(string dir, int super)
        {
            Directory.CreateDirectory(dir);
            // levels and names are parallel arrays; the loop indexes names by the same i, so both
            // must keep the same length.
            int[] levels = { 0, 20, 39, 53, 72, 86, 104, 122 };
            string[] names = { "01-vernal", "02-solstice", "03-vesper", "04-rime", "05-tide", "06-cinder", "07-mycel", "08-astral" };
            yield return new WaitForSeconds(5);
            title = false;
            for (int i = 0; i < levels.Length; i++)
            {
                LoadRealm(levels[i]);
                intro = false;
                // The yaw steps by 20 per shot, from 25 up to 165, so the views differ.
                cameraYaw = 25 + i * 20;
                yield return new WaitForSeconds(3.5f);
                ScreenCapture.CaptureScreenshot(Path.Combine(dir, names[i] + ".png"), super);
                yield return new WaitForSeconds(1.5f);
            }
            LoadRealm(36);
            intro = false;
            yield return new WaitForSeconds(3);
            // Uses the same held stick and quarter-turned dial setup as UIShots, then releases it
            // all before loading the next realm.
            dialFinger = 99;
            dialAxis = 0;
            dialAngle = 1.5707963f;
            frame.Rotate(0, 3, 1.5707963f);
            rotatedX = 1.5707963f;
            moveFinger = 98;
            stickOrigin = StickHome;
            stick = new Vector2(0.5f, -0.6f);
            yield return new WaitForSeconds(2);
            ScreenCapture.CaptureScreenshot(Path.Combine(dir, "09-weave-dial.png"), super);
            yield return new WaitForSeconds(1.5f);
            moveFinger = dialFinger = dialAxis = -1;
            dialAngle = 0;
            stick = Vector2.zero;
            LoadRealm(9);
            intro = false;
            yield return new WaitForSeconds(3);
            Celebrate(player, true);
            yield return new WaitForSeconds(0.35f);
            ScreenCapture.CaptureScreenshot(Path.Combine(dir, "10-celebrate.png"), super);
            yield return new WaitForSeconds(2);
            Application.Quit();
        }

        void ToggleFullscreen()
        {
            // Switches between windowed and borderless full-screen window, based on whether the
            // game is currently full screen.
            Screen.fullScreenMode = Screen.fullScreen ? FullScreenMode.Windowed : FullScreenMode.FullScreenWindow;
        }

        // Browsers (iPhone/Mobile Safari) suspend the tab and don't reliably fire focus events
        void OnApplicationPause(bool suspended)
        {
            // Saving the music volume before PlayerPrefs.Save lets one flush write both the
            // progress and the volume.
            if (suspended)
            {
                Persist(); // save immediately
                if (music) PlayerPrefs.SetFloat("music", music.volume);
                PlayerPrefs.Save();
                // Unity WebGL can lose touch-end while Safari/Chrome backgrounds; a
                // returning tab must never continue a stale movement or zoom gesture.
                ClearTouches();
                // The pause menu is shown only during play, never over the title or intro screens.
                if (!title && !intro) paused = true;
            }
        }

        /// <summary>
        /// Losing focus only drops touches; unlike suspension, it neither saves nor pauses.
        /// </summary>
        void OnApplicationFocus(bool focused)
        {
            if (!focused) ClearTouches();
        }

        /// <summary>Safari can fast-background without release events; this clears every
        /// gameplay finger and presents the normal pause menu.</summary>
        public void PauseFromWeb()
        {
            // Does the same work as suspension except storing the music volume, in the order
            // clear, pause, persist, flush.
            ClearTouches();
            if (!title && !intro) paused = true;
            Persist();
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Drops every touch record and finger id. ReleaseDial runs while dialFinger still holds
        /// its id, before the id is set to -1. pinchDistance -1 means no pinch is in progress.
        /// dialAxis is left untouched here, unlike the screenshot release steps.
        /// </summary>
        void ClearTouches()
        {
            touchHeld.Clear();
            touchDown.Clear();
            touchOwners.Clear();
            orbitFingers.Clear();
            tapFingers.Clear();
            if (dialFinger >= 0) ReleaseDial();
            moveFinger = dialFinger = -1;
            stick = Vector2.zero;
            pinchDistance = -1;
        }

        public void ResetView(bool announce)
        {
            // A new Frame4 is the unrotated orientation that ViewRotated compares against; quarter
            // turns and the dial state are zeroed with it, so nothing carries over.
            frame = new Frame4();
            rotatedX = rotatedZ = quarterTurn = quarterTurnZ = 0;
            dialAxis = -1;
            dialAngle = 0;
            if (announce)
            {
                Notify("View restored · you are back in the ordinary 3D slice.");
                // The chime plays only when announcing and when a music source exists.
                if (music) music.Chime(8);
            }
        }

        /// <summary>
        /// Counts the view as rotated if any basis vector's dot with its own unit axis falls below
        /// 0.9995 (about 1.8 degrees off), or if either quarter-turn value is more than 0.001 from
        /// zero.
        /// </summary>
        bool ViewRotated()
        {
            for (int axis = 0; axis < 4; axis++)
            {
                Vector4 start = Vector4.zero;
                start[axis] = 1;
                if (Vector4.Dot(frame.b[axis], start) < 0.9995f) return true;
            }
            return Mathf.Abs(quarterTurn) > 0.001f || Mathf.Abs(quarterTurnZ) > 0.001f;
        }

        /// <summary>First aisle opening along the route, centered in its long passage.</summary>
        void MyceliumCrossing()
        {
            // Each piece in the loop is placed once per listed w value, so the slices at w 0 and 4
            // show the same dressing.
            foreach (int w in new[] { 0, 4 })
            {
                PlaceScan("AtelierMycelWhisper", new Vector4(0, 0, -1.83f, w), 1.09f, 0, 1.44f);
                LayPaving("RainFlagstones", new Vector4(0, 0.008f, -5.84f, w), 2.88f, 7.71f, 0, 1.5f);
            }
            PlaceScan("AtelierMycelCrossing", new Vector4(0, 0.014f, 0.24f, 4), 1.0f, 0, 1.44f);
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.16f, 0, 1.54f);
            LayPaving("RainFlagstones", new Vector4(0, 0.008f, 5.69f, 4), 2.88f, 6.09f, 0, 1.5f);
            PlaceScan("AtelierMycelGrove", new Vector4(5.69f, 0, 5.39f, 4), 1.06f, 27, 1.43f);
        }

        /// <summary>
        /// Like the other chamber builders below, this mirrors its main pieces into two w slices,
        /// then adds the exit gate and its path.
        /// </summary>
        void DreamInJar()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierMycelDreamJar", new Vector4(-2.58f, 0, -3.98f, w), 1.27f, 23, 1.44f);
                PlaceScan("AtelierMycelWhisper", new Vector4(AisleX, 0, -0.65f, w), 1.02f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.58f, 1.66f, -4.19f, w), "AFCDF8", 1.43f, 5.48f);
            }
            PlaceScan("AtelierMycelDreamJar", new Vector4(-0.41f, 0, 7.21f, 3), 1.08f, 46, 1.43f);
            // MycelGateAndPath puts the gate at realm.exit and lays paving, with 4.46 passed as
            // the elbow.
            MycelGateAndPath("AtelierMycelWhisper", 4.46f, "AbbeyPaving");
        }

        void BonewhiteChoir()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierMycelBoneChoir", new Vector4(-2.42f, 0, -3.84f, w), 1.15f, 90, 1.44f);
                PlaceScan("AtelierMycelVioletChime", new Vector4(AisleX, 0, -0.6f, w), 1.04f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.42f, 2.12f, -4.22f, w), "DBD9E8", 1.12f, 5.1f);
            }
            PlaceScan("AtelierMycelBoneChoir", new Vector4(-0.43f, 0, 6.48f, -3), 1.04f, 91, 1.43f);
            MycelGateAndPath("AtelierMycelVioletChime", 4.34f, "RainFlagstones");
        }

        /// <summary>
        /// The upper paving and grove sit at y 1.241 and 1.233, the raised level this chamber's
        /// stair reaches in slice w -3.
        /// </summary>
        void MushroomStair()
        {
            foreach (int w in new[] { 0, -3 })
            {
                LayPaving("AbbeyPaving", new Vector4(0, 0.008f, -4.39f, w), 2.94f, 8.65f, 0, 1.5f);
                PlaceScan("AtelierMycelWhisper", new Vector4(0, 0, -1.38f, w), 1.1f, 0, 1.44f);
            }
            PlaceScan("AtelierMycelMushroomStair", new Vector4(0, 0, 3.35f, -3), 1.0f, 180, 1.43f);
            PlaceScan("AtelierMycelVioletChime", realm.exit, 1.12f, 0, 1.54f);
            LayPaving("AbbeyPaving", new Vector4(0, 1.241f, 7.82f, -3), 2.95f, 3.6f, 0, 1.5f);
            PlaceScan("AtelierMycelGrove", new Vector4(5.62f, 1.233f, 7.69f, -3), 1.06f, 31, 1.43f);
        }

        void HeartwoodPrison()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierMycelHeartwood", new Vector4(0, 0, -1.01f, w), 1.12f, 0, 1.44f);
                PlaceScan("AtelierMycelRememberingRoot", new Vector4(6.08f, 0, -0.64f, w), 1.06f, 54, 1.43f);
                LayPaving("RainFlagstones", new Vector4(0, 0.008f, -5.64f, w), 2.99f, 8.28f, 0, 1.5f);
            }
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.12f, 0, 1.54f);
            LayPaving("RainFlagstones", new Vector4(0, 0.008f, 4.6f, 3), 2.99f, 9.31f, 0, 1.5f);
        }

        void SleepingMoth()
        {
            foreach (int w in new[] { 0, -3 })
            {
                // The moth's rotation differs per slice: 14 in w 0 and 31 in w -3.
                PlaceScan("AtelierMycelSleepingMoth", new Vector4(-2.18f, 0, -3.88f, w), 1.22f, w == 0 ? 14 : 31, 1.44f);
                PlaceScan("AtelierMycelCathedral", new Vector4(3.23f, 0, -1.67f, w), 1.02f, 39, 1.43f);
                PlaceScan("AtelierMycelWhisper", new Vector4(AisleX, 0, -0.6f, w), 1.04f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.18f, 2.36f, -3.88f, w), "E2BBF5", 1.45f, 5.32f);
            }
            MycelGateAndPath("AtelierMycelWhisper", 4.34f, "RainFlagstones");
        }

        void BlueRootLabyrinth()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierMycelBlueLabyrinth", new Vector4(AisleX, 0, -1.55f, w), 1.11f, 0, 1.44f);
                // The second labyrinth piece turns 39 in w 0 and 90 in w 3, so the two slices do
                // not match exactly.
                PlaceScan("AtelierMycelBlueLabyrinth", new Vector4(0.13f, 0, -1.55f, w), 1.01f, w == 0 ? 39 : 90, 1.43f);
                PlaceScan("AtelierMycelAmethyst", new Vector4(6.24f, 0, -2.93f, w), 0.97f, 25, 1.43f);
                AddAtelierGlow(new Vector4(-2.99f, 2.38f, -1.15f, w), "A7C7F8", 1.21f, 4.92f);
            }
            MycelGateAndPath("AtelierMycelWhisper", 4.5f, "AbbeyPaving");
        }

        void LuminousGrove()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierMycelGrove", new Vector4(-2.42f, 0, -3.81f, w), 1.19f, 28, 1.44f);
                PlaceScan("AtelierMycelGrove", new Vector4(1.67f, 0, -1.29f, w), 1.07f, 71, 1.43f);
                PlaceScan("AtelierMycelGrove", new Vector4(-8.21f, 0, 2.49f, w), 0.91f, 20, 1.43f);
                AddAtelierGlow(new Vector4(-2.42f, 2.51f, -3.81f, w), "B7EFBC", 1.33f, 5.3f);
            }
            MycelGateAndPath("AtelierMycelWhisper", 4.49f, "RainFlagstones");
        }

        void MemoryOfRain()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierMycelRainMemory", new Vector4(-2.22f, 0, -3.89f, w), 1.28f, 24, 1.44f);
                PlaceScan("AtelierMycelWhisper", new Vector4(AisleX, 0, -0.61f, w), 1.04f, 0, 1.43f);
                PlaceScan("AtelierMycelRainMemory", new Vector4(4.21f, 0, -0.75f, w), 1.03f, 73, 1.43f);
                AddAtelierGlow(new Vector4(-2.22f, 1.55f, -3.85f, w), "ABDCE2", 1.35f, 5.2f);
            }
            // This chamber places its own gate turned 90 and calls SolsticePaths with 3 as the
            // first argument and exit.z passed twice, instead of going through MycelGateAndPath.
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.15f, 90, 1.54f);
            SolsticePaths(3f, realm.exit.x, realm.exit.z, realm.exit.z, "RainFlagstones");
        }

        void TwinDreamers()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierMycelTwinDreamers", new Vector4(-2.27f, 0, -3.86f, w), 1.24f, 90, 1.44f);
                PlaceScan("AtelierMycelCathedral", new Vector4(3.06f, 0, -0.99f, w), 0.93f, 47, 1.43f);
                PlaceScan("AtelierMycelVioletChime", new Vector4(AisleX, 0, -0.62f, w), 1.06f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.27f, 1.73f, -3.86f, w), "D6ADEE", 1.46f, 5.35f);
            }
            MycelGateAndPath("AtelierMycelVioletChime", 4.34f, "RainFlagstones");
        }

        void AmethystVein()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierMycelAmethyst", new Vector4(-2.39f, 0, -3.93f, w), 1.32f, 23, 1.44f);
                PlaceScan("AtelierMycelAmethyst", new Vector4(3.71f, 0, -0.88f, w), 1.12f, 51, 1.43f);
                PlaceScan("AtelierMycelHeartwood", new Vector4(AisleX, 0, -0.6f, w), 1.04f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.39f, 2.43f, -3.93f, w), "CD98F4", 1.47f, 5.38f);
            }
            MycelGateAndPath("AtelierMycelWhisper", 4.49f, "AbbeyPaving");
        }

        void LastFirefly()
        {
            foreach (int w in new[] { 0, -3 })
            {
                PlaceScan("AtelierMycelFirefly", new Vector4(-2.54f, 0, -3.88f, w), 1.32f, 35, 1.44f);
                PlaceScan("AtelierMycelWhisper", new Vector4(AisleX, 0, -0.64f, w), 1.04f, 0, 1.43f);
                AddAtelierGlow(new Vector4(-2.54f, 1.9f, -3.87f, w), "D9E5B5", 1.42f, 5.4f);
            }
            PlaceScan("AtelierMycelFirefly", new Vector4(8.08f, 0, 2.84f, -3), 1.07f, 29, 1.43f);
            MycelGateAndPath("AtelierMycelWhisper", 4.5f, "RainFlagstones");
        }

        void SanctuarySings()
        {
            foreach (int w in new[] { 0, 3 })
            {
                PlaceScan("AtelierMycelSanctuary", new Vector4(0.72f, 0, -1.64f, w), 1.18f, w == 0 ? 21 : 8, 1.44f);
                PlaceScan("AtelierMycelVioletChime", new Vector4(AisleX, 0, -0.75f, w), 1.07f, 0, 1.43f);
                AddAtelierGlow(new Vector4(0.72f, 2.4f, -1.64f, w), "D8C8F2", 1.56f, 6.23f);
            }
            PlaceScan("AtelierMycelWhisper", realm.exit, 1.14f, 90, 1.54f);
            PlaceScan("AtelierMycelGrove", new Vector4(8.14f, 0, 7.94f, 3), 0.91f, 23, 1.43f);
            SolsticePaths(3f, realm.exit.x, realm.exit.z, realm.exit.z, "RainFlagstones");
        }

        /// <summary>
        /// Shared exit dressing: the gate scan at realm.exit with fixed values, then SolsticePaths
        /// from the exit's w and x, with the chamber's elbow value and the exit's z.
        /// </summary>
        void MycelGateAndPath(string gate, float elbow, string paving)
        {
            PlaceScan(gate, realm.exit, 1.13f, 0, 1.54f);
            SolsticePaths(realm.exit.w, realm.exit.x, elbow, realm.exit.z, paving);
        }

        /// <summary>Extra small sets in the same free habitable ground near the claimable start
        /// and exit. Ordering is chamber-aware, but collision prevents meaningful duplicates.</summary>
        void BuildPerimeterSets()
        {
            // Realm index 0 gets no perimeter sets.
            if (realm.index == 0) return;
            // The Vector3 cast drops w, and y is then zeroed, so forward is the flat direction
            // from the start to the first step. It falls back to +z when that is shorter than 0.1.
            Vector3 forward = (Vector3)(realm.steps[0].position - realm.start);
            forward.y = 0;
            if (forward.sqrMagnitude < 0.01f) forward = Vector3.forward;
            forward.Normalize();
            Vector3 side = Vector3.Cross(Vector3.up, forward);
            // The heading is in degrees, measured from +z toward +x: forward +z gives 0 and +x
            // gives 90.
            float heading = Mathf.Atan2(forward.x, forward.z) * Mathf.Rad2Deg;
            int preferred = realm.chamber % 4 == 1 ? -1 : 1;
            Vector4 origin = realm.start, goal = realm.exit;
            // The scale runs from 0.88 to 1.168 across the chamber number mod 5; chamber 7 gives
            // 0.88 + 2 × 0.072 = 1.024.
            float scale = 0.88f + realm.chamber % 5 * 0.072f;
            Vector4? near = PlacePerimeterSet(origin, forward, side, heading, preferred, scale, false);
            if (near.HasValue)
            {
                Vector4 n = near.Value;
                Vector4 sideward = new Vector4(side.x, 0, side.z), toExit = new Vector4(forward.x, 0, forward.z);
                float outward = realm.chamber % 3 == 0 ? 1 : -1;
                // The detail is offset along the route by the outward sign times 1.61 plus 0.13
                // per step of the chamber mod 3, and 0.37 toward the side away from preferred.
                // Chamber 7 gives 7 % 3 = 1, so outward is -1 and the distance is 1.74.
                Vector4 detail = n + toExit * (outward * (1.61f + 0.13f * (realm.chamber % 3)))
                    - sideward * (preferred * 0.37f);
                // Passing n as ignored skips any prop at the near set's own position, so that set
                // does not block its detail.
                if (FloorFits(detail, 0.25f) && ClearOfRoute(detail, 0.68f)
                    && ClearOfDressing(detail, 0.49f, n))
                {
                    PlaceScan(PerimeterDetails[realm.region], detail,
                        0.48f + realm.chamber % 4 * 0.07f, heading + 38, 1.36f);
                }
            }
            // The exit set is placed whenever the exit's w is more than 1.4 from the start's, and
            // otherwise for every chamber except those with chamber % 3 == 1. It mirrors the near
            // set with reversed directions, a heading turned 180, the opposite side and 0.89 of
            // the scale.
            if (Mathf.Abs(goal.w - origin.w) > 1.4f || realm.chamber % 3 != 1)
                PlacePerimeterSet(goal, -forward, -side, heading + 180, -preferred, scale * 0.89f, true);
        }

        Vector4? PlacePerimeterSet(Vector4 anchor, Vector3 forward, Vector3 side,
            float heading, int preferred, float scale, bool departure)
        {
            // f and s have zero w, so every candidate stays in the anchor's w slice.
            Vector4 f = new Vector4(forward.x, 0, forward.z), s = new Vector4(side.x, 0, side.z);
            float near = departure ? 2.16f : 4.55f;
            // Up to 24 tries: the first 12 on the preferred side and the rest on the other. lane %
            // 4 picks one of four steps along the route, 1.34 apart, and lane / 4 (integer
            // division) one of three lateral rows, 1.47 apart. For chamber 6 on attempt 5, along
            // is 4.55 + 0.96 + 1.34 = 6.85 and lateral is 3.65 + 1.47 + 0 = 5.12.
            for (int attempt = 0; attempt < 24; attempt++)
            {
                int direction = attempt < 12 ? preferred : -preferred;
                int lane = attempt % 12;
                float along = near + realm.chamber % 4 * 0.48f + lane % 4 * 1.34f;
                float lateral = 3.65f + lane / 4 * 1.47f + realm.chamber % 3 * 0.26f;
                Vector4 at = anchor + f * along + s * (lateral * direction);
                float radius = 2.2f * scale;
                // The floor border is 65% of the set's radius, so the set's edge may overhang the
                // foundation slightly, while the route needs the full radius clear.
                if (!FloorFits(at, radius * 0.65f) || !ClearOfRoute(at, radius)) continue;
                if (!ClearOfDressing(at, radius)) continue;
                // The set turns 26 to 76 degrees off the heading, toward the side it was placed
                // on.
                float turn = heading + direction * (26 + realm.chamber % 6 * 10);
                PlaceScan(PerimeterSets[realm.region], at, scale, turn,
                    1.2f + realm.chamber % 3 * 0.18f);
                return at;
            }
            // Returns null when all 24 candidates fail, which makes BuildPerimeterSets skip the
            // detail piece.
            return null;
        }

        bool FloorFits(Vector4 at, float border)
        {
            foreach (var box in realm.boxes)
            {
                // Only solid boxes named "Foundation" count. The point must sit within 0.06 of a
                // box's top; x and z must lie inside the top shrunk by border, and w inside it
                // shrunk by 0.12. If border is at least a half-extent, that box can never match.
                if (box.name != "Foundation" || !box.solid) continue;
                if (Mathf.Abs(at.y - (box.center.y + box.half.y)) > 0.06f) continue;
                if (Mathf.Abs(at.x - box.center.x) < box.half.x - border &&
                    Mathf.Abs(at.z - box.center.z) < box.half.z - border &&
                    Mathf.Abs(at.w - box.center.w) < box.half.w - 0.12f) return true;
            }
            return false;
        }

        bool ClearOfRoute(Vector4 at, float radius)
        {
            // The route is the polyline from start through each step to exit, with margins of 0.83
            // per step segment, 0.85 on the last leg and 0.94 around the memory point. Distances
            // are four-dimensional, so separation in w also counts. With no steps, only the
            // start-to-exit leg is tested.
            Vector4 previous = realm.start;
            if (Vector4.Distance(at, realm.memoryAt) < radius + 0.94f) return false;
            foreach (var step in realm.steps)
            {
                if (DistanceToPath(at, previous, step.position) < radius + 0.83f) return false;
                previous = step.position;
            }
            return DistanceToPath(at, previous, realm.exit) >= radius + 0.85f;
        }

        static float DistanceToPath(Vector4 p, Vector4 from, Vector4 to)
        {
            Vector4 d = to - from;
            // Projects p onto the segment and clamps t to [0,1] so the nearest point stays between
            // the ends. The 0.001 floor avoids dividing by zero when from equals to, which gives
            // the distance to that point. From (0,0,0,0) to (4,0,0,0) with p (1,0,3,0), t is 4/16
            // = 0.25 and the distance is 3.
            float t = Mathf.Clamp01(Vector4.Dot(p - from, d) / Mathf.Max(0.001f, d.sqrMagnitude));
            return Vector4.Distance(p, from + d * t);
        }

        /// <summary>Leave room for art that has no wall; the start/exit portals need a four-dimensional swing.</summary>
        bool ClearOfDressing(Vector4 at, float radius, Vector4? ignored = null)
        {
            foreach (var prop in detailedProps)
            {
                // Skipped props are floor inlays, props without blocks, props more than 2.1 away
                // in w, and the ignored position (within 0.01).
                if (prop.floorInlay || prop.blocks == null ||
                    Mathf.Abs(at.w - prop.p.w) > 2.1f ||
                    (ignored.HasValue && Vector4.Distance(ignored.Value, prop.p) < 0.01f)) continue;
                Vector4 d = at - prop.p;
                // The test uses only the x–z distance. Each prop's reach is capped at 2.9 and
                // padded by 0.17, so a very large collider cannot block the whole area. An empty
                // prop list returns true.
                float reach = radius + Mathf.Min(prop.collisionReach, 2.9f) + 0.17f;
                if (new Vector2(d.x, d.z).magnitude < reach) return false;
            }
            return true;
        }
    }
}
