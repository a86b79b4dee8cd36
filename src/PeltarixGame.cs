/*
 * Runs the per-frame loop of a four-dimensional exploration game. Update reads keyboard and touch
 * input, routes the title, overlay and pause states, turns the 4D frame, and moves the player with
 * stepped collision, jumping and gravity. It then rebuilds the visible slice and places the orbit
 * camera. The movement helpers share the player position, the frame and the grounded flag:
 * MoveVertical sets grounded, and the next frame's MoveHorizontal and jump check read it. Persist
 * writes progress through a temporary-file swap, LoadSave reads it back and migrates older
 * layouts, and OnGUI draws every screen on a 1440×900 canvas scaled to the window.
 */
using System;
using UnityEngine;

namespace Peltarix
{
    public partial class PeltarixGame : MonoBehaviour
    {
        private void Update()
        {
            // Touch input is gathered before any key query, so the Held checks in the rest of this
            // frame can use it.
            ReadTouchControls();
            if (!MobileMode && Down(KeyCode.F11)) ToggleFullscreen();
            // Return moves from the title to the intro, and then from the intro into play. The
            // else-if keeps a single press from skipping both screens in one frame.
            if (title && Down(KeyCode.Return)) { title = false; intro = true; music.Chime(0); }
            else if (intro && Down(KeyCode.Return)) intro = false;
            // Escape closes only the topmost layer, in this priority: store, intro, ending, then
            // map, journal and help together. It toggles pause only when none of these is open. On
            // the title it ends the frame early.
            if (Down(KeyCode.Escape))
            {
                if (title) return;
                if (storeOpen) storeOpen = false;
                else if (intro) intro = false;
                else if (ending) ending = false;
                else if (map || journal || help) map = journal = help = false;
                else paused = !paused;
            }
            // F12 saves a screenshot to the persistent data folder, named with a local timestamp.
            // It works in every state, including the title and overlays.
            if (Down(KeyCode.F12)) UnityEngine.ScreenCapture.CaptureScreenshot(System.IO.Path.Combine(Application.persistentDataPath, "Peltarix-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".png"));
            // Validation mode skips all input-driven simulation. While recording, it also skips
            // the slice rebuild and the camera.
            if (validation) { if (!recording) { Rebuild(); CameraUpdate(); } return; }
            // The step is capped at 0.033 s, so a frame hitch cannot push the player through thin
            // boxes. For example, a 0.2 s stall advances the game only as if 0.033 s had passed.
            float dt = Mathf.Min(Time.deltaTime, 0.033f);
            if (title) { Rebuild(); CameraUpdate(); return; }
            // Any modal screen freezes movement, but the camera is still positioned every frame.
            if (paused || map || journal || help || intro || ending || storeOpen) { CameraUpdate(); return; }
            // Opening the map or journal returns at once, so movement keys pressed in the same
            // frame are ignored. The journal opens on page realmIndex / 8; chamber 19, for
            // example, opens page 2.
            if (Down(KeyCode.Tab)) { map = true; mapRegion = realm.region; return; }
            if (Down(KeyCode.J)) { journal = true; journalPage = realmIndex / 8; return; }
            if (Down(KeyCode.H)) { help = true; return; }
            // R resets position, vertical speed, orientation, and both the pending and accumulated
            // turn amounts. Save data is not touched.
            if (Down(KeyCode.R)) { player = realm.start; yVelocity = 0f; frame = new Frame4(); rotatedX = rotatedZ = quarterTurn = quarterTurnZ = 0f; Notify("Returned to the arrival stone. Your discoveries are safe."); }
            if (Down(KeyCode.B)) ResetView(true);
            if (Down(KeyCode.M)) ToggleSound();
            if (Down(KeyCode.O))
            {
                // Orientation resets on entering and leaving. Leaving also returns the player to
                // the start, because observatory flight moves without collision.
                observatory = !observatory; frame = new Frame4();
                Notify(observatory ? "Observatory: fly and explore all six rotation planes. Puzzle collection is paused." : "Returned to your journey.");
                if (!observatory) { player = realm.start; yVelocity = 0f; }
            }

            // Queued turns are fed in at most 3.5 rad/s. A 90° request (about 1.571 rad) at dt
            // 0.016 spends 0.056 rad per frame and completes in about 29 frames.
            float turn = Mathf.Clamp(quarterTurn, -dt * 3.5f, dt * 3.5f);
            quarterTurn -= turn;
            float turnZ = Mathf.Clamp(quarterTurnZ, -dt * 3.5f, dt * 3.5f);
            quarterTurnZ -= turnZ;
            // Q/E and T/G add continuous turning at 1.1 rad/s on top of the queued turn, giving
            // this frame's XW and ZW angles.
            float xw = ((Held(KeyCode.E) - Held(KeyCode.Q)) * dt * 1.1f) + turn;
            float zw = ((Held(KeyCode.G) - Held(KeyCode.T)) * dt * 1.1f) + turnZ;
            // Plane (0,3) turns X into W, and plane (2,3) turns Z into W.
            frame.Rotate(0, 3, xw); frame.Rotate(2, 3, zw);
            // Running totals of the applied rotation; R clears them.
            rotatedX += xw; rotatedZ += zw;
            // Shift halves the bracket step from 90° to 45°, while the ZW keys always queue 45°.
            // Requests add to whatever is still pending, so two quick presses queue 180°.
            float step = (Held(KeyCode.LeftShift) > 0 || Held(KeyCode.RightShift) > 0) ? Mathf.PI / 4f : Mathf.PI / 2f;
            if (Down(KeyCode.LeftBracket)) quarterTurn -= step;
            if (Down(KeyCode.RightBracket)) quarterTurn += step;
            if (Down(KeyCode.Comma)) quarterTurnZ -= Mathf.PI / 4f;
            if (Down(KeyCode.Period)) quarterTurnZ += Mathf.PI / 4f;
            // In the observatory, keys 1–6 rotate the six coordinate planes at 1 rad/s, reversed
            // while Shift is held.
            if (observatory)
            {
                // Six independent plane controls, named by the coordinates they rotate together.
                int[,] planes = { { 0, 1 }, { 0, 2 }, { 0, 3 }, { 1, 2 }, { 1, 3 }, { 2, 3 } };
                // Adding i to KeyCode.Alpha1 relies on the digit key codes being consecutive in
                // Unity's KeyCode enum.
                for (int i = 0; i < 6; i++)
                    if (Held((KeyCode)((int)KeyCode.Alpha1 + i)) > 0)
                        frame.Rotate(planes[i, 0], planes[i, 1], dt * (Held(KeyCode.LeftShift) > 0 || Held(KeyCode.RightShift) > 0 ? -1 : 1));
            }

            // Input is taken relative to the camera yaw and then carried from the local slice into
            // 4D world space through frame.World.
            float x = Held(KeyCode.D) - Held(KeyCode.A), z = Held(KeyCode.W) - Held(KeyCode.S);
            ReadOrbit(dt);
            Quaternion cameraRotation = Quaternion.Euler(0f, cameraYaw, 0f);
            Vector3 rightVector = cameraRotation * Vector3.right, forwardVector = cameraRotation * Vector3.forward;
            Vector3 movement = rightVector * x + forwardVector * z;
            movement.y = 0f;
            // Only lengths above 1 are normalised, so diagonals are not faster, while inputs with
            // a smaller magnitude keep their reduced speed.
            if (movement.magnitude > 1f) movement.Normalize();
            Vector4 move = frame.World(new Vector4(movement.x, 0f, movement.z, 0f)) * dt * 3.5f;
            // Z/C move along frame.b[3] at 2.7 units/s. This is enabled only from region 2 onward,
            // or in the observatory.
            if (realm.region >= 2 || observatory) move += frame.b[3] * (Held(KeyCode.C) - Held(KeyCode.Z)) * dt * 2.7f;
            if (observatory)
            {
                // In the observatory, Space and Left Ctrl move along frame.b[1]. The summed move
                // is applied directly, with no bounds clamp, collision or gravity.
                move += frame.b[1] * (Held(KeyCode.Space) - Held(KeyCode.LeftControl)) * dt * 3.5f;
                player += move;
            }
            else
            {
                // Grounded still holds the result of the previous frame's MoveVertical here, and
                // both TryStairStep and the grace window below depend on it.
                MoveHorizontal(move);
                if (grounded) lastGrounded = Time.time;
                if (Down(KeyCode.Space)) jumpQueued = Time.time;
                // The jump has two grace windows: a press is remembered for 120 ms and ground
                // contact for 100 ms. A press just before landing, or just after walking off an
                // edge, still jumps. Both timestamps are then reset to -999, so one press gives
                // one jump.
                if (Time.time - jumpQueued <= 0.120f && Time.time - lastGrounded <= 0.100f) { yVelocity = 6.1f; grounded = false; jumpQueued = lastGrounded = -999f; }
                // A gravity of 15 units/s² against a jump speed of 6.1 gives a peak rise of about
                // 6.1² / (2·15) ≈ 1.24 units.
                yVelocity -= 15f * dt;
                MoveVertical(yVelocity * dt);
                // Dropping below y = -12 counts as falling out of the world. The player returns to
                // the start with progress kept.
                if (player.y < -12f) { player = realm.start; yVelocity = 0f; Notify("The weave catches you. Returned to the arrival stone."); }
                Collect();
            }
            AnimateCharacter(dt);
            Rebuild();
            CameraUpdate();
            // Autosave runs every 12 s of unscaled time, and only while the simulation runs,
            // because the modal screens return earlier.
            if (Time.unscaledTime > autosave) { Persist(); autosave = Time.unscaledTime + 12f; }
        }

        private void LateUpdate()
        {
            // The music receives its state after Update has finished the frame. The active flag is
            // true only with no title, pause, overlay, store or validation mode.
            if (music) music.Track(player, frame, grounded, observatory, !title && !paused && !map && !journal && !help && !intro && !ending && !storeOpen && !validation, Time.deltaTime);
        }

        /// <summary>
        /// Returns the stronger of the key state (0 or 1) and the touch value for that key.
        /// </summary>
        private float Held(KeyCode k) { return Mathf.Max(Input.GetKey(k) ? 1f : 0f, TouchHeld(k)); }

        /// <summary>
        /// Boxes are skipped when the actor's span from feet.y to feet.y + ActorHeight misses the
        /// box's height range, which is shrunk by 0.02 at each end. Resting exactly on a top
        /// therefore does not count as blocked. Otherwise the feet must lie within half-extent plus
        /// ActorRadius on each of x, z and w.
        /// </summary>
        public bool Blocked(Vector4 feet)
        {
            foreach (Box4 b in realm.boxes)
            {
                if (!b.solid || feet.y + ActorHeight <= b.center.y - b.half.y + 0.02f || feet.y >= b.center.y + b.half.y - 0.02f) continue;
                bool overlaps = true;
                // Axis 1 is left out because height was already tested above.
                foreach (int d in new[] { 0, 2, 3 })
                    if (Mathf.Abs(feet[d] - b.center[d]) >= b.half[d] + ActorRadius) overlaps = false;
                if (overlaps) return true;
            }
            return false;
        }

        /// <summary>
        /// Movement is split into substeps of at most 0.09, so fast motion cannot tunnel through
        /// thin boxes. For example, a delta of length 0.2 gives ceil(2.22) = 3 substeps of about
        /// 0.067.
        /// </summary>
        private void MoveHorizontal(Vector4 delta)
        {
            // The vertical part is dropped; height changes come only from MoveVertical or a stair
            // step.
            delta.y = 0f;
            // A near-zero move returns early instead of running a useless substep.
            if (delta.sqrMagnitude < 0.00000001f) return;
            int steps = Mathf.Max(1, Mathf.CeilToInt(delta.magnitude / 0.09f));
            Vector4 part = delta / steps;
            for (int i = 0; i < steps; i++)
            {
                Vector4 candidate = player + part;
                ClampJourneyPoint(ref candidate);
                // A blocked substep first tries a stair step-up. If that also fails, the substep
                // is split along the frame's local axes 0, 2 and 3, and each axis is tried alone,
                // so the player slides along walls instead of stopping.
                if (!MovementBlocked(candidate) || TryStairStep(ref candidate)) { player = candidate; continue; }
                Vector4 localDelta = frame.Local(part);
                foreach (int axis in new[] { 0, 2, 3 })
                {
                    if (Mathf.Abs(localDelta[axis]) < 0.000001f) continue;
                    // Each slide starts from the player position already updated by earlier axes,
                    // so the order 0, 2, 3 can change the result at corners.
                    Vector4 slide = player + frame.b[axis] * localDelta[axis];
                    ClampJourneyPoint(ref slide);
                    if (!MovementBlocked(slide)) player = slide;
                }
            }
        }
        /// <summary>
        /// Keeps x and z within ±10.5 and w within ±7.5. Y is left free, so falls are caught in
        /// Update.
        /// </summary>
        private static void ClampJourneyPoint(ref Vector4 point)
        {
            point.x = Mathf.Clamp(point.x, -10.5f, 10.5f);
            point.z = Mathf.Clamp(point.z, -10.5f, 10.5f);
            point.w = Mathf.Clamp(point.w, -7.5f, 7.5f);
        }

        /// <summary>
        /// Stair step-up and the wider stair support margin apply only in these chambers.
        /// </summary>
        private bool HasWalkableStairs { get { return realm.index == 0 || realm.index == 7 || realm.index == 27 || realm.index == 58 || realm.index == 75 || realm.index == 92 || realm.index == 109 || realm.index == 126; } }
        private static bool IsStairSurface(string name) { return name == "Abbey stair" || name == "Swan tread" || name == "Wind tread" || name == "Glacier tread" || name == "Pearl tread" || name == "Furnace tread" || name == "Mycel tread" || name == "Astral tread" || name == "Foundation"; }
        /// <summary>
        /// Lifts the feet onto the first matching tread whose top is above them by no more than
        /// 0.265, within 0.238 of its footprint on x, z and w, where the raised position is not
        /// blocked. For example, feet at y 1.0 beside a tread top at 1.2 give a rise of 0.2 and are
        /// lifted to 1.2, while a top at 1.3 is too tall. On failure the feet are left unchanged.
        /// </summary>
        private bool TryStairStep(ref Vector4 feet)
        {
            // Step-up is only for grounded movement and only onto an adjacent tread.
            if (!HasWalkableStairs || !grounded) return false;
            foreach (Box4 box in realm.boxes)
            {
                if (!IsStairSurface(box.name)) continue;
                float rise = box.center.y + box.half.y - feet.y;
                if (rise <= 0f || rise > 0.2650f) continue;
                if (Mathf.Abs(feet.x - box.center.x) > box.half.x + 0.238f ||
                    Mathf.Abs(feet.z - box.center.z) > box.half.z + 0.238f ||
                    Mathf.Abs(feet.w - box.center.w) > box.half.w + 0.238f) continue;
                Vector4 raised = feet + new Vector4(0f, rise, 0f, 0f);
                if (!MovementBlocked(raised)) { feet = raised; return true; }
            }
            return false;
        }
        /// <summary>
        /// Grounded is cleared first and set again only when a downward move lands on a top, so it
        /// stays false in mid-air. Only solid boxes whose x, z and w footprint contains the player
        /// can clamp the move.
        /// </summary>
        private void MoveVertical(float amount)
        {
            float previous = player.y, next = previous + amount;
            grounded = false;
            foreach (Box4 b in realm.boxes)
            {
                if (!b.solid) continue;
                bool inside = true;
                // Stair boxes use the same 0.238 reach as TryStairStep, so a player just lifted at
                // a tread's edge stays supported on it.
                float horizontalRadius = HasWalkableStairs && IsStairSurface(b.name) ? 0.238f : 0.18f;
                foreach (int d in new[] { 0, 2, 3 })
                    if (Mathf.Abs(player[d] - b.center[d]) >= b.half[d] + horizontalRadius) inside = false;
                if (!inside) continue;
                float top = b.center.y + b.half.y, bottom = b.center.y - b.half.y;
                // To land, the feet must start no more than 0.03 below the top and reach or pass
                // it this frame. For example, top 2.0, previous 2.05 and next 1.9 give next 2.0
                // and grounded. Max across boxes keeps the highest surface crossed.
                if (amount <= 0 && previous >= top - 0.03f && next <= top) { next = Mathf.Max(next, top); yVelocity = 0f; grounded = true; }
                // Head contact works the same way: a head starting at or just under a box bottom
                // that would rise into it is stopped below it, and upward speed is cleared.
                if (amount > 0 && previous + ActorHeight <= bottom + 0.01f && next + ActorHeight >= bottom) { next = Mathf.Min(next, bottom - ActorHeight); yVelocity = 0f; }
            }
            // Props are checked after the boxes, using the same previous height and the
            // already-clamped next height.
            CollideWithPropHeight(previous, ref next, amount);
            player.y = next;
        }

        /// <summary>
        /// A Discover rite triggers within 1.05 of its position. Each chamber's memory is taken
        /// once within 1.1, announced, and saved immediately. F tries the quest interaction first
        /// and falls back to the gate only when that returns false.
        /// </summary>
        private void Collect()
        {
            QuestStep q = CurrentQuest();
            if (q != null && q.rite == Rite.Discover && Vector4.Distance(player, q.position) < 1.05f) InteractQuest();
            if (!save.memories[realmIndex] && Vector4.Distance(player, realm.memoryAt) < 1.1f)
            {
                save.memories[realmIndex] = true;
                music.Chime(12);
                Notify("Memory found. Press J to read this chamber’s story.");
                Persist();
            }
            if (Down(KeyCode.F) && !InteractQuest()) ActivateGate();
        }

        /// <summary>
        /// Needs the player within 2 of the exit and the quest complete; otherwise the quest
        /// caption is shown. Chamber 135 ends the game instead of entering 136. Max keeps replaying
        /// an early chamber from lowering the unlock, and the save is written before TryEnter.
        /// </summary>
        public void ActivateGate()
        {
            if (Vector4.Distance(player, realm.exit) >= 2.0f) return;
            if (!QuestComplete()) { Notify(QuestCaption()); return; }
            music.Chime(16);
            if (realmIndex == 135)
            {
                save.ended = true; ending = true; Persist(); return;
            }
            save.unlocked = Mathf.Max(save.unlocked, realmIndex + 1);
            Persist();
            TryEnter(realmIndex + 1);
        }

        private int CountLights() { return QuestIndex(); }

        /// <summary>
        /// Feet and focus are expressed in the local slice space. Player minus feetPoint keeps only
        /// the height, so the rig is centred on the player's x, z and w, and each probe is mapped
        /// back with feetPoint added. The focus sits 1.18 above the feet.
        /// </summary>
        private void CameraUpdate()
        {
            Vector4 feetPoint = new Vector4(player.x, 0f, player.z, player.w);
            Vector3 feet = frame.Local(player - feetPoint);
            Vector3 forward = Quaternion.Euler(0f, cameraYaw, 0f) * Vector3.forward;
            Vector3 side = Vector3.Cross(Vector3.up, forward);
            Vector3 focus = feet + Vector3.up * 1.18f;
            // A spawn or deliberate chamber choice cuts through one retargeting period;
            // ordinary steps then ride on this small unscaled critically damped rig.
            if (!cameraSettled || Mathf.Abs(dollyHeight - focus.y) > 1.75f) { dollyHeight = focus.y; dollyVelocity = 0f; cameraSettled = true; }
            // The dolly follows the focus height with a 0.145 s smoothing time and a maximum speed
            // of 11. Snaps larger than 1.75 bypass it.
            dollyHeight = Mathf.SmoothDamp(dollyHeight, focus.y, ref dollyVelocity, 0.145f, 11f, Time.unscaledDeltaTime);

            float zoomTarget = zoom;
            // Each region is a rectangle in which lineDistance is positive inside. In chamber 1 at
            // x 4.5 and z 1.5, lineDistance = min(3.24, 4.26) = 3.24, so nearPath is 1 and zoom is
            // capped at 3.35. The cap fades out once the player is more than 0.35 outside the
            // rectangle.
            if (realm.index == 1)
            {
                float lineDistance = Mathf.Min(3.24f - Mathf.Abs(player.x - 4.5f), 4.26f - Mathf.Abs(player.z - 1.5f));
                float nearPath = Mathf.SmoothStep(0f, 1f, Mathf.Clamp01(lineDistance + 0.35f));
                // In chamber 1 the cap also fades as |w| grows from 0.4 to 1.45.
                nearPath *= 1f - Mathf.SmoothStep(0f, 1f, Mathf.Clamp01((Mathf.Abs(player.w) - 0.4f) / 1.05f));
                zoomTarget = Mathf.Lerp(zoom, Mathf.Min(zoom, 3.35f), nearPath);
            }
            if (realm.index == 5)
            {
                float festivalDistance = Mathf.Min(2.95f - Mathf.Abs(player.x - AisleX), 3.45f - Mathf.Abs(player.z + 0.2f));
                float nearSeat = Mathf.SmoothStep(0f, 1f, Mathf.Clamp01(festivalDistance + 0.2f));
                zoomTarget = Mathf.Lerp(zoom, Mathf.Min(zoom, 3.75f), nearSeat);
            }
            if (realm.index == 11 || realm.index == 12 || realm.index == 17 || realm.index == 32 || realm.index == 40)
            {
                // These chambers are fixed rectangles inside larger rooms. Keep an
                // orbit camera but prevent clipping through their solid, ornate walls.
                float width = realm.index == 11 ? 2.62f : 2.31f;
                float depth = realm.index == 11 ? 3.29f : realm.index == 32 ? 2.61f : 4.16f;
                float centre = realm.index == 11 ? 0.05f : realm.index == 17 ? -0.74f : realm.index == 32 ? -0.63f : -0.33f;
                // Same rectangle test as chamber 1, with width, depth and centre chosen per
                // chamber and the aisle at AisleX.
                float lineDistance = Mathf.Min(width - Mathf.Abs(player.x - AisleX), depth - Mathf.Abs(player.z - centre));
                float nearPath = Mathf.SmoothStep(0f, 1f, Mathf.Clamp01(lineDistance + 0.36f));
                zoomTarget = Mathf.Lerp(zoom, Mathf.Min(zoom, 3.57f), nearPath);
            }

            // The arm goes back by the zoom, up by 1 + zoom / 8, and 0.24 to the side. Zoom 4
            // gives 4 back and 1.5 up.
            Vector3 armTarget = -forward * zoomTarget + Vector3.up * (1f + zoomTarget * 0.125f) + side * 0.24f;
            float clear = 1f;
            // Retain the proper four-dimensional camera position; only clip this visual arm.
            const int probes = 22;
            // The first blocked probe i shortens clear to (i - 1) / 22, with a minimum of 0.11. A
            // block at probe 6, for example, gives 5/22 ≈ 0.227.
            for (int i = 1; i <= probes; i++)
            {
                Vector3 probeAt = focus + armTarget * ((float)i / probes);
                Vector4 probe = feetPoint + frame.World(new Vector4(probeAt.x, probeAt.y, probeAt.z, 0f));
                if (CameraBlocked(probe)) { clear = Mathf.Max(0.11f, (i - 1) / (float)probes); break; }
            }
            // Solid mesh intersections supplement the explicit 4D boxes for complex
            // hull-generated geometry.
            Ray cameraRay = new Ray(focus, armTarget.normalized);
            float armLength = armTarget.magnitude;
            foreach (Renderer occluder in cameraOccluders)
            {
                // Bounds that already contain the focus are skipped; otherwise every ray would hit
                // them at once. A hit shortens clear to (hit - 0.18) / armLength, with a minimum
                // of 0.1.
                if (!occluder || !occluder.gameObject.activeInHierarchy) continue;
                Bounds bounds = occluder.bounds;
                float hit;
                if (!bounds.Contains(focus) && bounds.IntersectRay(cameraRay, out hit) && hit < armLength)
                    clear = Mathf.Min(clear, Mathf.Max(0.1f, (hit - 0.18f) / armLength));
            }
            // Pull in immediately but extend slowly to avoid a camera/terrain feedback spiral.
            cameraArm = clear < cameraArm ? clear : Mathf.MoveTowards(cameraArm, clear, Time.unscaledDeltaTime * 3.5f);

            // While the dolly lags the focus after a height change, the camera is offset by that
            // lag. The offset is clamped to ±0.24 and faded toward zero as the arm shortens.
            float stairLift = Mathf.Clamp(dollyHeight - focus.y, -0.24f, 0.24f) * Mathf.SmoothStep(0f, 1f, cameraArm);
            cam.transform.position = focus + armTarget * cameraArm + Vector3.up * stairLift;
            cam.transform.LookAt(focus + Vector3.up * (0.27f + stairLift * 0.62f) + forward * Mathf.Min(1.62f, zoomTarget * 0.26f) + side * 0.16f);
            // The field of view eases toward 52° at zoom 3.5 or less and 48° at 7 or more. The
            // exponential blend at rate 5 uses unscaled time, so it does not depend on frame rate.
            cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, Mathf.Lerp(52f, 48f, Mathf.InverseLerp(3.5f, 7f, zoomTarget)), 1f - Mathf.Exp(-Time.unscaledDeltaTime * 5f));
        }

        private bool CameraBlocked(Vector4 p)
        {
            // Solid boxes block within a 0.12 padding. The listed chambers also test their
            // dressing geometry.
            foreach (Box4 b in realm.boxes) if (b.solid && b.Contains(p, 0.12f)) return true;
            if (realm.index == 11 || realm.index == 12 || realm.index == 17 || realm.index == 32 || realm.index == 40) return CameraIntersectsDressing(p);
            return false;
        }

        /// <summary>
        /// A new message replaces any current one and is shown for 6 s of unscaled time.
        /// </summary>
        public void Notify(string text) { toast = text; toastUntil = Time.unscaledTime + 6f; }

        private void Persist()
        {
            // Validation and UI-shot runs never touch the disk.
            if (validation || uiShots) return;
            try
            {
                // Write a stable backup and then atomically replace. If the process
                // dies mid-write, the previous valid save or the backup remains intact.
                string temp = savePath + ".tmp";
                System.IO.File.WriteAllText(temp, JsonUtility.ToJson(save, true));
                // The old save is copied to .bak before the swap. The first save has no old file,
                // so the temporary file is simply moved into place.
                if (System.IO.File.Exists(savePath)) System.IO.File.Copy(savePath, savePath + ".bak", true);
                if (System.IO.File.Exists(savePath)) System.IO.File.Replace(temp, savePath, null); else System.IO.File.Move(temp, savePath);
                // The sync runs only after the local write succeeded, and only when an Instance
                // exists.
                PeltarixPlayGames.Instance?.Sync(save);
            }
            catch (Exception e) { Debug.LogWarning("Save failed: " + e.Message); Notify("Could not save progress. Check available disk space."); }
        }

        /// <summary>
        /// Compares frame.b[0] and frame.b[2] with those of a fresh frame turned by realm.gateAngle
        /// in plane (0,3). A dot product above 0.985 allows about 10° of error per axis.
        /// </summary>
        private bool GateAligned()
        {
            Frame4 expected = new Frame4();
            expected.Rotate(0, 3, realm.gateAngle);
            return Vector4.Dot(frame.b[0], expected.b[0]) > 0.985f && Vector4.Dot(frame.b[2], expected.b[2]) > 0.985f;
        }

        private void LoadSave()
        {
            try
            {
                // A missing file, or a result with null arrays, leaves the current save unchanged.
                if (System.IO.File.Exists(savePath))
                {
                    JourneySave loaded = JsonUtility.FromJson<JourneySave>(System.IO.File.ReadAllText(savePath));
                    if (loaded == null || loaded.lights == null || loaded.memories == null) return;
                    // Version 1 kept one entry per region. Region r's memory moves to chamber
                    // r·17, and unlocked and current scale the same way, so unlocked 3 becomes 51.
                    if (loaded.version == 1 && loaded.lights.Length == 8 && loaded.memories.Length == 8)
                    {
                        JourneySave migrated = new JourneySave();
                        for (int region = 0; region < 8; region++)
                        {
                            migrated.lights[region * 17] = 0;
                            migrated.memories[region * 17] = loaded.memories[region];
                        }
                        migrated.unlocked = Mathf.Clamp(loaded.unlocked, 0, 7) * 17;
                        migrated.current = Mathf.Clamp(loaded.current, 0, 7) * 17;
                        save = migrated;
                    }
                    else if ((loaded.version == 2 || loaded.version == 3) && loaded.lights.Length == 136 && loaded.memories.Length == 136)
                    {
                        save = loaded;
                        // A version 2 file is copied aside, then upgraded to version 3 with lights
                        // reset and the ending cleared.
                        if (loaded.version == 2)
                        {
                            System.IO.File.Copy(savePath, savePath + ".before-seasons", true);
                            save.version = 3;
                            save.lights = new int[136];
                            save.ended = false;
                        }
                    }
                    // The clamp runs for any file that passed the null check, even when neither
                    // layout matched. Unlocked stays within 0–135, and current never exceeds
                    // unlocked.
                    save.unlocked = Mathf.Clamp(save.unlocked, 0, 135); save.current = Mathf.Clamp(save.current, 0, save.unlocked);
                }
            }
            // An unreadable save is copied aside first, so the autosave of the new journey cannot overwrite it and its backup.
            catch (Exception e) { Debug.LogWarning("Save unavailable: " + e.Message); try { System.IO.File.Copy(savePath, savePath + ".unreadable", true); } catch (Exception) { } }
        }

        /// <summary>
        /// Quitting saves progress and stores the music volume in PlayerPrefs.
        /// </summary>
        private void OnApplicationQuit() { Persist(); PlayerPrefs.SetFloat("music", music.volume); PlayerPrefs.Save(); }

        private void Styles()
        {
            // Styles are built once, on the first OnGUI call. Each derived style copies its
            // parent, so a font or colour set on body carries down the chain.
            if (stylesBuilt) return;
            stylesBuilt = true;
            // This 1×1 white texture is tinted through GUI.color to draw every panel and line.
            pixel = new Texture2D(1,1); pixel.SetPixel(0,0,Color.white); pixel.Apply();
            body = new GUIStyle { font = sans, fontSize = 17, wordWrap = true, normal = { textColor = new Color(0.84f,0.88f,0.85f) } };
            small = new GUIStyle(body) { fontSize = 13 };
            heading = new GUIStyle(body) { font = serif, fontSize = 33 };
            big = new GUIStyle(heading) { fontSize = 54 };
            titleStyle = new GUIStyle(heading) { fontSize = 86 };
            uiTag = new GUIStyle(small) { fontSize = 12, normal = { textColor = Realm.Hex("B4D5C5") } };
            button = new GUIStyle(body) { alignment = TextAnchor.MiddleCenter, fontSize = 16, normal = { textColor = Realm.Hex("E3E9DB") }, hover = { textColor = Color.white } };
        }

        /// <summary>
        /// The tint is converted with Color.linear when the project renders in linear colour space.
        /// GUI.color is restored to white afterwards.
        /// </summary>
        private void Panel(Rect r, Color color) { GUI.color = QualitySettings.activeColorSpace == ColorSpace.Linear ? color.linear : color; GUI.DrawTexture(r, pixel); GUI.color = Color.white; }
        private void Line(float x, float y, float w, Color c) { Panel(new Rect(x,y,w,1), c); }

        private bool Btn(Rect r, string text, bool active = true)
        {
            Panel(r, active ? Color.Lerp(new Color(.08f,.12f,.15f,.96f), realm.accent, .19f) : new Color(.12f,.17f,.18f,.85f));
            Line(r.x,r.y,r.width,new Color(.6f,.8f,.72f,.30f));
            // GUI.enabled is restored, so a disabled button does not disable the controls drawn
            // after it.
            bool old = GUI.enabled; GUI.enabled = active; bool result = GUI.Button(r, text, button); GUI.enabled = old; return result;
        }

        private void Label(float x, float y, float w, float h, string text, GUIStyle style = null)
        {
            GUI.Label(new Rect(x, y, w, h), text, style ?? body);
        }

        private void OnGUI()
        {
            Styles();
            if (MobileMode) { MobileGUI(); return; }
            // The smaller ratio keeps the whole canvas on screen. At 1920×1080, uiScale is
            // min(1.333, 1.2) = 1.2, giving a horizontal offset of (1920 - 1728) / 2 = 96 and no
            // vertical offset.
            uiScale = Mathf.Min(Screen.width / 1440f, Screen.height / 900f);
            // The layout is designed at 1440×900, scaled uniformly to fit the screen, and
            // letterboxed in the centre.
            GUI.matrix = Matrix4x4.TRS(new Vector3((Screen.width - 1440f * uiScale) / 2f, (Screen.height - 900f * uiScale) / 2f, 0f), Quaternion.identity, Vector3.one * uiScale);
            if (title) { DrawInkTitle(); return; }
            if (!paused && !map && !journal && !help && !intro && !ending) DrawInkHUD();
            if (intro) DrawInkArrival();
            // Each overlay is a separate if, so the matching panels draw whenever their flags are
            // set.
            if (paused)
            {
                Overlay(); Label(360,220,740,75,"Between the worlds",big); Label(360,314,690,70,"Your discoveries are saved automatically. Take your time; the weave will wait.");
                // The slider writes the volume directly, and OnApplicationQuit stores it.
                Label(360,412,300,25,"Volume"); music.volume = GUI.HorizontalSlider(new Rect(360,454,400,25), music.volume, 0f, 1f);
                if (Btn(new Rect(790,436,120,44), music.musicOn ? "Music: on" : "Music: off")) ToggleScore();
                if (Btn(new Rect(920,436,120,44), music.sfxOn ? "Effects: on" : "Effects: off")) ToggleEffects();
                if (Btn(new Rect(360,525,330,50), "Return to the journey")) paused = false;
                if (Btn(new Rect(360,594,330,50), "Title screen")) { paused = false; title = true; }
                if (Btn(new Rect(710,525,330,50), Screen.fullScreen ? "Windowed · F11" : "Fullscreen · F11")) ToggleFullscreen();
            }
            if (help)
            {
                Overlay(); Label(310,162,820,65,"A new direction",big);
                Label(310,248,820,72,"You see a three-dimensional slice through a four-dimensional world. Turning changes which part of the world meets your slice.");
                Label(310,338,850,235,"W A S D  —  Walk within the visible slice\nSPACE  —  Jump     |     Q / E  —  Turn X into W     |     T / G  —  Turn Z into W\n[ / ]  —  XW 90° (Shift: 45°)   |   , / .  —  ZW 45°   |   B  —  Reset\nZ / C  —  Translate along the hidden normal (from the Vesper Horologium)\n← / → or right-drag  —  Orbit camera     |     Scroll  —  Zoom\nF  —  Perform the current rite / activate a gate     |     R  —  Return to the arrival stone\nTAB  —  Realm map     |     J  —  Memories     |     P  —  Toggle HUD");
                Label(310,589,850,76,"O opens the Observatory: free flight with all six rotation planes on keys 1–6 (hold Shift to reverse), Space / Left Ctrl to rise / descend. Collection pauses there. O returns to the journey.",small);
                if (Btn(new Rect(310,695,360,50), "I’m ready to explore")) help = false;
                if (Btn(new Rect(690,695,350,50), "Privacy & support")) Application.OpenURL("https://studio.example/peltarix4dprivacy.html");
            }
            if (map)
            {
                Panel(new Rect(245,100,960,700), new Color(.025f,.055f,.073f,.92f));
                Label(270,123,890,65,"The scattered kingdom",big); Label(274,204,850,32,Campaign.RegionNames[mapRegion] + " · 17 chambers");
                if (Btn(new Rect(274,245,160,35),"← Region", mapRegion > 0)) mapRegion--;
                if (Btn(new Rect(1000,245,170,35),"Region →", mapRegion < 7)) mapRegion++;
                for (int i = 0; i < 17; i++)
                {
                    // Chambers sit in a 3-column grid. For example, i = 10 lands in column 1, row
                    // 3, at x 574 and y 490. A chamber counts as unlocked when its index is at
                    // most save.unlocked.
                    int index = mapRegion * 17 + i; float x = 274 + (i % 3) * 300, y = 295 + (i / 3) * 65f; bool unlocked = index <= save.unlocked;
                    // The tick appears when every rite bit is set: with 3 rites the lights value
                    // must equal (1 << 3) - 1 = 7.
                    string label = (i + 1).ToString("00") + "  " + Campaign.Title(index) + (save.lights[index] == (1 << Chronicle.Count(index)) - 1 ? "  ✓" : "");
                    // Locked entries are disabled buttons. The map closes only when TryEnter
                    // succeeds.
                    if (Btn(new Rect(x,y,285,53), unlocked ? label : "◇  Undiscovered", unlocked) && TryEnter(index)) map = false;
                }
                if (Btn(new Rect(274,721,270,47),"Return")) map = false;
            }
            if (journal)
            {
                Overlay(); Label(270,125,900,65,"The Wayfarer’s journal",big);
                for (int i = 0; i < 8; i++)
                {
                    // Pages hold 8 entries, and pages 0–16 cover 136 entries. The break stops at
                    // Campaign.Count.
                    int index = journalPage * 8 + i; if (index >= Campaign.Count) break;
                    float y = 222 + i * 58f;
                    Label(275,y,270,48, (index + 1).ToString("000") + "   " + (index <= save.unlocked ? Campaign.Title(index) : "Unwritten"),small);
                    Label(560,y,625,53, save.memories[index] ? "“" + InkChronicle.Lines[index] + "”" : "A memory waits somewhere beyond the visible world.", small);
                }
                if (Btn(new Rect(275,725,240,45),"Return")) journal = false;
                if (Btn(new Rect(650,725,170,45),"← Earlier", journalPage > 0)) journalPage--;
                if (Btn(new Rect(840,725,170,45),"Later →", journalPage < 16)) journalPage++;
            }
            if (ending)
            {
                Overlay();
                Label(360,209,720,24,"THE EIGHTH THREAD IS HOME",uiTag);
                Label(355,271,800,85,"The world remembers.",big);
                Label(360,390,720,135,"Elowen opens her hand. Eight lights become a single dawn. The kingdom is whole again—not because its hidden places are gone, but because someone learned to reach them.",new GUIStyle(heading){fontSize=29});
                // Counts collected memories for the closing summary. Keep exploring leaves the
                // ending screen and opens the map.
                int discovered = 0; foreach (bool m in save.memories) if (m) discovered++;
                Label(360,560,710,45,"136 chambers restored   ·   368 rites   ·   " + discovered + " / 136 memories");
                if (Btn(new Rect(360,651,350,53),"Keep exploring")) { ending = false; map = true; }
                Label(360,732,700,28,"Peltarix II · The Inkbound Realms",small);
            }
        }

        private void Overlay()
        {
            // Darkens the whole canvas and draws two thin rules framing the content.
            Panel(new Rect(0,0,1440,900), new Color(.025f,.055f,.073f,.92f));
            Line(270,100,900,new Color(.55f,.76f,.65f,.40f));
            Line(270,795,900,new Color(.55f,.76f,.65f,.40f));
        }
    }
}
